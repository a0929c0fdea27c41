namespace CsSQLClient;

public partial class Main : Form
{
    [System.Diagnostics.DebuggerNonUserCode]
    protected override void Dispose(bool disposing)
    {
        try
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
        }
        finally
        {
            base.Dispose(disposing);
        }
    }

    private IContainer components;
    internal MenuStrip MainMenu;
    internal ToolStripMenuItem FileMenu;
    internal ToolStripMenuItem EditMenu;
    internal ToolStripMenuItem UndoMenuItem;
    internal ToolStripMenuItem RedoMenuItem;
    internal ToolStripMenuItem CutMenuItem;
    internal ToolStripMenuItem CopyMenuItem;
    internal ToolStripMenuItem PasteMenuItem;
    internal ToolStripMenuItem SQLMenu;
    internal ToolStripMenuItem SettingMenu;
    internal ToolStripMenuItem HelpMenu;
    internal SplitContainer Split;
    /// <summary>
    /// The SQL editor; Main_Load wraps it as Program.SQL.
    /// </summary>
    internal TextEditorControl SQLEditor;
    internal DataGridView ResultGrid;
    internal StatusStrip Status;
    internal ToolStripStatusLabel StatusLabel;

    [System.Diagnostics.DebuggerStepThrough]
    private void InitializeComponent()
    {
        MainMenu = new MenuStrip();
        FileMenu = new ToolStripMenuItem("ファイル(&F)");
        EditMenu = new ToolStripMenuItem("編集(&E)");
        UndoMenuItem = new ToolStripMenuItem("元に戻す(&U)", null, UndoMenuItem_Click) { ShortcutKeys = Keys.Control | Keys.Z };
        RedoMenuItem = new ToolStripMenuItem("やり直し(&R)", null, RedoMenuItem_Click) { ShortcutKeys = Keys.Control | Keys.Y };
        CutMenuItem = new ToolStripMenuItem("切り取り(&T)", null, CutMenuItem_Click) { ShortcutKeys = Keys.Control | Keys.X };
        CopyMenuItem = new ToolStripMenuItem("コピー(&C)", null, CopyMenuItem_Click) { ShortcutKeys = Keys.Control | Keys.C };
        PasteMenuItem = new ToolStripMenuItem("貼り付け(&P)", null, PasteMenuItem_Click) { ShortcutKeys = Keys.Control | Keys.V };
        SQLMenu = new ToolStripMenuItem("SQL(&S)");
        SettingMenu = new ToolStripMenuItem("設定(&O)");
        HelpMenu = new ToolStripMenuItem("ヘルプ(&H)");
        Split = new SplitContainer();
        SQLEditor = new TextEditorControl();
        ResultGrid = new DataGridView();
        Status = new StatusStrip();
        StatusLabel = new ToolStripStatusLabel();
        MainMenu.SuspendLayout();
        Split.Panel1.SuspendLayout();
        Split.Panel2.SuspendLayout();
        Split.SuspendLayout();
        ((ISupportInitialize)ResultGrid).BeginInit();
        Status.SuspendLayout();
        SuspendLayout();
        // 
        // MainMenu
        // 
        MainMenu.Items.AddRange(new ToolStripItem[] { FileMenu, EditMenu, SQLMenu, SettingMenu, HelpMenu });
        MainMenu.Name = "MainMenu";
        MainMenu.TabIndex = 0;
        FileMenu.DropDownItems.AddRange(new ToolStripItem[] {
            new ToolStripMenuItem("開く(&O)...", null, OpenMenuItem_Click) { ShortcutKeys = Keys.Control | Keys.O },
            new ToolStripMenuItem("保存(&S)...", null, SaveMenuItem_Click) { ShortcutKeys = Keys.Control | Keys.S },
            new ToolStripSeparator(),
            new ToolStripMenuItem("終了(&X)", null, ExitMenuItem_Click) });
        EditMenu.DropDownItems.AddRange(new ToolStripItem[] {
            UndoMenuItem, RedoMenuItem, new ToolStripSeparator(), CutMenuItem, CopyMenuItem, PasteMenuItem,
            new ToolStripMenuItem("削除(&D)", null, DeleteMenuItem_Click),
            new ToolStripMenuItem("すべて選択(&A)", null, SelectAllMenuItem_Click) { ShortcutKeys = Keys.Control | Keys.A },
            new ToolStripSeparator(),
            new ToolStripMenuItem("置換(&H)...", null, ReplaceMenuItem_Click) { ShortcutKeys = Keys.Control | Keys.H },
            new ToolStripMenuItem("次を検索(&N)", null, SearchNextMenuItem_Click) { ShortcutKeys = Keys.F3 } });
        EditMenu.DropDownOpening += EditMenu_DropDownOpening;
        EditMenu.DropDownClosed += EditMenu_DropDownClosed;
        SQLMenu.DropDownItems.AddRange(new ToolStripItem[] {
            new ToolStripMenuItem("実行(&E)", null, ExecuteMenuItem_Click) { ShortcutKeys = Keys.F5 },
            new ToolStripMenuItem("履歴(&H)...", null, HistoryMenuItem_Click) });
        SettingMenu.DropDownItems.Add(new ToolStripMenuItem("色の設定(&C)...", null, ColorMenuItem_Click));
        HelpMenu.DropDownItems.AddRange(new ToolStripItem[] {
            new ToolStripMenuItem("CsSQLClientについて(&A)", null, AboutMenuItem_Click),
            new ToolStripMenuItem("ライセンス登録(&L)...", null, LicenseMenuItem_Click) });
        // 
        // Split
        // 
        Split.Dock = DockStyle.Fill;
        Split.Name = "Split";
        Split.Orientation = Orientation.Horizontal;
        Split.Panel1.Controls.Add(SQLEditor);
        Split.Panel2.Controls.Add(ResultGrid);
        Split.Size = new Size(800, 527);
        Split.SplitterDistance = 300;
        Split.TabIndex = 1;
        // 
        // SQLEditor
        // 
        SQLEditor.Dock = DockStyle.Fill;
        SQLEditor.Name = "SQLEditor";
        SQLEditor.TabIndex = 0;
        // 
        // ResultGrid
        // 
        ResultGrid.AllowUserToAddRows = false;
        ResultGrid.Dock = DockStyle.Fill;
        ResultGrid.Name = "ResultGrid";
        ResultGrid.ReadOnly = true;
        ResultGrid.TabIndex = 0;
        // 
        // Status
        // 
        Status.Items.Add(StatusLabel);
        Status.Name = "Status";
        Status.TabIndex = 2;
        StatusLabel.Name = "StatusLabel";
        // 
        // Main
        // 
        AutoScaleDimensions = new SizeF(7, 15);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(800, 573);
        Controls.Add(Split);
        Controls.Add(Status);
        Controls.Add(MainMenu);
        MainMenuStrip = MainMenu;
        Name = nameof(Main);
        Text = "CsSQLClient";
        Load += Main_Load;
        FormClosed += Main_FormClosed;
        MainMenu.ResumeLayout(false);
        MainMenu.PerformLayout();
        Split.Panel1.ResumeLayout(false);
        Split.Panel2.ResumeLayout(false);
        Split.ResumeLayout(false);
        ((ISupportInitialize)ResultGrid).EndInit();
        Status.ResumeLayout(false);
        Status.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
}
