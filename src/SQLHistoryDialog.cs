/*
 * Shows the shared SQL history and lets the user run, copy or clear an entry. Load copies
 * Program.sqlHist into the list box once, and Run and double-click pass the chosen text to the
 * Main form given to the constructor. Clear empties both the shared list and the display.
 */
using Microsoft.VisualBasic.CompilerServices;

namespace CsSQLClient;

[DesignerGenerated]
public partial class SQLHistoryDialog : Form
{
    private Main _Main;

    public SQLHistoryDialog(Main main)
    {
        InitializeComponent();
        _Main = main;
    }


    private void DialogClose_Click(object sender, EventArgs e)
    {
        Dispose();
    }

    private void frmSQLHist_Load(object sender, EventArgs e)
    {
        if (Program.sqlHist.Count <= 0)
        {
            Run.Enabled = false;
            Clear.Enabled = false;
            Copy.Enabled = false;
        }
        else
        {
            for (int RecCnt = 0; RecCnt < Program.sqlHist.Count; RecCnt++)
                SQLHist.Items.Add(Trim(Program.sqlHist[RecCnt].ToString()));
        }
    }

    private void Run_Click(object sender, EventArgs e)
    {
        // Entries were trimmed on load, so the trimmed text is what runs; unlike double-click, the
        // dialog stays open.
        if (!string.IsNullOrEmpty(SQLHist.SelectedItem?.ToString()))
            _Main.ExecuteSQLProcess(SQLHist.SelectedItem.ToString(), "SQL実行ボタン");
        else
            Interaction.MsgBox("実行するＳＱＬの対象行が選択されていません！");
    }

    private void SQLHist_MouseDoubleClick(object sender, MouseEventArgs e)
    {
        // A double-click with nothing selected does nothing.
        if (Program.sqlHist.Count > 0 && SQLHist.SelectedItem != null)
        {
            _Main.ExecuteSQLProcess(SQLHist.SelectedItem.ToString(), "SQL履歴一覧より実行");
            Dispose();
        }
    }

    private void Clear_Click(object sender, EventArgs e)
    {
        // Clearing the shared list also leaves the dialog empty the next time it opens.
        Program.sqlHist.Clear();
        SQLHist.Items.Clear();
        Run.Enabled = false;
        Copy.Enabled = false;
        Clear.Enabled = false;
    }

    private void Copy_Click(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(SQLHist.SelectedItem?.ToString()))
        {
            Clipboard.Clear();
            Clipboard.SetText(SQLHist.SelectedItem.ToString());
            // The dialog closes only after a successful copy.
            Dispose();
        }
        else
            Interaction.MsgBox("コピー対象行が選択されていません！");
    }
}
