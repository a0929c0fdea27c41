using CsSQLClient.Properties;
using ICSharpCode.TextEditor.Document;

namespace CsSQLClient;

/// <summary>
/// The main window: the SQL editor, the results grid under it, and the menus that reach every
/// dialog.
/// </summary>
public partial class Main : Form
{
    /// <summary>
    /// The find and replace dialog while it is open, so that 次を検索 (F3) searches again in it.
    /// </summary>
    private ReplaceDialog _ReplaceDialog;

    private const string FileFilter = "SQLファイル (*.sql)|*.sql|すべてのファイル (*.*)|*.*";

    public Main()
    {
        InitializeComponent();
    }

    private void Main_Load(object sender, EventArgs e)
    {
        Program.SQL = new TextEditorControlWrap(SQLEditor);
        Program.SQL.TextMode = "SQL";
        // The colours that SQL-Mode.xshd ships with; the basic colour is the text's own, white on
        // the dark background.
        Program.SQL.TextColor = new TextEditorControlWrap.TXTCOLOR
        {
            basicColor = Settings.Default.darkMode ? Color.White : Color.Black,
            reserveColor = Color.Blue,
            commentColor = Color.Green,
            symbolColor = Color.Teal,
            literalColor = Color.Brown,
            numberColor = Color.Purple
        };
        if (Settings.Default.darkMode)
        {
            // As in ColorDialog, "Default" pairs the basic colour with the saved background.
            HighlightColor highlightColor = new(Program.SQL.TextColor.basicColor, ColorTranslator.FromHtml(Settings.Default.BackColor), bold: false, italic: false);
            ((DefaultHighlightingStrategy)Program.SQL.Document.HighlightingStrategy).SetColorFor("Default", highlightColor);
            Program.SQL.Refresh();
        }
        using var login = new LoginDialog();
        login.ShowDialog(this);
    }

    private void Main_FormClosed(object sender, FormClosedEventArgs e)
    {
        Settings.Default.Save();
    }

    /// <summary>
    /// Adds the SQL to the history and runs it on the open connection. Its rows go to the grid;
    /// for a statement without rows the status line shows the count of rows affected. A database
    /// error shows its message, and the program goes on.
    /// </summary>
    public void ExecuteSQLProcess(string sql, string label)
    {
        Program.sqlHist.Add(sql);
        try
        {
            DataTable table = ExecuteSQL(sql, out int recordsAffected);
            ResultGrid.DataSource = table;
            if (table.Columns.Count > 0)
                StatusLabel.Text = label + "：" + table.Rows.Count + " 行を取得しました。";
            else if (recordsAffected >= 0)
                StatusLabel.Text = label + "：" + recordsAffected + " 行が処理されました。";
            else
                StatusLabel.Text = label + "：完了しました。";
        }
        catch (Exception ex)
        {
            Interaction.MsgBox(ex.Message, MsgBoxStyle.Critical, label);
        }
    }

    private void OpenMenuItem_Click(object sender, EventArgs e)
    {
        using var dialog = new OpenFileDialog { Filter = FileFilter };
        if (dialog.ShowDialog(this) == DialogResult.OK)
            Program.SQL.LoadFile(dialog.FileName, 0);
    }

    private void SaveMenuItem_Click(object sender, EventArgs e)
    {
        using var dialog = new SaveFileDialog { Filter = FileFilter };
        if (dialog.ShowDialog(this) == DialogResult.OK)
            Program.SQL.SaveFile(dialog.FileName, 0);
    }

    private void ExitMenuItem_Click(object sender, EventArgs e) => Close();

    private void EditMenu_DropDownOpening(object sender, EventArgs e)
    {
        UndoMenuItem.Enabled = Program.SQL.CanUndo;
        RedoMenuItem.Enabled = Program.SQL.CanRedo;
        CutMenuItem.Enabled = Program.SQL.CanCopy;
        CopyMenuItem.Enabled = Program.SQL.CanCopy;
        PasteMenuItem.Enabled = Program.SQL.CanPaste;
    }

    /// <summary>
    /// A disabled item takes no shortcut key, so the items are enabled again once the menu closes.
    /// </summary>
    private void EditMenu_DropDownClosed(object sender, EventArgs e)
    {
        foreach (ToolStripItem item in EditMenu.DropDownItems)
            item.Enabled = true;
    }

    private void UndoMenuItem_Click(object sender, EventArgs e) => Program.SQL.Undo();

    private void RedoMenuItem_Click(object sender, EventArgs e) => Program.SQL.Redo();

    private void CutMenuItem_Click(object sender, EventArgs e) => Program.SQL.Cut();

    private void CopyMenuItem_Click(object sender, EventArgs e) => Program.SQL.Copy();

    private void PasteMenuItem_Click(object sender, EventArgs e) => Program.SQL.Paste();

    private void DeleteMenuItem_Click(object sender, EventArgs e) => Program.SQL.Delete();

    private void SelectAllMenuItem_Click(object sender, EventArgs e) => Program.SQL.SelectAll();

    private void ReplaceMenuItem_Click(object sender, EventArgs e)
    {
        if (_ReplaceDialog == null || _ReplaceDialog.IsDisposed)
            _ReplaceDialog = new ReplaceDialog(Program.SQL);
        _ReplaceDialog.Show(this);
        _ReplaceDialog.Activate();
    }

    private void SearchNextMenuItem_Click(object sender, EventArgs e)
    {
        if (_ReplaceDialog == null || _ReplaceDialog.IsDisposed)
            ReplaceMenuItem_Click(sender, e);
        else
            _ReplaceDialog.SearchNextProcess(Program.SQL);
    }

    /// <summary>
    /// Runs the selected text, or all of the editor's text when nothing is selected.
    /// </summary>
    private void ExecuteMenuItem_Click(object sender, EventArgs e)
    {
        string sql = Program.SQL.SelectedText;
        ExecuteSQLProcess(string.IsNullOrEmpty(sql) ? Program.SQL.Text : sql, "SQL実行ボタン");
    }

    /// <summary>
    /// The history opens modeless, as 置換 does: it closes itself with Dispose, which under Mono
    /// would leave the main window disabled after a modal loop.
    /// </summary>
    private void HistoryMenuItem_Click(object sender, EventArgs e) => new SQLHistoryDialog(this).Show(this);

    private void ColorMenuItem_Click(object sender, EventArgs e)
    {
        using var dialog = new ColorDialog();
        dialog.ShowDialog(this);
    }

    private void AboutMenuItem_Click(object sender, EventArgs e) => new HtmlHelp().Show(this);

    private void LicenseMenuItem_Click(object sender, EventArgs e)
    {
        using var dialog = new License();
        dialog.ShowDialog(this);
    }
}
