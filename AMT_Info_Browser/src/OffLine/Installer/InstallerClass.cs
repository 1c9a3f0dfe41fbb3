/*
 * Sends an install report over HTTP once setup has committed. The setup runtime runs Install and
 * then Commit, which only defer to the base installer. Committing the install raises the Committed
 * event, whose handler posts a form-encoded application id, version and event name. Failures in
 * resolving the proxy, connecting, sending or reading the reply are swallowed, so they never fail
 * the setup.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Net;
using System.Text;
using Microsoft.Win32;

namespace OffLine.Installer
{
    [RunInstaller(true)]
    //InstallerClass class extends installer
    public class InstallerClass : System.Configuration.Install.Installer
    {
        #region Component Designer generated code

        /// <summary>
        /// The handlers are attached in the constructor so they are in place before the setup
        /// runtime raises Committing and Committed.
        /// </summary>
        public InstallerClass()
            : base()
        {
            //Attach the 'Committed' event.
            this.Committed += new InstallEventHandler(MyInstaller_Committed);

            //Attach the 'Committing' event.
            this.Committing += new InstallEventHandler(MyInstaller_Committing);
        }

        #endregion

        //Event handler which will be called when 'Committing' event occurs.
        private void MyInstaller_Committing(object sender,InstallEventArgs e)
        {
 
        }

        /// <summary>
        /// MyInstaller_Committed
        /// </summary>
        /// <param name="sender">SenderObject</param>
        /// <param name="e">InstallEventArgs</param>
        private void MyInstaller_Committed(object sender,InstallEventArgs e)
        {
            Uri myuri = new Uri("http://download.example/ISDU/apptr.php");
            string cappid = "APP_ID_PLACEHOLDER";
            string cver = "1.7";
            string cev = "install";
            ASCIIEncoding encoding = new ASCIIEncoding();
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(myuri);
            req.Method = "POST";
            // The values are joined without URL encoding, so they must not contain & or =
            // characters; with the current values the body ends with appver=1.7&appev=install.
            string hdata = string.Format("appid={0}&appver={1}&appev={2}", cappid, cver, cev);
            byte[] udata = encoding.GetBytes(hdata);
            req.ContentType = "application/x-www-form-urlencoded";
            // ASCII encodes one byte per character, so the content length equals the length of the
            // form string.
            req.ContentLength = udata.Length;

            Stream requestStream = null;
            try
            {
                WebProxy proxy = WebProxy.GetDefaultProxy();
                Uri proxyURI = proxy.GetProxy(myuri);
                // A proxy is set only when the default proxy routes this address elsewhere,
                // because GetProxy returns the address unchanged when it is bypassed.
                if (proxyURI != myuri)
                {
                    req.Proxy = System.Net.WebProxy.GetDefaultProxy();
                    req.Proxy.Credentials = CredentialCache.DefaultCredentials;
                }
                requestStream = req.GetRequestStream();
            }
            catch
            {
                // Leaving the stream null skips the send below.
                requestStream = null;
            }

            try
            {
                if (requestStream != null)
                {
                    requestStream.Write(udata, 0, udata.Length);
                    requestStream.Close();
                    // The response is read only to finish the request, and it is closed to release
                    // the connection.
                    HttpWebResponse resp = (HttpWebResponse)req.GetResponse();
                    resp.Close();
                }
            }
            catch
            {

            }
         }

        /// <summary>
        /// Each override passes straight to the base installer.
        /// </summary>
        public override void Install(System.Collections.IDictionary savedState)
        {
            base.Install(savedState);
        }

        public override void Commit(System.Collections.IDictionary savedState)
        {
            base.Commit(savedState);
        }

        public override void Rollback(System.Collections.IDictionary savedState)
        {
            base.Rollback(savedState);
        }
    }
}
