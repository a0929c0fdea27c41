/*
 * Checks the editor on a freshly started, logged-in main window: the Edit menu, saving and loading
 * a file, colouring of typed text, and the replace dialog's find and replace. OpenReplace opens
 * the dialog through its menu item. Press raises KeyPress directly, so the Enter handling in the
 * dialog's text boxes runs without a real key.
 */
using System.IO;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ICSharpCode.TextEditor;
using Xunit;

namespace CsSQLClient.Tests;

public class EditorTests
{
    private static ReplaceDialog OpenReplace(Main main)
    {
        Database.MenuItem(main, "置換(&H)...").PerformClick();
        // Single fails the test unless exactly one replace dialog that is not disposed is open.
        return Application.OpenForms.OfType<ReplaceDialog>().Single(dialog => !dialog.IsDisposed);
    }

    private static void Press(TextBox box, char key)
    {
        // OnKeyPress is protected, so it is reached by reflection. It runs the KeyPress handlers
        // as a typed key would.
        typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(box, new object[] { new KeyPressEventArgs(key) });
    }

    [Fact]
    public void EditMenu_EnablesFromTheEditor_AndUndoesRedoesCutsCopiesPastesDeletesSelectsAll()
    {
        Ui.Run(() =>
        {
            using Main main = Database.StartMain();
            var sql = Program.SQL;
            // Opening the drop-down updates the items: with empty text nothing can be undone,
            // redone, cut or copied.
            main.EditMenu.ShowDropDown();
            Assert.False(main.UndoMenuItem.Enabled || main.RedoMenuItem.Enabled || main.CutMenuItem.Enabled || main.CopyMenuItem.Enabled);
            Assert.True(main.PasteMenuItem.Enabled);
            main.EditMenu.HideDropDown();
            // Hiding the drop-down enables the items again. The PerformClick calls below need
            // this, because a ToolStripItem ignores PerformClick while it is disabled.
            Assert.True(main.UndoMenuItem.Enabled);

            sql.Text = "SELECT 1\nFROM t";
            sql.SelectionStart = 0;
            sql.SelectionLength = 6;
            // Characters 0 to 5 are "SELECT", so cutting them leaves " 1\nFROM t".
            main.CutMenuItem.PerformClick();
            Assert.Equal("SELECT", Clipboard.GetText());
            Assert.Equal(" 1\nFROM t", sql.Text);
            sql.SelectionStart = sql.Text.Length;
            main.PasteMenuItem.PerformClick();
            Assert.Equal(" 1\nFROM tSELECT", sql.Text);
            // The first undo removes the paste and the second removes the cut.
            main.UndoMenuItem.PerformClick();
            main.UndoMenuItem.PerformClick();
            Assert.Equal("SELECT 1\nFROM t", sql.Text);
            // Redo applies only the cut again.
            main.RedoMenuItem.PerformClick();
            Assert.Equal(" 1\nFROM t", sql.Text);

            // Delete at the end of a line joins the next line; with a selection it deletes that.
            ToolStripItem delete = Database.MenuItem(main, "削除(&D)");
            // In " 1\nFROM t" index 2 is the line break, so deleting there gives " 1FROM t".
            sql.SelectionStart = 2;
            delete.PerformClick();
            Assert.Equal(" 1FROM t", sql.Text);
            sql.SelectionStart = 0;
            // The selection covers " 1F", so "ROM t" is left.
            sql.SelectionLength = 3;
            delete.PerformClick();
            Assert.Equal("ROM t", sql.Text);
            Database.MenuItem(main, "すべて選択(&A)").PerformClick();
            main.CopyMenuItem.PerformClick();
            Assert.Equal("ROM t", Clipboard.GetText());
        });
    }

    [Fact]
    public void SaveFileThenLoadFile_KeepsTheTextAndDrawsItInTheSqlMode()
    {
        Ui.Run(() =>
        {
            using Main main = Database.StartMain();
            string file = Path.GetTempFileName();
            // The text mixes in non-ASCII characters, so the round trip also checks the text
            // encoding. It also has a block comment that spans a line break.
            Program.SQL.Text = "SELECT '日本語'\nFROM t /*\n*/xy";
            Program.SQL.SaveFile(file, 0);
            Program.SQL.Clear();
            Program.SQL.LoadFile(file, 0);
            File.Delete(file);
            Assert.Equal("SELECT '日本語'\nFROM t /*\n*/xy", Program.SQL.Text);
            // Loading puts the editor back in the SQL mode, so the colour checks below follow its
            // rules.
            Assert.Equal("SQL", Program.SQL.TextMode);
            TextArea area = Program.SQL.ActiveTextAreaControl.TextArea;
            area.Select(0, 6);
            Assert.Equal(Color.Blue.ToArgb(), area.SelectionColor.ToArgb());
            // Characters 7 to 11 are the literal '日本語' with its quotes, which is drawn brown.
            area.Select(7, 5);
            Assert.Equal(Color.Brown.ToArgb(), area.SelectionColor.ToArgb());
            // A comment over a line break ends where it ends.
            area.Select(25, 1);
            Assert.Equal(Color.Black.ToArgb(), area.SelectionColor.ToArgb());
        });
    }

