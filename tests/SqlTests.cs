/*
 * Runs SQL through the main window and its history dialog against the SQLite-backed server. Rows
 * fill the grid, counts go to the status line, errors go to a message box, and each batch joins
 * Program.sqlHist. The history dialog runs, copies and clears entries. FromTheMenu opens the
 * dialog through the menu and acts on it from the message loop.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace CsSQLClient.Tests;

public class SqlTests
{
    /// <summary>
    /// The grid's DataSource is the DataTable of the last result.
    /// </summary>
    private static DataTable Result(Main main) => (DataTable)main.ResultGrid.DataSource;

    /// <summary>
    /// Opens the history from the menu, acts on it from the message loop as a user does, and
    /// checks that the main window works again afterwards.
    /// </summary>
    private static SQLHistoryDialog FromTheMenu(Main main, Action<SQLHistoryDialog> act)
    {
        SQLHistoryDialog dialog = null;
        // The action is queued before the click, so it runs from the message loop once the dialog
        // is open, whether the click returns at once or only after the dialog closes.
        main.BeginInvoke(new Action(() => act(dialog = Application.OpenForms.OfType<SQLHistoryDialog>().Single())));
        Database.MenuItem(main, "履歴(&H)...").PerformClick();
        // DoEvents handles the messages still pending, so the main window's state has settled
        // before the check.
        Application.DoEvents();
        Assert.True(main.Enabled);
        return dialog;
    }

    [Fact]
    public void RowsGoToTheGrid_CountsToTheStatusLine_ErrorsToAMessage_AllJoinTheHistory()
    {
        Ui.Run(() =>
        {
            using Main main = Database.StartMain();
            // History is cleared first so that the count at the end is exactly the four statements
            // run here.
            Program.sqlHist.Clear();
            main.ExecuteSQLProcess("CREATE TABLE member(id int, name text)", "SQL実行ボタン");
            // The INSERT affects 2 rows. The server sends that count in its final DONE, and it
            // shows in the status line.
            main.ExecuteSQLProcess("INSERT INTO member VALUES (1, '太郎'), (2, NULL)", "SQL実行ボタン");
            Assert.Equal("SQL実行ボタン：2 行が処理されました。", main.StatusLabel.Text);
            main.ExecuteSQLProcess("SELECT name FROM member ORDER BY id", "SQL実行ボタン");
            // The server sends NULL as a null value, which reaches the grid as DBNull.Value.
            Assert.Equal(new object[] { "太郎", DBNull.Value }, Result(main).Rows.Cast<DataRow>().Select(row => row[0]));
            Assert.Equal("SQL実行ボタン：2 行を取得しました。", main.StatusLabel.Text);
            // SQLite's error text comes back as error 50000 and is shown in a message box.
            var said = Ui.Answer(() => main.ExecuteSQLProcess("SELECT missing_column FROM member", "SQL実行ボタン"), box => Ui.Click(box, "OK"));
            Assert.Contains("no such column: missing_column", said[0]);
            // The failing SELECT also joins the history, which makes four entries.
            Assert.Equal(4, Program.sqlHist.Count);
        });
    }

    [Fact]
    public void Execute_RunsTheSelectedText_OrAllTheTextWithoutASelection()
    {
        Ui.Run(() =>
        {
            using Main main = Database.StartMain();
            ToolStripItem execute = Database.MenuItem(main, "実行(&E)");
            // Run as a whole, the comment hides the second SELECT, so the column is named "whole".
            Program.SQL.Text = "SELECT 1 AS whole -- SELECT 2 AS part";
            execute.PerformClick();
            Assert.Equal("whole", Result(main).Columns[0].ColumnName);
            // Characters 21 to 36 are "SELECT 2 AS part", so only that statement runs.
            Program.SQL.SelectionStart = 21;
            Program.SQL.SelectionLength = 16;
            execute.PerformClick();
            Assert.Equal("part", Result(main).Columns[0].ColumnName);
        });
    }

    [Fact]
    public void History_RunsCopiesAndClears_WithItsMessagesWithoutHistoryOrSelection()
    {
        Ui.Run(() =>
        {
            using Main main = Database.StartMain();
            Program.sqlHist.Clear();
            using (var empty = new SQLHistoryDialog(main))
            {
                empty.Show();
                // With no history, Run, Copy and Clear all start disabled.
                Assert.False(empty.Run.Enabled || empty.Copy.Enabled || empty.Clear.Enabled);
            }

            Program.sqlHist.Add("  SELECT 1 AS first  ");
            Program.sqlHist.Add("SELECT 2 AS second");
            var dialog = new SQLHistoryDialog(main);
            dialog.Show();
            // The list shows entries with their surrounding spaces trimmed.
            Assert.Equal(new[] { "SELECT 1 AS first", "SELECT 2 AS second" }, dialog.SQLHist.Items.Cast<string>());
            Assert.Equal(new[] { "実行するＳＱＬの対象行が選択されていません！" }, Ui.Answer(dialog.Run.PerformClick, box => Ui.Click(box, "OK")));
            Assert.Equal(new[] { "コピー対象行が選択されていません！" }, Ui.Answer(dialog.Copy.PerformClick, box => Ui.Click(box, "OK")));

            dialog.SQLHist.SelectedIndex = 1;
            // Run keeps the dialog open, as the IsDisposed check below shows.
            dialog.Run.PerformClick();
            Assert.Equal("second", Result(main).Columns[0].ColumnName);
            Assert.False(dialog.IsDisposed);

            dialog.DialogClose.PerformClick();
            Assert.True(dialog.IsDisposed);

            // A double-click runs the entry and closes the dialog; so does コピー, after copying it.
            dialog = FromTheMenu(main, history =>
            {
                history.SQLHist.SelectedIndex = 0;
                // OnMouseDoubleClick is protected, so a double-click at (5, 5) is raised by
                // reflection.
                typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(history.SQLHist, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0) });
            });
            Assert.Equal("first", Result(main).Columns[0].ColumnName);
            Assert.True(dialog.IsDisposed);

            dialog = FromTheMenu(main, history =>
            {
                history.SQLHist.SelectedIndex = 0;
                history.Copy.PerformClick();
            });
            Assert.Equal("SELECT 1 AS first", Clipboard.GetText());
            Assert.True(dialog.IsDisposed);

            using var clear = new SQLHistoryDialog(main);
            clear.Show();
            // Clear empties both Program.sqlHist and the list, and disables the buttons again.
            clear.Clear.PerformClick();
            Assert.Empty(Program.sqlHist);
            Assert.Empty(clear.SQLHist.Items);
            Assert.False(clear.Run.Enabled || clear.Copy.Enabled || clear.Clear.Enabled);
        });
    }
}
