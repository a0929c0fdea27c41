/*
 * Lets the user pick colors for six token categories of the shared SQL editor, Program.SQL, and
 * applies each choice at once. Load fills the list and takes a snapshot of the editor's TextColor.
 * Selecting an entry shows its color in picColor, and Set Color writes a new color back to the
 * editor. Cancel restores the snapshot, while OK keeps the live changes. In dark mode the editor's
 * Default highlighting is rebuilt after every change.
 */
using CsSQLClient.Properties;
using ICSharpCode.TextEditor.Document;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace CsSQLClient;

[DesignerGenerated]
internal class ColorDialog : Form
{
	/// <summary>
	/// Snapshot of Program.SQL.TextColor taken in FrmColorLoad; CancelButtonClick writes it back to
	/// undo changes made while the dialog was open.
	/// </summary>
	private TextEditorControlWrap.TXTCOLOR SQLColorBak;

	private IContainer components;

	public ToolTip ToolTip1;

	public Button SetColorButton;

	public Button CancelButton;

	public Button OKButton;

	public PictureBox picColor;

	public ListBox TokenList;

    [DebuggerNonUserCode]
	public ColorDialog()
	{
		InitializeComponent();
	}

	[DebuggerNonUserCode]
	protected override void Dispose(bool Disposing)
	{
		if (Disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(Disposing);
	}

	[DebuggerStepThrough]
	private void InitializeComponent()
	{
		components = new Container();
		ToolTip1 = new ToolTip(components);
		SetColorButton = new Button();
		SetColorButton.Click += SetColorButtonClick;
		CancelButton = new Button();
		CancelButton.Click += CancelButtonClick;
		OKButton = new Button();
		OKButton.Click += OKButtonClick;
		picColor = new PictureBox();
		TokenList = new ListBox();
		TokenList.SelectedIndexChanged += TokenListSelectedIndexChanged;
		SuspendLayout();
		SetColorButton.BackColor = SystemColors.Control;
		SetColorButton.Cursor = Cursors.Default;
		SetColorButton.ForeColor = SystemColors.ControlText;
		SetColorButton.Location = new Point(90, 115);
		SetColorButton.Margin = new Padding(2);
		SetColorButton.Name = "SetColorButton";
		SetColorButton.RightToLeft = RightToLeft.No;
		SetColorButton.Size = new Size(80, 22);
		SetColorButton.TabIndex = 2;
		SetColorButton.Tag = "OK";
		SetColorButton.Text = "カラー設定(&S)";
		SetColorButton.UseVisualStyleBackColor = false;
		CancelButton.BackColor = SystemColors.Control;
		CancelButton.Cursor = Cursors.Default;
		CancelButton.DialogResult = DialogResult.Cancel;
		CancelButton.ForeColor = SystemColors.ControlText;
		CancelButton.Location = new Point(90, 141);
		CancelButton.Margin = new Padding(2);
		CancelButton.Name = "CancelButton";
		CancelButton.RightToLeft = RightToLeft.No;
		CancelButton.Size = new Size(80, 24);
		CancelButton.TabIndex = 4;
		CancelButton.Text = "キャンセル";
		CancelButton.UseVisualStyleBackColor = false;
		OKButton.BackColor = SystemColors.Control;
		OKButton.Cursor = Cursors.Default;
		OKButton.DialogResult = DialogResult.OK;
		OKButton.ForeColor = SystemColors.ControlText;
		OKButton.Location = new Point(6, 141);
		OKButton.Margin = new Padding(2);
		OKButton.Name = "OKButton";
		OKButton.RightToLeft = RightToLeft.No;
		OKButton.Size = new Size(80, 24);
		OKButton.TabIndex = 3;
		OKButton.Tag = "OK";
		OKButton.Text = "OK";
		OKButton.UseVisualStyleBackColor = false;
		picColor.BackColor = SystemColors.Control;
		picColor.BorderStyle = BorderStyle.Fixed3D;
		picColor.Cursor = Cursors.Default;
		picColor.ForeColor = SystemColors.ControlText;
		picColor.Location = new Point(90, 6);
		picColor.Margin = new Padding(2);
		picColor.Name = "picColor";
		picColor.RightToLeft = RightToLeft.No;
		picColor.Size = new Size(80, 110);
		picColor.TabIndex = 1;
		picColor.TabStop = false;
		TokenList.BackColor = SystemColors.Window;
		TokenList.Cursor = Cursors.Default;
		TokenList.ForeColor = SystemColors.WindowText;
		TokenList.ItemHeight = 12;
		TokenList.Location = new Point(6, 6);
		TokenList.Margin = new Padding(2);
		TokenList.Name = "TokenList";
		TokenList.RightToLeft = RightToLeft.No;
		TokenList.Size = new Size(80, 112);
		TokenList.TabIndex = 0;
		AcceptButton = OKButton;
		AutoScaleDimensions = new SizeF(6f, 12f);
		AutoScaleMode = AutoScaleMode.Font;
		BackColor = SystemColors.Control;
		base.CancelButton = CancelButton;
		ClientSize = new Size(175, 176);
		Controls.Add(SetColorButton);
		Controls.Add(CancelButton);
		Controls.Add(OKButton);
		Controls.Add(picColor);
		Controls.Add(TokenList);
		Cursor = Cursors.Default;
		FormBorderStyle = FormBorderStyle.FixedSingle;
		Location = new Point(3, 22);
		Margin = new Padding(2);
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "frmColor";
		RightToLeft = RightToLeft.No;
		StartPosition = FormStartPosition.CenterParent;
		Text = "編集領域カラー設定";
		Load += FrmColorLoad;
		FormClosing += FrmColorFormClosing;
		ResumeLayout(false);
	}

	/// <summary>
	/// In dark mode, the Default highlight color is rebuilt from the restored basic color on the
	/// Settings.BackColor background, which is parsed by ColorTranslator.FromHtml, and the editor
	/// is repainted. SetColorButtonClick takes the same step after each change.
	/// </summary>
	private void CancelButtonClick(object eventSender, EventArgs eventArgs)
	{
		Program.SQL.TextColor = SQLColorBak;
		if (Settings.Default.darkMode)
		{
			HighlightColor highlightColor = new HighlightColor(SQLColorBak.basicColor, ColorTranslator.FromHtml(Settings.Default.BackColor), bold: false, italic: false);
            ((DefaultHighlightingStrategy)Program.SQL.Document.HighlightingStrategy).SetColorFor("Default", highlightColor);
			Program.SQL.Refresh();
		}
		Close();
	}

	/// <summary>
	/// SetColorButtonClick has already applied the colors to Program.SQL, so OK only closes, first
	/// showing a restart message in dark mode.
	/// </summary>
	private void OKButtonClick(object eventSender, EventArgs eventArgs)
	{
		if (Settings.Default.darkMode)
		{
			MessageBox.Show("ダークモードの場合は基本色がおかしくなりますので、再起動してください。");
		}
		Close();
	}

	private void SetColorButtonClick(object eventSender, EventArgs eventArgs)
	{
		System.Windows.Forms.ColorDialog colorDialog = new();
		TextEditorControlWrap.TXTCOLOR textColor = Program.SQL.TextColor;
		int selectedIndex = TokenList.SelectedIndex;
		// The list index picks the TXTCOLOR field in the order FrmColorLoad adds the items: 0
		// basic, 1 reserved word, 2 comment, 3 symbol, 4 literal, 5 number. With nothing selected
		// (index -1), no case matches and the picker opens on its own default color.
		switch (selectedIndex)
		{
			case 0:
				colorDialog.Color = textColor.basicColor;
				break;
			case 1:
				colorDialog.Color = textColor.reserveColor;
				break;
			case 2:
				colorDialog.Color = textColor.commentColor;
				break;
			case 3:
				colorDialog.Color = textColor.symbolColor;
				break;
			case 4:
				colorDialog.Color = textColor.literalColor;
				break;
			case 5:
				colorDialog.Color = textColor.numberColor;
				break;
		}
		// Cancelling the picker leaves the editor colors untouched.
		if (colorDialog.ShowDialog() != DialogResult.OK)
		{
			return;
		}
		// The current TextColor is read again, changed in one field and assigned back through the
		// TextColor property; with index -1 it is reassigned unchanged.
		TextEditorControlWrap.TXTCOLOR newColor = Program.SQL.TextColor;
		switch (selectedIndex)
		{
			case 0:
				newColor.basicColor = colorDialog.Color;
				break;
			case 1:
				newColor.reserveColor = colorDialog.Color;
				break;
			case 2:
				newColor.commentColor = colorDialog.Color;
				break;
			case 3:
				newColor.symbolColor = colorDialog.Color;
				break;
			case 4:
				newColor.literalColor = colorDialog.Color;
				break;
			case 5:
				newColor.numberColor = colorDialog.Color;
				break;
		}
		Program.SQL.TextColor = newColor;
		// Same dark-mode rebuild as in CancelButtonClick, using the updated basic color.
		if (Settings.Default.darkMode)
		{
			HighlightColor highlightColor = new(Program.SQL.TextColor.basicColor, ColorTranslator.FromHtml(Settings.Default.BackColor), bold: false, italic: false);
            ((DefaultHighlightingStrategy)Program.SQL.Document.HighlightingStrategy).SetColorFor("Default", highlightColor);
			Program.SQL.Refresh();
		}
		// The preview is updated only when an entry is selected, so it goes on showing the
		// selected token's color.
		if (selectedIndex >= 0)
		{
			picColor.BackColor = colorDialog.Color;
		}
	}

	private void FrmColorLoad(object eventSender, EventArgs eventArgs)
	{
		TokenList.Items.Add("基本色");
		TokenList.Items.Add("予約語");
		TokenList.Items.Add("コメント");
		TokenList.Items.Add("記号");
		TokenList.Items.Add("リテラル");
		TokenList.Items.Add("数字");
		// The snapshot is taken on load, before any change, so Cancel can return to it.
		SQLColorBak = Program.SQL.TextColor;
	}

	private void FrmColorFormClosing(object eventSender, FormClosingEventArgs eventArgs)
	{
		// The user is asked to confirm only when the close reason is None, and answering Cancel
		// keeps the dialog open; other close reasons pass without a question.
		if (eventArgs.CloseReason == CloseReason.None && Interaction.MsgBox("設定を保存して終了しますか？", MsgBoxStyle.OkCancel | MsgBoxStyle.Critical | MsgBoxStyle.Question) == MsgBoxResult.Cancel)
		{
			eventArgs.Cancel = true;
		}
	}

	private void TokenListSelectedIndexChanged(object eventSender, EventArgs eventArgs)
	{
		int i;
		// Finds the first selected item. If none is selected, i ends at Items.Count (6 after
		// load), no case below matches, and picColor keeps its previous color.
		for (i = 0; i < TokenList.Items.Count && !TokenList.GetSelected(i); i++)
		{
		}
		TextEditorControlWrap.TXTCOLOR textColor = Program.SQL.TextColor;
		switch (i)
		{
		case 0:
			picColor.BackColor = textColor.basicColor;
			break;
		case 1:
			picColor.BackColor = textColor.reserveColor;
			break;
		case 2:
			picColor.BackColor = textColor.commentColor;
			break;
		case 3:
			picColor.BackColor = textColor.symbolColor;
			break;
		case 4:
			picColor.BackColor = textColor.literalColor;
			break;
		case 5:
			picColor.BackColor = textColor.numberColor;
			break;
		}
	}
}