    [Fact]
    public void TypedText_IsDrawnAtOnceInTheSqlModeColours()
    {
        Ui.Run(() =>
        {
            using Main main = Database.StartMain();
            // Each character is inserted at the caret one at a time, the way typing would add it,
            // so the colours must follow each insertion.
            foreach (char key in "select 42 -- x")
                Program.SQL.SelectedText = key.ToString();
            // 14 is the length of "select 42 -- x", so the caret sits at the end.
            Assert.Equal(14, Program.SQL.SelectionStart);
            TextArea area = Program.SQL.ActiveTextAreaControl.TextArea;
            // Lowercase "select" still counts as a keyword (blue). 42 is a number (purple), and
            // "-- x" at 10 to 13 is a line comment (green).
            Assert.Equal(new[] { Color.Blue, Color.Black, Color.Purple, Color.Black, Color.Green }.Select(color => color.ToArgb()),
                new[] { (0, 6), (6, 1), (7, 2), (9, 1), (10, 4) }.Select(part =>
                {
                    area.Select(part.Item1, part.Item2);
                    return area.SelectionColor.ToArgb();
                }));
        });
    }

    [Fact]
    public void FindNext_ByWholeWordAndCase_AgainByF3AndEnter_UntilNotFound()
    {
        Ui.Run(() =>
        {
            using Main main = Database.StartMain();
            var sql = Program.SQL;
            // Indexes: "Select" is at 2, "selection" at 9, "SELECT" at 19 and "select" at 26.
            sql.Text = "x Select selection SELECT select";
            sql.SelectionStart = 0;
            ReplaceDialog dialog = OpenReplace(main);
            // The three buttons stay disabled while the search text is empty.
            Assert.False(dialog.SearchNext.Enabled || dialog.ReplaceNext.Enabled || dialog.ReplaceAll.Enabled);
            dialog.SearchText.Text = "select";
            Assert.True(dialog.SearchNext.Enabled && dialog.ReplaceNext.Enabled && dialog.ReplaceAll.Enabled);
            dialog.Whole.Checked = true;
            // With whole words but no case match, "Select" at 2 is found first, and "selection" is
            // passed over.
            dialog.SearchNext.PerformClick();
            Assert.Equal((2, 6), (sql.SelectionStart, sql.SelectionLength));
            // The main menu's find-next uses the dialog's settings and goes on to "SELECT" at 19.
            Database.MenuItem(main, "次を検索(&N)").PerformClick();
            Assert.Equal(19, sql.SelectionStart);
            dialog.Match.Checked = true;
            // With case match on, Enter in the search box finds only the lowercase "select" at 26.
            Press(dialog.SearchText, '\r');
            Assert.Equal(26, sql.SelectionStart);
            // No further match exists, so a not-found message appears, and the last match stays
            // selected.
            var said = Ui.Answer(() => Press(dialog.ReplaceText, '\r'), box => Ui.Click(box, "OK"));
            Assert.Equal(new[] { "\"select\"が見つかりません。" }, said);
            Assert.Equal((26, 6), (sql.SelectionStart, sql.SelectionLength));
        });
    }

    [Fact]
    public void ReplaceNextStartsAtTheSelection_ReplaceAllCounts_NotFoundPutsTheCaretBack()
    {
        Ui.Run(() =>
        {
            using Main main = Database.StartMain();
            var sql = Program.SQL;
            sql.Text = "a x a x a";
            // The selection is the last "a", at index 8.
            sql.SelectionStart = 8;
            sql.SelectionLength = 1;
            ReplaceDialog dialog = OpenReplace(main);
            // Opening the dialog fills the search text from the selection.
            Assert.Equal("a", dialog.SearchText.Text);
            dialog.ReplaceText.Text = "b";
            // Replace-next starts at the selection, so the last "a" changes first.
            dialog.ReplaceNext.PerformClick();
            Assert.Equal("a x a x b", sql.Text);
            dialog.Cancel.PerformClick();

            dialog = OpenReplace(main);
            dialog.SearchText.Text = "a";
            dialog.ReplaceText.Text = "c";
            // Only two "a"s are left, so the count is 2.
            Assert.Equal(new[] { "2件、置換しました。" }, Ui.Answer(dialog.ReplaceAll.PerformClick, box => Ui.Click(box, "OK")));
            Assert.Equal("c x c x b", sql.Text);
            // Again from the top, past each replacement that holds the search text, to the end of
            // the lengthened text.
            dialog.SearchText.Text = "c";
            dialog.ReplaceText.Text = "c_is_now_a_long_name";
            // The count of 2 shows that the search does not match again inside the "c" that each
            // replacement inserts.
            Assert.Equal(new[] { "2件、置換しました。" }, Ui.Answer(dialog.ReplaceAll.PerformClick, box => Ui.Click(box, "OK")));
            Assert.Equal("c_is_now_a_long_name x c_is_now_a_long_name x b", sql.Text);
            // 置換して次に replaces the match that 次を検索 shows.
            dialog.SearchText.Text = "x";
            dialog.ReplaceText.Text = "y";
            // The name is 20 characters long, so the first "x" is at 21. Only that one is
            // replaced.
            dialog.SearchNext.PerformClick();
            dialog.ReplaceNext.PerformClick();
            Assert.Equal("c_is_now_a_long_name y c_is_now_a_long_name x b", sql.Text);

            sql.Text = "abc\ndef";
            // The caret is set through the editor's TextArea at 6, between "e" and "f".
            sql.ActiveTextAreaControl.TextArea.Select(6, 0);
            dialog.SearchText.Text = "zzz";
            Ui.Answer(dialog.SearchNext.PerformClick, box => Ui.Click(box, "OK"));
            // After the failed search the caret returns to where it was.
            Assert.Equal(6, sql.SelectionStart);
        });
    }
}
