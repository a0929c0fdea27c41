/*
 * Drives the program's colour dialog in dark mode and checks where a chosen keyword colour lands:
 * in the editor's drawing, read by KeywordColor, and in the SQL-Mode.xshd mode file, read by
 * ModeFileColor. It also checks that Cancel puts both back, and that the closing question and the
 * restart message appear. InDarkMode sets the settings before the main window is built and turns
 * dark mode off even when an assert throws. Pick fills the system colour window that the dialog
 * opens.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ICSharpCode.TextEditor;
using System.Xml;
using CsSQLClient.Properties;
using Xunit;

namespace CsSQLClient.Tests;

public class ColorTests
{
    /// <summary>
    /// Colours are compared through ToArgb, because Color equality also compares whether a colour
    /// is named, and FromHtml gives an unnamed one.
    /// </summary>
    private static readonly Color DarkBack = ColorTranslator.FromHtml("#1E1E1E");

    private static Color KeywordColor()
    {
        TextArea area = Program.SQL.ActiveTextAreaControl.TextArea;
        // In the tests' text "SELECT 1", characters 0 to 5 are the keyword SELECT, so this reads
        // the keyword colour as drawn.
        area.Select(0, 6);
        return area.SelectionColor;
    }

    private static string ModeFileColor(string name)
    {
        var xml = new XmlDocument();
        // The relative path resolves against the current directory at the time of the call.
        xml.Load("SQL-Mode.xshd");
        // An unknown name makes the cast give null, and GetAttribute then throws, which fails the
        // test.
        return ((XmlElement)xml.SelectSingleNode($"//*[@name='{name}']")).GetAttribute("color");
    }

    /// <summary>
    /// Picks the colour in the colour dialog that カラー設定 opens, and presses OK.
    /// </summary>
    private static void Pick(Form colorDialog, Color color)
    {
        // Inside this namespace the plain name ColorDialog means the program's own dialog, so the
        // common dialog needs its full name. It is read from the window's private owner field.
        var owner = (System.Windows.Forms.ColorDialog)colorDialog.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(colorDialog);
        // The colour must be set before OK, so that the common dialog hands it back to the caller.
        owner.Color = color;
        Ui.Click(colorDialog, "OK");
    }

    private static void InDarkMode(Action body)
    {
        // These settings are stored before the body runs, so that a Main built inside the body
        // starts dark.
        Settings.Default.darkMode = true;
        Settings.Default.BackColor = "#1E1E1E";
        try
        {
            body();
        }
        finally
        {
            // Only darkMode is reset, so later tests draw in light mode again. BackColor keeps
            // "#1E1E1E".
            Settings.Default.darkMode = false;
        }
    }

    [Fact]
    public void ChosenColourReachesTheEditorAndTheModeFile_CancelPutsItBack_InDarkMode()
    {
        Ui.Run(() => InDarkMode(() =>
        {
            using Main main = Database.StartMain();
            TextArea area = Program.SQL.ActiveTextAreaControl.TextArea;
            Assert.Equal(DarkBack.ToArgb(), area.BackColor.ToArgb());
            Program.SQL.Text = "SELECT 1";
            // Character 6 of "SELECT 1" is the space, which is plain text and is drawn white on
            // the dark background.
            area.Select(6, 1);
            Assert.Equal(Color.White.ToArgb(), area.SelectionColor.ToArgb());
            // Chosen is (200, 0, 100), which is c8 00 64 in hex with alpha ff, so the mode file
            // should hold "#ffc80064".
            Color chosen = Color.FromArgb(200, 0, 100), shown = Color.Empty, picked = Color.Empty, drawn = Color.Empty;
            string stored = null;
            using var dialog = new ColorDialog();
            Ui.Answer(() => dialog.ShowDialog(main),
                form =>
                {
                    // The token at index 1 shows Blue before any change, as the assert after the
                    // dialog checks.
                    dialog.TokenList.SelectedIndex = 1;
                    shown = dialog.picColor.BackColor;
                    dialog.SetColorButton.PerformClick();
                    // These are read while the dialog is still open, to show that the change
                    // applies before OK.
                    picked = dialog.picColor.BackColor;
                    drawn = KeywordColor();
                    stored = ModeFileColor("SQLRezervedWord");
                    // Cancel must undo both the editor colour and the mode file, which the asserts
                    // below check.
                    dialog.CancelButton.PerformClick();
                },
                colors => Pick(colors, chosen));
            Assert.Equal(Color.Blue, shown);
            Assert.Equal(chosen.ToArgb(), picked.ToArgb());
            Assert.Equal(chosen.ToArgb(), drawn.ToArgb());
            Assert.Equal("#ffc80064", stored);

            Assert.Equal(Color.Blue, Program.SQL.TextColor.reserveColor);
            Assert.Equal(Color.Blue.ToArgb(), KeywordColor().ToArgb());
            // After the reset the mode file holds the colour name "Blue" and not a hex value.
            Assert.Equal("Blue", ModeFileColor("SQLRezervedWord"));
            Assert.Equal(DarkBack.ToArgb(), area.BackColor.ToArgb());
        }));
    }

    [Fact]
    public void TheClosingQuestionCanKeepTheDialogOpen_OkInDarkModeAsksForARestart()
    {
        Ui.Run(() => InDarkMode(() =>
        {
            using Main main = Database.StartMain();
            using var dialog = new ColorDialog();
            // Cancel starts false, so a true value afterwards can only come from the dialog's own
            // closing handler.
            var closing = new FormClosingEventArgs(CloseReason.None, false);
            var said = Ui.Answer(() => dialog.ShowDialog(main),
                form =>
                {
                    // OnFormClosing is protected, so it is invoked by reflection. This runs the
                    // closing question without closing the dialog.
                    typeof(Form).GetMethod("OnFormClosing", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { closing });
                    dialog.OKButton.PerformClick();
                },
                question => Ui.Click(question, "Cancel"),
                restart => Ui.Click(restart, "OK"));
            Assert.Equal("設定を保存して終了しますか？", said[1]);
            Assert.True(closing.Cancel);
            Assert.Equal("ダークモードの場合は基本色がおかしくなりますので、再起動してください。", said[2]);
        }));
    }
}
