namespace CsSQLClient;

public partial class SQLHistoryDialog : global::System.Windows.Forms.Form
{
    /// <summary>
    /// Frees designer components, then base.Dispose. The finally block makes it run even if that
    /// throws.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    protected override void Dispose(global::System.Boolean disposing)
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

    private global::System.ComponentModel.IContainer components;
    /// <summary>
    /// Filled from Program.sqlHist on load. A double-click runs the selected entry and closes the
    /// dialog.
    /// </summary>
    internal global::System.Windows.Forms.ListBox SQLHist;
    internal global::System.Windows.Forms.Button DialogClose;
    internal global::System.Windows.Forms.Button Run;
    internal global::System.Windows.Forms.Button Clear;
    internal global::System.Windows.Forms.Button Copy;

    /// <summary>
    /// デザイナー サポートに必要なメソッドです。コード エディターでこのメソッドの
    /// 内容を変更しないでください。
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    private void InitializeComponent()
    {
        SQLHist = new global::System.Windows.Forms.ListBox();
        DialogClose = new global::System.Windows.Forms.Button();
        Run = new global::System.Windows.Forms.Button();
        Clear = new global::System.Windows.Forms.Button();
        Copy = new global::System.Windows.Forms.Button();
        SuspendLayout();
        // 
        // SQLHist
        // 
        SQLHist.FormattingEnabled = true;
        SQLHist.ItemHeight = 15;
        SQLHist.Location = new global::System.Drawing.Point(-1, 2);
        SQLHist.Margin = new global::System.Windows.Forms.Padding(4, 4, 4, 4);
        SQLHist.Name = "SQLHist";
        SQLHist.Size = new global::System.Drawing.Size(513, 289);
        SQLHist.TabIndex = 0;
        SQLHist.MouseDoubleClick += new global::System.Windows.Forms.MouseEventHandler(SQLHist_MouseDoubleClick);
        // 
        // DialogClose
        // 
        DialogClose.Location = new global::System.Drawing.Point(425, 299);
        DialogClose.Margin = new global::System.Windows.Forms.Padding(4, 4, 4, 4);
        DialogClose.Name = "DialogClose";
        DialogClose.Size = new global::System.Drawing.Size(88, 29);
        DialogClose.TabIndex = 1;
        DialogClose.Text = "閉じる(&L)";
        DialogClose.UseVisualStyleBackColor = true;
        DialogClose.Click += new global::System.EventHandler(DialogClose_Click);
        // 
        // Run
        // 
        Run.Location = new global::System.Drawing.Point(14, 300);
        Run.Margin = new global::System.Windows.Forms.Padding(4, 4, 4, 4);
        Run.Name = "Run";
        Run.Size = new global::System.Drawing.Size(88, 29);
        Run.TabIndex = 2;
        Run.Text = "実行(&R)";
        Run.UseVisualStyleBackColor = true;
        Run.Click += new global::System.EventHandler(Run_Click);
        // 
        // Clear
        // 
        Clear.Location = new global::System.Drawing.Point(203, 300);
        Clear.Margin = new global::System.Windows.Forms.Padding(4, 4, 4, 4);
        Clear.Name = "Clear";
        Clear.Size = new global::System.Drawing.Size(98, 29);
        Clear.TabIndex = 3;
        Clear.Text = "履歴削除(&D)";
        Clear.UseVisualStyleBackColor = true;
        Clear.Click += new global::System.EventHandler(Clear_Click);
        // 
        // Copy
        // 
        Copy.Location = new global::System.Drawing.Point(108, 300);
        Copy.Margin = new global::System.Windows.Forms.Padding(4, 4, 4, 4);
        Copy.Name = "Copy";
        Copy.Size = new global::System.Drawing.Size(88, 29);
        Copy.TabIndex = 4;
        Copy.Text = "コピー(&C)";
        Copy.UseVisualStyleBackColor = true;
        Copy.Click += new global::System.EventHandler(Copy_Click);
        // 
        // SQLHistoryDialog
        // 
        AutoScaleDimensions = new global::System.Drawing.SizeF(7, 15);
        AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new global::System.Drawing.Size(516, 342);
        Controls.Add(Copy);
        Controls.Add(Clear);
        Controls.Add(Run);
        Controls.Add(DialogClose);
        Controls.Add(SQLHist);
        Margin = new global::System.Windows.Forms.Padding(4, 4, 4, 4);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = nameof(SQLHistoryDialog);
        StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;
        Text = "ＳＱＬ実行履歴";
        Load += new global::System.EventHandler(frmSQLHist_Load);
        ResumeLayout(false);
    }
}
