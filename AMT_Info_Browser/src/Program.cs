/*
 * Starts the application with MainForm, after hooking two global exception handlers that log and
 * report errors. It also holds the shared ResourceManager and CultureInfo objects that forms use
 * for localized text. Both handlers append a timestamped entry to a log file in the working
 * directory, write a header only when that file is empty, and then show an error box.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Linq;
using System.Text;
using System.IO;

namespace AMT_Info_Browser
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // Catches exceptions thrown on the UI thread during message handling; it must be
            // attached before Application.Run to take effect.
            Application.ThreadException += new ThreadExceptionEventHandler(ExceptionSink);
            // Catches exceptions that reach the application domain without being handled, such as
            // those on other threads.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(UnhandledExceptionEventSink);
            Application.Run(new MainForm());
        }

        /// <summary>
        /// Looks up strings under the base name "AMT_Info_Browser.Language" in this assembly,
        /// choosing the satellite resources that match the thread's UI culture.
        /// </summary>
        public static ResourceManager m_ResourceManager = new ResourceManager("AMT_Info_Browser.Language", Assembly.GetExecutingAssembly());
        public static CultureInfo m_EnglishCulture = new CultureInfo("en-US");
        public static CultureInfo m_FrenchCulture = new CultureInfo("fr-FR");
        public static CultureInfo m_GermanCulture = new CultureInfo("de-DE");
        public static CultureInfo m_SpanishCulture = new CultureInfo("es-ES");
        public static CultureInfo m_ItalianCulture = new CultureInfo("it-IT");
        public static CultureInfo m_RussianCulture = new CultureInfo("ru-RU");
        public static CultureInfo m_JapaneseCulture = new CultureInfo("ja-JP");
        public static CultureInfo m_ChineseCulture = new CultureInfo("zh-CHS");
        public static CultureInfo m_BrazilianPortugueseCulture = new CultureInfo("pt-BR");

        public static void ExceptionSink(object sender, ThreadExceptionEventArgs args)
        {
            // The relative file name resolves against the current working directory; Append
            // creates the file if it is missing and writes at its end.
            FileStream LogFile = new FileStream("Exceptions-Commander.txt", FileMode.Append);

            string TempString = "";
            // A length of zero means the file is new or empty, so the header text is written only
            // once per file.
            if (LogFile.Length == 0)
                TempString += Properties.Resources.Exception_Sink + "\r\n\r\n";
            TempString = TempString + string.Format("{0}\r\n{1}\r\n\r\n", DateTime.Now.ToString(), args.Exception.ToString());
            // Encoding.Default is the system's default code page, so the file's byte encoding
            // depends on the machine.
            byte[] temp = System.Text.Encoding.Default.GetBytes(TempString);
            LogFile.Write(temp, 0, temp.Length);
            LogFile.Close();

            MessageBox.Show("Exception error logged in: " + LogFile.Name + "\r\n\r\n" + Properties.Resources.Exception_Sink,
                "Application Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        public static void UnhandledExceptionEventSink(object sender, UnhandledExceptionEventArgs args)
        {
            FileStream LogFile = new FileStream("Exceptions-Commander.txt", FileMode.Append);

            string TempString = "";
            if (LogFile.Length == 0)
                TempString += Properties.Resources.Exception_Sink + "\r\n\r\n";
            // The exception object is cast to Exception before it is formatted; otherwise this
            // follows the same steps as ExceptionSink.
            TempString = TempString + string.Format("{0}\r\n{1}\r\n\r\n", DateTime.Now.ToString(), ((Exception)args.ExceptionObject).ToString());
            byte[] temp = System.Text.Encoding.Default.GetBytes(TempString);
            LogFile.Write(temp, 0, temp.Length);
            LogFile.Close();

            MessageBox.Show("Exception error logged in: " + LogFile.Name + "\r\n\r\n" + Properties.Resources.Exception_Sink,
                "Application Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
