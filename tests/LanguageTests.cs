/*
 * Opens the main window and reads four texts: the File menu, the Connect button, the discovery
 * group box and the Language menu. It then clicks the French, Japanese and English items of the
 * Language menu in turn and compares the texts after each click. The thread's UI culture is saved
 * first and put back at the end, whatever the outcome.
 */
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace AMT_Info_Browser.Tests
{
    /// <summary>
    /// The Language menu of the main window: each item switches the UI culture and re-reads the texts
    /// from the satellite assemblies of AMT_Info_Browser.Language.
    /// </summary>
    public class LanguageTests
    {
        [Fact]
        public void LanguageMenuChangesTextsAndBack()
        {
            // Restored in the finally block, so that later tests on this thread read English texts
            // even if an assertion here fails.
            CultureInfo saved = Thread.CurrentThread.CurrentUICulture;
            try
            {
                using (MainForm form = new MainForm())
                {
                    ToolStripMenuItem language = (ToolStripMenuItem)form.MainMenuStrip.Items["languageToolStripMenuItem"];
                    System.Func<string[]> texts = () => new string[] {
                        form.MainMenuStrip.Items["fileToolStripMenuItem"].Text,
                        form.Controls.Find("Connectitemsbutton", true)[0].Text,
                        form.Controls.Find("DiscoverclientGrp", true)[0].Text,
                        language.Text };
                    // Read before any click, so the last comparison proves that English brings
                    // back the exact starting texts.
                    string[] english = texts();
                    Assert.Equal(new[] { "&File", "Connect", "Discovered Systems", "&Language" }, english);

                    language.DropDownItems["franceToolStripMenuItem"].PerformClick();
                    Assert.Equal(new[] { "&Fichier", "Connecter", "Systèmes découverts", "&Langue" }, texts());
                    language.DropDownItems["japaneseToolStripMenuItem"].PerformClick();
                    Assert.Equal(new[] { "ファイル(&F)", "接続", "検出されたシステム", "言語(&L)" }, texts());
                    language.DropDownItems["englishToolStripMenuItem"].PerformClick();
                    Assert.Equal(english, texts());
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = saved;
            }
        }
    }
}
