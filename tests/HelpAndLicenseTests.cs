/*
 * Checks the About item and licence registration. Help shows the text of the help page found in
 * the current folder, and shows an error message once that folder changes. A wrong licence key is
 * refused with a message and nothing is stored, as with Cancel.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CsSQLClient.Properties;
using Xunit;

namespace CsSQLClient.Tests;

public class HelpAndLicenseTests
{
    [Fact]
    public void Help_ShowsThePageFromTheCurrentFolder_OrItsErrorWithoutIt()
    {
        Ui.Run(() =>
        {
            using Main main = Database.StartMain();
            ToolStripItem about = Database.MenuItem(main, "CsSQLClientについて(&A)");
            about.PerformClick();
            HtmlHelp help = Application.OpenForms.OfType<HtmlHelp>().Single();
            // The first child of the webView21 control is the text box that holds the page's text
            // without its tags.
            Assert.Contains("ログイン画面が開きます", help.Controls["webView21"].Controls[0].Text);
            help.Close();
            // The temp folder holds no help page, so the next click can only show the not-found
            // message.
            Directory.SetCurrentDirectory(Path.GetTempPath());
            Assert.Equal(new[] { "HTML ヘルプファイルが見つかりません。" }, Ui.Answer(about.PerformClick, box => Ui.Click(box, "OK")));
        });
    }

    [Fact]
    public void License_AWrongKeyIsRefusedAndNotStored_CancelStoresNothing()
    {
        Ui.Run(() =>
        {
            // The licence starts empty, so any stored key would show in the asserts.
            Settings.Default.License = "";
            using Main main = Database.StartMain();
            ToolStripItem register = Database.MenuItem(main, "ライセンス登録(&L)...");
            var said = Ui.Answer(register.PerformClick,
                license =>
                {
                    license.Controls["txtLicense"].Text = "WRONG-KEY";
                    ((Button)license.Controls["cmdOk"]).PerformClick();
                },
                box => Ui.Click(box, "OK"));
            Assert.Equal("ライセンスキーが間違っています。", said[1]);
            Assert.Equal("", Settings.Default.License);
            Ui.Answer(register.PerformClick, license =>
            {
                license.Controls["txtLicense"].Text = "WRONG-KEY";
                ((Button)license.Controls["cmdCancel"]).PerformClick();
            });
            Assert.Equal("", Settings.Default.License);
        });
    }
}
