using Microsoft.VisualBasic.CompilerServices;

namespace CsSQLClient;

[DesignerGenerated]
public partial class ReplaceDialog : Form
{
    /// <summary>
    /// Rebuilt from the two check boxes at the start of every search and passed to Find as an int.
    /// </summary>
    private RichTextBoxFinds flag;
    /// <summary>
    /// Start of the last match, or 0 before any. After Replace All has replaced something it is
    /// left at -1, so the next Find Next starts at 0.
    /// </summary>
    public int searchp = 0;
    private int startPos;

    /// <summary>
    /// Every search and replace acts on this editor.
    /// </summary>
    private TextEditorControlWrap _Editor;

    public int fp = 0;
    private int oldSelectionStart;
    private int oldSelectionLength;
    private int oldSearchp;

    public ReplaceDialog(TextEditorControlWrap editor)
    {
        // この呼び出しはデザイナーで必要です。
        InitializeComponent();
        _Editor = editor;
    }

    /// <summary>
    /// If the editor has no selection, Text stays empty and TextChanged does not fire. So the
    /// buttons have to be disabled here.
    /// </summary>
    private void frmReplace_Load(object sender, EventArgs e)
    {
        // 選択文字列がなくなってもハイライトをキープする
        SearchText.HideSelection = false;
        ReplaceText.HideSelection = false;
        SearchText.Text = _Editor.SelectedText;
        // Clears the last match so the first search starts from the editor's selection.
        searchp = 0;
        // ---- 2019.6.22 Search文字列が空ならButtonをすべてdisable
        if (string.IsNullOrEmpty(SearchText.Text))
        {
            SearchNext.Enabled = false;
            ReplaceNext.Enabled = false;
            ReplaceAll.Enabled = false;
        }
    }

    private void Cancel_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void ReplaceAll_Click(object sender, EventArgs e)
    {
        /// オプション連携
        flag = RichTextBoxFinds.None;
        if (Whole.CheckState == CheckState.Checked)
            flag = RichTextBoxFinds.WholeWord;
        if (Match.CheckState == CheckState.Checked)
            flag |= RichTextBoxFinds.MatchCase;

        /// 置き換え対象の文字列(ReplaceThis)
        string _ReplaceWord = SearchText.Text;

        /// 選択文字色を消しても、検索文字・置換文字を可視化
        _Editor.HideSelection = false;

        /// 置換対象件数
        int _Counter = 0;
        while (true)
        {
            // Replacing starts from searchp, not from the top, but from the top after a Replace All
            // has left it at -1. The selection and searchp are saved so a failed first search can
            // put them back.
            startPos = Math.Max(searchp, 0);
            int selStart = _Editor.SelectionStart;
            int selLength = _Editor.SelectionLength;
            int searchpSave = searchp;
            // The limit passed to Find is twice the text length, e.g. 1000 for 500 characters, taken
            // on each pass, as a replacement may lengthen the text.
            int _searchEnd = Len(_Editor.Text) * 2;
            searchp = _Editor.Find(_ReplaceWord, startPos, _searchEnd, (int)flag);
            if (searchp == -1)
            {
                // When nothing was replaced, the selection and searchp are restored. Otherwise
                // only the count is reported.
                if (_Counter == 0)
                {
                    Interaction.MsgBox("\"" + _ReplaceWord + "\"が見つかりません。");
                    _Editor.SelectionStart = selStart;
                    _Editor.SelectionLength = selLength;
                    searchp = searchpSave;
                }
                else
                {
                    Interaction.MsgBox(_Counter + "件、置換しました。");
                }

                _Counter = 0;
                return;
            }

            _Counter++;
            // Selecting the match and then assigning SelectedText swaps it for the replacement.
            // The next pass searches from the end of the replacement, so it never finds it again.
            _Editor.SelectionStart = searchp;
            _Editor.SelectionLength = Len(_ReplaceWord);
            _Editor.SelectedText = ReplaceText.Text;
            searchp += Len(ReplaceText.Text);
        }
    }

