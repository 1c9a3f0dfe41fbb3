// Stand-in for the managed device: the HTTP/SOAP side (Basic authentication, one handler per
// service method, a plain page at "/").
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace AmtDevice
{
    public partial class SoapServer
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";

        readonly DeviceModel model;
        readonly HttpListener listener = new HttpListener();
        readonly Dictionary<string, Func<XElement, DeviceModel, IEnumerable<XElement>>> handlers = new Dictionary<string, Func<XElement, DeviceModel, IEnumerable<XElement>>>();

        partial void RegisterNetworkService();
        partial void RegisterSecurityService();
        partial void RegisterCircuitBreakerService();
        partial void RegisterStorageService();
        partial void RegisterRemoteControlService();
        partial void RegisterRedirectionService();

        public SoapServer(DeviceModel model, string address, int port)
        {
            this.model = model;
            listener.Prefixes.Add("http://" + address + ":" + port + "/");
            RegisterCoreServices();
            RegisterNetworkService();
            RegisterSecurityService();
            RegisterCircuitBreakerService();
            RegisterStorageService();
            RegisterRemoteControlService();
            RegisterRedirectionService();
        }

        /// <summary>
        /// The handler gets the request wrapper element (namespace urn:amt:service) and returns the
        /// children of the response wrapper.
        /// </summary>
        public void Register(string service, string method, Func<XElement, DeviceModel, IEnumerable<XElement>> handler)
        {
            handlers[service + "/" + method] = handler;
        }

        public void Start()
        {
            listener.Start();
            new Thread(delegate()
            {
                while (true)
                {
                    HttpListenerContext context = listener.GetContext();
                    ThreadPool.QueueUserWorkItem(delegate { Serve(context); });
                }
            }) { IsBackground = true }.Start();
        }

        void Serve(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            response.Headers["Server"] = "AMT-Firmware/" + model.CoreVersion;
            try
            {
                string path = context.Request.Url.AbsolutePath.Trim('/');
                if (context.Request.HttpMethod == "GET" && path.Length == 0)
                {
                    Reply(response, 200, "text/html", "<html><head><title>" + model.HostName + "</title></head><body><h1>" + model.HostName
                        + "</h1><p>Management firmware " + model.CoreVersion + "</p></body></html>");
                }
                else if (!Authenticated(context.Request))
                {
                    response.AddHeader("WWW-Authenticate", "Basic realm=\"AMT\"");
                    Reply(response, 401, "text/html", "<html><body>Unauthorized</body></html>");
                }
                else
                {
                    XElement request = XDocument.Load(context.Request.InputStream).Root.Element(Soap + "Body").Elements().First();
                    Func<XElement, DeviceModel, IEnumerable<XElement>> handler;
                    if (!handlers.TryGetValue(path + "/" + request.Name.LocalName, out handler))
                        throw new InvalidOperationException("No method " + request.Name.LocalName + " in " + path);
                    XElement result = new XElement(request.Name + "Response");
                    lock (model.Sync) result.Add(handler(request, model).ToList());
                    Reply(response, 200, "text/xml; charset=utf-8", new XElement(Soap + "Envelope", new XElement(Soap + "Body", result)).ToString(SaveOptions.DisableFormatting));
                }
            }
            catch (Exception ex)
            {
                XElement fault = new XElement(Soap + "Fault", new XElement("faultcode", "soap:Server"), new XElement("faultstring", ex.Message));
                // The response may already be gone (e.g. the listener refused the request itself).
                try { Reply(response, 500, "text/xml; charset=utf-8", new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", fault)).ToString()); }
                catch (ObjectDisposedException) { }
            }
        }

        bool Authenticated(HttpListenerRequest request)
        {
            string header = request.Headers["Authorization"];
            // Only Basic authentication is accepted in this stub, unlike the real device, which
            // uses HTTP Digest for its SOAP services.
            if (header == null || !header.StartsWith("Basic ")) return false;
            string pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6)));
            int colon = pair.IndexOf(':');
            return colon > 0 && model.CheckCredentials(pair.Substring(0, colon), pair.Substring(colon + 1));
        }

        static void Reply(HttpListenerResponse response, int status, string contentType, string body)
        {
            byte[] data = Encoding.UTF8.GetBytes(body);
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = data.Length;
            response.OutputStream.Write(data, 0, data.Length);
            response.Close();
        }

        #region helpers for the handlers
        public static XElement Status(XElement request, uint status)
        {
            return Out(request, "StatusCode", status);
        }

        /// <summary>
        /// A response element in the request's namespace; bool as true/false, byte[] as base64.
        /// </summary>
        public static XElement Out(XElement request, string name, object value)
        {
            if (value is byte[]) value = Convert.ToBase64String((byte[])value);
            else if (value is bool) value = ((bool)value) ? "true" : "false";
            else if (value is IFormattable) value = ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
            return new XElement(request.Name.Namespace + name, value);
        }

        /// <summary>
        /// An element named name whose children are the attributes of source, in the request's
        /// namespace (e.g. a description entry sent as a data type).
        /// </summary>
        public static XElement FromAttributes(XElement request, string name, XElement source)
        {
            return new XElement(request.Name.Namespace + name, source.Attributes().Select(a => new XElement(request.Name.Namespace + a.Name.LocalName, a.Value)));
        }

        /// <summary>The text of the request's parameter name, or null.</summary>
        public static string Arg(XElement request, string name)
        {
            return (string)request.Element(request.Name.Namespace + name);
        }
        #endregion
    }
}
