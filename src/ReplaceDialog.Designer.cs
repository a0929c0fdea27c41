namespace CsSQLClient;

public partial class ReplaceDialog : global::System.Windows.Forms.Form
{
    /// <summary>
    /// Frees designer components first, then base.Dispose. The finally block makes it run even if
    /// freeing a component throws.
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
    internal global::System.Windows.Forms.Label Label1;
    internal global::System.Windows.Forms.TextBox SearchText;
    internal global::System.Windows.Forms.Button SearchNext;
    internal global::System.Windows.Forms.Label ReplaceString;
    internal global::System.Windows.Forms.TextBox ReplaceText;
    internal global::System.Windows.Forms.Button ReplaceNext;
    internal global::System.Windows.Forms.Button ReplaceAll;
    internal global::System.Windows.Forms.Button Cancel;
    internal global::System.Windows.Forms.CheckBox Whole;
    internal global::System.Windows.Forms.CheckBox Match;

    /// <summary>
    /// Whole and Match have no handlers. Their state is read only at the moment a search runs.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    private void InitializeComponent()
    {
        Label1 = new global::System.Windows.Forms.Label();
        SearchText = new global::System.Windows.Forms.TextBox();
        SearchNext = new global::System.Windows.Forms.Button();
        ReplaceString = new global::System.Windows.Forms.Label();
        ReplaceText = new global::System.Windows.Forms.TextBox();
        ReplaceNext = new global::System.Windows.Forms.Button();
        ReplaceAll = new global::System.Windows.Forms.Button();
        Cancel = new global::System.Windows.Forms.Button();
        Whole = new global::System.Windows.Forms.CheckBox();
        Match = new global::System.Windows.Forms.CheckBox();
        SuspendLayout();
        // 
        // Label1
        // 
        Label1.AutoSize = true;
        Label1.Location = new global::System.Drawing.Point(5, 9);
        Label1.Margin = new global::System.Windows.Forms.Padding(2, 0, 2, 0);
        Label1.Name = "Label1";
        Label1.Size = new global::System.Drawing.Size(115, 15);
        Label1.TabIndex = 0;
        Label1.Text = "検索する文字列：(&N)";
        // 
        // SearchText
        // 
        SearchText.Location = new global::System.Drawing.Point(138, 6);
        SearchText.Margin = new global::System.Windows.Forms.Padding(2);
        SearchText.Name = "SearchText";
        SearchText.Size = new global::System.Drawing.Size(198, 23);
        SearchText.TabIndex = 1;
        SearchText.TextChanged += new global::System.EventHandler(SearchText_TextChanged);
        SearchText.KeyPress += new global::System.Windows.Forms.KeyPressEventHandler(SearchText_KeyPress);
        // 
        // SearchNext
        // 
        SearchNext.Location = new global::System.Drawing.Point(352, 5);
        SearchNext.Margin = new global::System.Windows.Forms.Padding(2);
        SearchNext.Name = "SearchNext";
        SearchNext.Size = new global::System.Drawing.Size(111, 25);
        SearchNext.TabIndex = 5;
        SearchNext.Text = "次を検索(&F)";
        SearchNext.UseVisualStyleBackColor = true;
        SearchNext.Click += new global::System.EventHandler(SearchNext_Click);
        // 
        // ReplaceString
        // 
        ReplaceString.AutoSize = true;
        ReplaceString.Location = new global::System.Drawing.Point(5, 38);
        ReplaceString.Margin = new global::System.Windows.Forms.Padding(2, 0, 2, 0);
        ReplaceString.Name = "ReplaceString";
        ReplaceString.Size = new global::System.Drawing.Size(113, 15);
        ReplaceString.TabIndex = 3;
        ReplaceString.Text = "置換する文字列：(&P)";
        // 
        // ReplaceText
        // 
        ReplaceText.Location = new global::System.Drawing.Point(138, 34);
        ReplaceText.Margin = new global::System.Windows.Forms.Padding(2);
        ReplaceText.Name = "ReplaceText";
        ReplaceText.Size = new global::System.Drawing.Size(198, 23);
        ReplaceText.TabIndex = 2;
        ReplaceText.KeyPress += new global::System.Windows.Forms.KeyPressEventHandler(ReplaceText_KeyPress);
        // 
        // ReplaceNext
        // 
        ReplaceNext.Location = new global::System.Drawing.Point(352, 34);
        ReplaceNext.Margin = new global::System.Windows.Forms.Padding(2);
        ReplaceNext.Name = "ReplaceNext";
        ReplaceNext.Size = new global::System.Drawing.Size(111, 25);
        ReplaceNext.TabIndex = 6;
        ReplaceNext.Text = "置換して次に(&R)";
        ReplaceNext.UseVisualStyleBackColor = true;
        ReplaceNext.Click += new global::System.EventHandler(replaceNext_Click);
        // 
        // ReplaceAll
        // 
        ReplaceAll.Location = new global::System.Drawing.Point(352, 62);
        ReplaceAll.Margin = new global::System.Windows.Forms.Padding(2);
        ReplaceAll.Name = "ReplaceAll";
        ReplaceAll.Size = new global::System.Drawing.Size(111, 25);
        ReplaceAll.TabIndex = 7;
        ReplaceAll.Text = "すべて置換(&A)";
        ReplaceAll.UseVisualStyleBackColor = true;
        ReplaceAll.Click += new global::System.EventHandler(ReplaceAll_Click);
        // 
        // Cancel
        // 
        Cancel.Location = new global::System.Drawing.Point(352, 91);
        Cancel.Margin = new global::System.Windows.Forms.Padding(2);
        Cancel.Name = "Cancel";
        Cancel.Size = new global::System.Drawing.Size(111, 25);
        Cancel.TabIndex = 8;
        Cancel.Text = "キャンセル";
        Cancel.UseVisualStyleBackColor = true;
        Cancel.Click += new global::System.EventHandler(Cancel_Click);
        // 
        // Whole
        // 
        Whole.AutoSize = true;
        Whole.Location = new global::System.Drawing.Point(9, 66);
        Whole.Margin = new global::System.Windows.Forms.Padding(2);
        Whole.Name = "Whole";
        Whole.Size = new global::System.Drawing.Size(125, 19);
        Whole.TabIndex = 3;
        Whole.Text = "単語単位で探す(&W)";
        Whole.UseVisualStyleBackColor = true;
        // 
        // Match
        // 
        Match.AutoSize = true;
        Match.Location = new global::System.Drawing.Point(9, 95);
        Match.Margin = new global::System.Windows.Forms.Padding(2);
        Match.Name = "Match";
        Match.Size = new global::System.Drawing.Size(174, 19);
        Match.TabIndex = 4;
        Match.Text = "大文字と小文字を区別する(&C)";
        Match.UseVisualStyleBackColor = true;
        // 
        // ReplaceDialog
        // 
        AutoScaleDimensions = new global::System.Drawing.SizeF(7, 15);
        AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new global::System.Drawing.Size(469, 121);
        Controls.Add(Match);
        Controls.Add(Whole);
        Controls.Add(Cancel);
        Controls.Add(ReplaceAll);
        Controls.Add(ReplaceNext);
        Controls.Add(ReplaceText);
        Controls.Add(ReplaceString);
        Controls.Add(SearchNext);
        Controls.Add(SearchText);
        Controls.Add(Label1);
        Margin = new global::System.Windows.Forms.Padding(2);
        Name = nameof(ReplaceDialog);
        Text = "置換";
        Load += new global::System.EventHandler(frmReplace_Load);
        ResumeLayout(false);
        PerformLayout();
    }
}
