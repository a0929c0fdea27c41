/*
 * Gathers a login name, password and connection string, opens the shared database connection with
 * them and copies them into the user settings, or else ends the application. Load fills the three
 * boxes from the saved settings. OK checks that a password was typed before opening, and a failure
 * to open shows the exception and exits. The public properties wrap the control fields so that
 * assigning a control moves its Enter or Click handler onto the new one; the constructor reassigns
 * each control through them once InitializeComponent has built and wired it.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace CsSQLClient;

[DesignerGenerated]
public class LoginDialog : Form
{
    [DebuggerNonUserCode]
    public LoginDialog()
    {
        InitializeComponent();
        // Each setter removes the handler that InitializeComponent added and then adds it again,
        // so every control ends with one subscription, not two.
        HostName = _HostName;
        Cancel = _Cancel;
        OK = _OK;
        Password = _Password;
        UserName = _UserName;
        _lblLabels_2 = __lblLabels_2;
        _lblLabels_1 = __lblLabels_1;
        _lblLabels_0 = __lblLabels_0;
        // InitializeComponent names the controls after their fields; these lines give them the
        // property names instead, so "_HostName" becomes "HostName" and "__lblLabels_2" becomes
        // "_lblLabels_2".
        _HostName.Name = "HostName";
        _Cancel.Name = "Cancel";
        _OK.Name = "OK";
        _Password.Name = "Password";
        _UserName.Name = "UserName";
        __lblLabels_2.Name = "_lblLabels_2";
        __lblLabels_1.Name = "_lblLabels_1";
        __lblLabels_0.Name = "_lblLabels_0";
    }

    [DebuggerNonUserCode]
    protected override void Dispose(bool Disposing)
    {
        // components holds only ToolTip1; the controls themselves are disposed by base.Dispose
        // through the form's Controls collection.
        if (Disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(Disposing);
    }

    private void frmLogin_Load(object eventSender, EventArgs eventArgs)
    {
        // Replaces the Disable mode set in InitializeComponent with Off for the connection string
        // box.
        HostName.ImeMode = ImeMode.Off;
        try
        {
            UserName.Text = Properties.Settings.Default.UserName;
            Password.Text = Properties.Settings.Default.Password;
            HostName.Text = Properties.Settings.Default.HostName;
        }
        catch (Exception ex)
        {
            // A failure reading the saved values is shown, and the dialog stays open with whatever
            // boxes were already filled.
            MessageBox.Show("frmLogin_Load : " + ex.Message);
        }
    }

    private void Cancel_Click(object eventSender, EventArgs eventArgs)
    {
        // Also reached by Esc, since _Cancel is the form's CancelButton; the whole application
        // ends, not just the dialog.
        Application.Exit();
    }

    private void OK_Click(object eventSender, EventArgs eventArgs)
    {
        try
        {
            // Only emptiness is checked here; whether the password is right is left to the server
            // when the connection opens.
            if (!string.IsNullOrEmpty(Password.Text))
            {
                try
                {
                    // HostName.Text is the whole connection string, and the user name and password
                    // are set into it. The settings change only after the open succeeds, and they
                    // are written to disk when the main window closes.
                    OpenDatabase(UserName.Text, Password.Text, HostName.Text);
                    Properties.Settings.Default.UserName = UserName.Text;
                    Properties.Settings.Default.Password = Password.Text;
                    Properties.Settings.Default.HostName = HostName.Text;
                    // Setting DialogResult ends the ShowDialog call in Main_Load; Hide keeps the
                    // form alive until that using block disposes it.
                    DialogResult = DialogResult.OK;
                    Hide();
                }
                catch (Exception ex)
                {
                    // The message carries the full exception text, stack trace included, and the
                    // application then ends with no retry.
                    Interaction.MsgBox("データベースのオープンで失敗しました。" + ex.ToString(), MsgBoxStyle.Critical, "ログイン");
                    DialogResult = DialogResult.Abort;
                    Application.Exit();
                }
            }
            else
            {
                Interaction.MsgBox("パスワードが正しくありません。もう一度入力してください !", MsgBoxStyle.Critical, "ログイン");
                Password.Focus();
                Password.SelectionStart = 0;
                // The password is empty here, so Strings.Len gives 0 and this only puts the caret
                // at the start of the box.
                Password.SelectionLength = Strings.Len(Password.Text);
            }
        }
        catch (Exception)
        {
            // Reached by anything thrown outside the inner try, such as by the message box itself,
            // and it also ends the application.
            Interaction.MsgBox("ログイン情報が正しくありません。もう一度入力してください !", MsgBoxStyle.Critical, "ログイン");
            Application.Exit();
        }
    }

    private void HostName_Enter(object eventSender, EventArgs eventArgs)
    {
        // Selects the whole text whenever the box gains focus, so typing replaces it; the other
        // two Enter handlers do the same for their boxes.
        HostName.SelectionStart = 0;
        HostName.SelectionLength = HostName.Text.Length;
    }

    private void Password_Enter(object eventSender, EventArgs eventArgs)
    {
        Password.SelectionStart = 0;
        Password.SelectionLength = Password.Text.Length;
    }

    private void UserName_Enter(object eventSender, EventArgs eventArgs)
    {
        UserName.SelectionStart = 0;
        UserName.SelectionLength = UserName.Text.Length;
    }

    /// <summary>
    /// The tab order runs UserName, Password, HostName, OK, Cancel, and AcceptButton makes the
    /// Enter key run OK_Click.
    /// </summary>
    [DebuggerStepThrough]
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        ToolTip1 = new System.Windows.Forms.ToolTip(components);
        _HostName = new System.Windows.Forms.TextBox();
        _Cancel = new System.Windows.Forms.Button();
        _OK = new System.Windows.Forms.Button();
        _Password = new System.Windows.Forms.TextBox();
        _UserName = new System.Windows.Forms.TextBox();
        __lblLabels_2 = new System.Windows.Forms.Label();
        __lblLabels_1 = new System.Windows.Forms.Label();
        __lblLabels_0 = new System.Windows.Forms.Label();
        SuspendLayout();
        _HostName.AcceptsReturn = true;
        _HostName.BackColor = System.Drawing.SystemColors.Window;
        _HostName.Cursor = System.Windows.Forms.Cursors.IBeam;
        _HostName.ForeColor = System.Drawing.SystemColors.WindowText;
        _HostName.ImeMode = System.Windows.Forms.ImeMode.Disable;
        _HostName.Location = new System.Drawing.Point(135, 70);
        _HostName.Margin = new System.Windows.Forms.Padding(4);
        _HostName.MaxLength = 0;
        _HostName.Name = "_HostName";
        _HostName.RightToLeft = System.Windows.Forms.RightToLeft.No;
        _HostName.Size = new System.Drawing.Size(180, 23);
        _HostName.TabIndex = 3;
        _HostName.Enter += HostName_Enter;
        _Cancel.BackColor = System.Drawing.SystemColors.Control;
        _Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        _Cancel.ForeColor = System.Drawing.SystemColors.ControlText;
        _Cancel.Location = new System.Drawing.Point(231, 101);
        _Cancel.Margin = new System.Windows.Forms.Padding(4);
        _Cancel.Name = "_Cancel";
        _Cancel.RightToLeft = System.Windows.Forms.RightToLeft.No;
        _Cancel.Size = new System.Drawing.Size(88, 30);
        _Cancel.TabIndex = 5;
        _Cancel.Tag = "ｷｬﾝｾﾙ";
        _Cancel.Text = "キャンセル";
        _Cancel.UseVisualStyleBackColor = false;
        _Cancel.Click += Cancel_Click;
        _OK.BackColor = System.Drawing.SystemColors.Control;
        _OK.ForeColor = System.Drawing.SystemColors.ControlText;
        _OK.Location = new System.Drawing.Point(135, 101);
        _OK.Margin = new System.Windows.Forms.Padding(4);
        _OK.Name = "_OK";
        _OK.RightToLeft = System.Windows.Forms.RightToLeft.No;
        _OK.Size = new System.Drawing.Size(88, 30);
        _OK.TabIndex = 4;
        _OK.Tag = "OK";
        _OK.Text = "OK";
        _OK.UseVisualStyleBackColor = false;
        _OK.Click += OK_Click;
        _Password.AcceptsReturn = true;
        _Password.BackColor = System.Drawing.SystemColors.Window;
        _Password.Cursor = System.Windows.Forms.Cursors.IBeam;
        _Password.ForeColor = System.Drawing.SystemColors.WindowText;
        _Password.ImeMode = System.Windows.Forms.ImeMode.Disable;
        _Password.Location = new System.Drawing.Point(135, 40);
        _Password.Margin = new System.Windows.Forms.Padding(4);
        _Password.MaxLength = 0;
        _Password.Name = "_Password";
        _Password.PasswordChar = '*';
        _Password.RightToLeft = System.Windows.Forms.RightToLeft.No;
        _Password.Size = new System.Drawing.Size(180, 23);
        _Password.TabIndex = 2;
        _Password.Enter += Password_Enter;
        _UserName.AcceptsReturn = true;
        _UserName.BackColor = System.Drawing.SystemColors.Window;
        _UserName.Cursor = System.Windows.Forms.Cursors.IBeam;
        _UserName.ForeColor = System.Drawing.SystemColors.WindowText;
        _UserName.Location = new System.Drawing.Point(135, 10);
        _UserName.Margin = new System.Windows.Forms.Padding(4);
        _UserName.MaxLength = 0;
        _UserName.Name = "_UserName";
        _UserName.RightToLeft = System.Windows.Forms.RightToLeft.No;
        _UserName.Size = new System.Drawing.Size(180, 23);
        _UserName.TabIndex = 0;
        _UserName.Enter += UserName_Enter;
        __lblLabels_2.BackColor = System.Drawing.SystemColors.Control;
        __lblLabels_2.ForeColor = System.Drawing.SystemColors.ControlText;
        __lblLabels_2.Location = new System.Drawing.Point(9, 74);
        __lblLabels_2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        __lblLabels_2.Name = "__lblLabels_2";
        __lblLabels_2.RightToLeft = System.Windows.Forms.RightToLeft.No;
        __lblLabels_2.Size = new System.Drawing.Size(103, 31);
        __lblLabels_2.TabIndex = 7;
        __lblLabels_2.Tag = "接続文字列(&H):";
        __lblLabels_2.Text = "接続文字列(&H):";
        __lblLabels_1.BackColor = System.Drawing.SystemColors.Control;
        __lblLabels_1.ForeColor = System.Drawing.SystemColors.ControlText;
        __lblLabels_1.Location = new System.Drawing.Point(7, 44);
        __lblLabels_1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        __lblLabels_1.Name = "__lblLabels_1";
        __lblLabels_1.RightToLeft = System.Windows.Forms.RightToLeft.No;
        __lblLabels_1.Size = new System.Drawing.Size(103, 31);
        __lblLabels_1.TabIndex = 1;
        __lblLabels_1.Tag = "パスワード(&P):";
        __lblLabels_1.Text = "パスワード(&P):";
        __lblLabels_0.BackColor = System.Drawing.SystemColors.Control;
        __lblLabels_0.ForeColor = System.Drawing.SystemColors.ControlText;
        __lblLabels_0.Location = new System.Drawing.Point(7, 14);
        __lblLabels_0.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        __lblLabels_0.Name = "__lblLabels_0";
        __lblLabels_0.RightToLeft = System.Windows.Forms.RightToLeft.No;
        __lblLabels_0.Size = new System.Drawing.Size(103, 31);
        __lblLabels_0.TabIndex = 6;
        __lblLabels_0.Tag = "ユーザ名(&U):";
        __lblLabels_0.Text = "ユーザ名(&U):";
        AcceptButton = _OK;
        AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.SystemColors.Control;
        CancelButton = _Cancel;
        ClientSize = new System.Drawing.Size(332, 143);
        Controls.Add(_HostName);
        Controls.Add(_Cancel);
        Controls.Add(_OK);
        Controls.Add(_Password);
        Controls.Add(_UserName);
        Controls.Add(__lblLabels_2);
        Controls.Add(__lblLabels_1);
        Controls.Add(__lblLabels_0);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        Location = new System.Drawing.Point(3, 22);
        Margin = new System.Windows.Forms.Padding(4);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "LoginDialog";
        RightToLeft = System.Windows.Forms.RightToLeft.No;
        ShowInTaskbar = false;
        StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        Tag = "ログイン";
        Text = "ログイン";
        Load += frmLogin_Load;
        ResumeLayout(false);
        PerformLayout();
    }

    private System.ComponentModel.IContainer components;

    public ToolTip ToolTip1;

    private TextBox _HostName;

    private Button _Cancel;

    private Button _OK;

    private TextBox _Password;

    private TextBox _UserName;

    private Label __lblLabels_2;

    private Label __lblLabels_1;

    private Label __lblLabels_0;

    /// <summary>
    /// Synchronized takes a lock on the form instance for each get and set.
    /// </summary>
    public virtual TextBox HostName
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        get
        {
            return _HostName;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            if (_HostName != null)
            {
                _HostName.Enter -= HostName_Enter;
            }
            _HostName = value;
            if (_HostName != null)
            {
                _HostName.Enter += HostName_Enter;
            }
        }
    }

    public virtual Button Cancel
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        get
        {
            return _Cancel;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            if (_Cancel != null)
            {
                _Cancel.Click -= Cancel_Click;
            }
            _Cancel = value;
            if (_Cancel != null)
            {
                _Cancel.Click += Cancel_Click;
            }
        }
    }

    public virtual Button OK
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        get
        {
            return _OK;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            if (_OK != null)
            {
                _OK.Click -= OK_Click;
            }
            _OK = value;
            if (_OK != null)
            {
                _OK.Click += OK_Click;
            }
        }
    }

    public virtual TextBox Password
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        get
        {
            return _Password;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            if (_Password != null)
            {
                _Password.Enter -= Password_Enter;
            }
            _Password = value;
            if (_Password != null)
            {
                _Password.Enter += Password_Enter;
            }
        }
    }

    public virtual TextBox UserName
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        get
        {
            return _UserName;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            if (_UserName != null)
            {
                _UserName.Enter -= UserName_Enter;
            }
            _UserName = value;
            if (_UserName != null)
            {
                _UserName.Enter += UserName_Enter;
            }
        }
    }

    /// <summary>
    /// The labels have no handlers, so these setters only swap the field.
    /// </summary>
    public virtual Label _lblLabels_2
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        get
        {
            return __lblLabels_2;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            __lblLabels_2 = value;
        }
    }

    public virtual Label _lblLabels_1
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        get
        {
            return __lblLabels_1;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            __lblLabels_1 = value;
        }
    }

    public virtual Label _lblLabels_0
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        get
        {
            return __lblLabels_0;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            __lblLabels_0 = value;
        }
    }
}