    /// <summary>
    /// Replaces only the match that FncSearchNext has just selected. If nothing is found, the text
    /// is left as it is.
    /// </summary>
    private void replaceNext_Click(object sender, EventArgs e)
    {
        // A match that Find Next has left selected is searched from its own start, so it is
        // replaced, not skipped.
        if (_Editor.SelectionLength > 0 && _Editor.SelectionStart == searchp)
            searchp = 0;
        if (!FncSearchNext())
        {
            return;
        }

        _Editor.SelectedText = ReplaceText.Text;
    }

    /// <summary>
    /// Returns true with the match selected. Otherwise it shows a message, restores the selection
    /// and searchp, and returns false.
    /// </summary>
    private bool FncSearchNext()
    {
        /// オプション連携
        flag = RichTextBoxFinds.None;
        if (Whole.CheckState == CheckState.Checked)
            flag = RichTextBoxFinds.WholeWord;
        if (Match.CheckState == CheckState.Checked)
            flag |= RichTextBoxFinds.MatchCase;

        /// 置き換え対象の文字列(ReplaceThis)
        string _ReplaceWord = SearchText.Text;

        /// 選択文字色を消しても、検索文字・置換文字を可視化
        _Editor.HideSelection = false;
        /// 始点(searchp)
        if (searchp == 0)
        {
            // With no selection, startPos keeps its previous value, which is 0 on first use.
            if (_Editor.SelectionLength > 0)
                startPos = _Editor.SelectionStart;
        }
        else
        {
            // The +1 skips the current match, e.g. a match at 12 makes the next search start at
            // 13.
            startPos = searchp + 1;
        }

        /// 終点(_searchEnd)
        int _searchEnd = Len(_Editor.Text) * 2;
        /// 検索しようとした前の選択位置
        oldSelectionStart = _Editor.SelectionStart;
        oldSelectionLength = _Editor.SelectionLength;
        oldSearchp = searchp;
        /// Find検索開始
        searchp = _Editor.Find(_ReplaceWord, startPos, _searchEnd, (int)flag);
        if (searchp == -1)
        {
            Interaction.MsgBox("\"" + _ReplaceWord + "\"が見つかりません。");
            _Editor.SelectionStart = oldSelectionStart;
            _Editor.SelectionLength = oldSelectionLength;
            searchp = oldSearchp;
            return false;
        }
        else
        {
            /// 見つけた単語に選択フォーカスを持っていく
            _Editor.SelectionStart = searchp;
            _Editor.SelectionLength = Len(_ReplaceWord);
            return true;
        }
    }

    // ---- Main側から検索を呼び出す場合に使用

    public void SearchNextProcess(object editor)
    {
        FncSearchNext();
    }

    private void SearchNext_Click(object sender, EventArgs e)
    {
        FncSearchNext();
    }

    private void SearchText_KeyPress(object sender, KeyPressEventArgs e)
    {
        // Enter only searches; it never replaces. It bypasses the button state, so it runs even
        // with empty search text.
        if (e.KeyChar == '\r') // Enterキー
            SearchNext_Click(sender, e);
    }

    /// <summary>
    /// Keeps the three buttons enabled only while there is search text.
    /// </summary>
    private void SearchText_TextChanged(object sender, EventArgs e)
    {
        // Search文字列が空でなければ
        if (!string.IsNullOrEmpty(SearchText.Text))
        {
            // Button Enable設定
            SearchNext.Enabled = true;
            ReplaceNext.Enabled = true;
            ReplaceAll.Enabled = true;
        }
        else
        {
            // Search文字列が空ならButtonをすべてdisable
            SearchNext.Enabled = false;
            ReplaceNext.Enabled = false;
            ReplaceAll.Enabled = false;
        }
    }

    private void ReplaceText_KeyPress(object sender, KeyPressEventArgs e)
    {
        if (e.KeyChar == '\r') // Enterキー
            SearchNext_Click(sender, e);
    }
}
