/*
 * Gives the rest of the program a RichTextBox-style interface over an ICSharpCode
 * TextEditorControl, with text, selection offsets, undo/redo, clipboard operations, file load/save
 * and a Find that takes RichTextBoxFinds flags. Most members pass straight through to the wrapped
 * control, its Document or its ActiveTextAreaControl. Syntax coloring depends on two pieces of
 * shared state, _textMode and definedTextColor. Setting TextColor stores the colors, writes them
 * into the "<mode>-Mode.xshd" files and reloads the highlighter for the current mode. Setting
 * TextMode only picks the highlighter. LoadFile sets TextMode again after loading, so the current
 * mode is reapplied.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Text.RegularExpressions;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;
using ICSharpCode.TextEditor.Util;

namespace CsSQLClient
{
    /// <summary>
    /// Besides the wrapped control, the only state is the mode name and the stored colors; the
    /// wrapper does not own the editor's text or selection.
    /// </summary>
    public class TextEditorControlWrap
    {
        /// <summary>
        /// The six colors used for syntax highlighting. SubSetColorToXML writes all of them except
        /// basicColor into the xshd file; basicColor is only stored and returned by TextColor.
        /// </summary>
        public struct TXTCOLOR
        {
            public Color basicColor;        // 通常の文字色
            public Color reserveColor;      // キーワードの文字色
            public Color commentColor;      // コメントの文字色
            public Color symbolColor;       // 記号の文字色
            public Color literalColor;      // 文字列の文字色
            public Color numberColor;       // 数値の文字色
        }

        /// <summary>
        /// Every member reads or writes through this control, and Dispose disposes it, so the
        /// wrapper owns its lifetime once constructed.
        /// </summary>
        private ICSharpCode.TextEditor.TextEditorControl _TextEditorControl;

        /// <summary>
        /// Stays at default Color values until TextColor is assigned; until then nothing is written
        /// to the xshd files.
        /// </summary>
        private TXTCOLOR definedTextColor;

        // モード名
        private string _textMode = "NORMAL";

        /// <summary>
        /// Modes whose xshd files the TextColor setter rewrites. SubSetColorToXML has span and
        /// keyword mappings only for "SQL".
        /// </summary>
        public string[] EnableTextMode = new string[] { "SQL" };

        /// <summary>
        /// _textMode starts as "NORMAL", so no highlighting files are touched until TextMode or
        /// TextColor is set.
        /// </summary>
        public TextEditorControlWrap(TextEditorControl oTextEditorControl)
        {
            _TextEditorControl = oTextEditorControl;
        }

        public TextAreaControl ActiveTextAreaControl
        {
            get { return _TextEditorControl.ActiveTextAreaControl; }
        }

        /// <summary>
        /// Derived from the undo stack, not from a separate dirty flag: any undoable edit makes it
        /// true, and undoing back to the start makes it false again. Nothing in this class clears
        /// it when the file is saved.
        /// </summary>
        public bool Modified
        {
            get
            {
                if (_TextEditorControl.ActiveTextAreaControl.Document.UndoStack.CanUndo)
                {
                // Undoスタックが変更されている場合は、変更ありのフラグをTrue
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Turns a Color into the text used in an xshd color attribute. A named color returns its
        /// name, for example "Red". Any other color returns '#' plus Color.Name, which is its ARGB
        /// value in hex; an opaque color with ARGB 255,0,128,255 becomes "#ff0080ff".
        /// </summary>
        private string GetXMLColor(Color color)
        {

            if (color.IsNamedColor)
            {
                return color.Name;
            }
            else
            {
                return "#" + color.Name;
            }
        }
        /// <summary>
        /// Loads "&lt;mode&gt;-Mode.xshd" from the process's current directory, overwrites the
        /// color attributes of the matching elements from definedTextColor, and saves the file back
        /// in place. A missing file, or a matching element with no color attribute, throws; the
        /// TextColor setter catches the error and shows it.
        /// </summary>
        private void SubSetColorToXML(string mode)
        {
            var oDoc = new System.Xml.XmlDocument();
            string curPath = @".\";
            oDoc.Load(curPath + mode + "-Mode.xshd");

            var oRoot = oDoc.DocumentElement;

            //数値
            var oDigits = oRoot.GetElementsByTagName("Digits");
            // Only the first Digits element is recolored, with numberColor.
            if (oDigits.Count > 0)
            {
                oDigits.Item(0).Attributes.GetNamedItem("color").InnerText = GetXMLColor(definedTextColor.numberColor);
            }

            var oSpans = oRoot.GetElementsByTagName("Span");
            if (oSpans.Count > 0)
            {
                for (int iLp1 = 0, loopTo = oSpans.Count - 1; iLp1 <= loopTo; iLp1++)
                {

                    // Spans are identified by the value of their first attribute, so the xshd file
                    // must list that name first. Spans with other names keep their colors. For
                    // example, a Span whose first attribute is "STRING2" gets literalColor. For
                    // modes other than SQL only Digits is recolored, and the file is still saved.
                    if (mode == "SQL")
                    {
                        switch (oSpans.Item(iLp1).Attributes[0].Value ?? "")
                        {
                            case "STRING1":  // ダブルコーテーション文字列
                                {
                                    oSpans.Item(iLp1).Attributes.GetNamedItem("color").InnerText = GetXMLColor(definedTextColor.literalColor);
                                    break;
                                }
                            case "STRING2":  // シングルコーテーション文字列
                                {
                                    oSpans.Item(iLp1).Attributes.GetNamedItem("color").InnerText = GetXMLColor(definedTextColor.literalColor);
                                    break;
                                }
                            case "BLOCKCOMMENT":  // ブロックコメント
                                {
                                    oSpans.Item(iLp1).Attributes.GetNamedItem("color").InnerText = GetXMLColor(definedTextColor.commentColor);
                                    break;
                                }
                            case "LINECOMMENT":  // 行コメント
                                {
                                    oSpans.Item(iLp1).Attributes.GetNamedItem("color").InnerText = GetXMLColor(definedTextColor.commentColor);
                                    break;
                                }
                        }
                    }

                }
            }

            // KeyWords groups are matched the same way, by first attribute value: the two keyword
            // groups get reserveColor, and Punctuation and Symbol get symbolColor.
            var oKeys = oRoot.GetElementsByTagName("KeyWords");
            if (oKeys.Count > 0)
            {
                for (int iLp1 = 0, loopTo1 = oKeys.Count - 1; iLp1 <= loopTo1; iLp1++)
                {
                    if (mode == "SQL")
                    {
                        switch (oKeys.Item(iLp1).Attributes[0].Value ?? "")
                        {
                            case "SQLRezervedWord":  // SQLキーワード
                                {
                                    oKeys.Item(iLp1).Attributes.GetNamedItem("color").InnerText = GetXMLColor(definedTextColor.reserveColor);
                                    break;
                                }
                            case "SQLKeyWord": // その他キーワード
                                {
                                    oKeys.Item(iLp1).Attributes.GetNamedItem("color").InnerText = GetXMLColor(definedTextColor.reserveColor);
                                    break;
                                }
                            case "Punctuation": // 句読点
                                {
                                    oKeys.Item(iLp1).Attributes.GetNamedItem("color").InnerText = GetXMLColor(definedTextColor.symbolColor);
                                    break;
                                }
                            case "Symbol":  // 記号
                                {
                                    oKeys.Item(iLp1).Attributes.GetNamedItem("color").InnerText = GetXMLColor(definedTextColor.symbolColor);
                                    break;
                                }

                        }
                    }
                }
            }

            // The file is written back because the highlighter is read from this file, not from
            // memory; the TextColor setter reloads it straight after this call.
            oDoc.Save(curPath + mode + "-Mode.xshd");
        }
        /// <summary>
        /// The getter returns a copy of the stored struct, so changing a field on that copy has no
        /// effect until the whole struct is assigned back. The setter copies each field, then
        /// rewrites and reloads highlighting only when a real mode is active.
        /// </summary>
        public TXTCOLOR TextColor
        {
            get
            {
                return definedTextColor;
            }
            set
            {
                definedTextColor.basicColor = value.basicColor;     // 通常の文字色
                definedTextColor.commentColor = value.commentColor;     // コメントの文字色
                definedTextColor.literalColor = value.literalColor;     // 文字列の文字色
                definedTextColor.numberColor = value.numberColor;     // 数値の文字色
                definedTextColor.reserveColor = value.reserveColor;     // キーワードの文字色
                definedTextColor.symbolColor = value.symbolColor;     // 記号の文字色

                // モード指定がなければ何もしない
                if ((_textMode != "NORMAL") & !string.IsNullOrEmpty(_textMode))
                {
                    // Each enabled mode is rewritten inside its own try, so one missing or
                    // malformed file shows a message box and the remaining modes are still
                    // processed.
                    for (int iLp1 = 0, loopTo = EnableTextMode.Length - 1; iLp1 <= loopTo; iLp1++)
                    {
                        try
                        {
                            SubSetColorToXML(EnableTextMode[iLp1]);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("SubSetColorToXMLでエラー：" + ex.ToString(), "エラー");
                        }
                    }

                    string curPath = @".\";

                    // Registers a file provider on the current directory with the process-wide
                    // HighlightingManager, then looks up the current mode again so the editor uses
                    // the newly saved colors. In NORMAL mode none of this runs and the colors are
                    // only stored.
                    HighlightingManager.Manager.AddSyntaxModeFileProvider(new FileSyntaxModeProvider(curPath));
                    _TextEditorControl.Document.HighlightingStrategy = HighlightingManager.Manager.FindHighlighter(_textMode);

                }
            }
        }

        /// <summary>
        /// Getter: the offset of the first selection, or the caret offset when nothing is selected.
        /// Setter: collapses the selection to the single position at value and moves the caret
        /// there; value 10 sets both ends to the location of offset 10.
        /// </summary>
        public int SelectionStart
        {
            get
            {
                // 選択領域がない場合は、 ActiveTextAreaControl.Caret.Offset を返す
                if (_TextEditorControl.ActiveTextAreaControl.SelectionManager.SelectionCollection.Count > 0)
                {
                    return _TextEditorControl.ActiveTextAreaControl.SelectionManager.SelectionCollection[0].Offset;
                }
                else
                {
                    return _TextEditorControl.ActiveTextAreaControl.Caret.Offset;
                }
            }
            set
            {
                TextLocation startLocation = _TextEditorControl.Document.OffsetToPosition(value);      // 開始位置
                TextLocation endLocation = _TextEditorControl.Document.OffsetToPosition(value); // 終了位置

                // 選択領域の更新
                _TextEditorControl.ActiveTextAreaControl.SelectionManager.SetSelection(startLocation, endLocation);
                // エディタのキャレット位置を置き換え
                _TextEditorControl.ActiveTextAreaControl.Caret.Position = startLocation;
            }
        }

        /// <summary>
        /// Getter: the length of the first selection, or 0 when there is none. The setter reads
        /// SelectionStart, so set SelectionStart first. With start 10 and value 5, offsets 10 to 15
        /// become selected; the caret does not move.
        /// </summary>
        public int SelectionLength
        {
            get
            {
                int selLength;

                // 選択領域がなかったら０を返す
                if (_TextEditorControl.ActiveTextAreaControl.SelectionManager.SelectionCollection.Count > 0)
                {
                    // 選択領域のサイズを返す
                    selLength = _TextEditorControl.ActiveTextAreaControl.SelectionManager.SelectionCollection[0].Length;
                }
                else
                {
                    selLength = 0;
                }

                return selLength;
            }
            set
            {
                // 選択領域の先頭位置
                int selOffset = SelectionStart;

                // Offsets are turned into line/column locations because SetSelection works in
                // TextLocation, not character offsets.
                TextLocation startLocation = _TextEditorControl.Document.OffsetToPosition(selOffset);
                TextLocation endLocation = _TextEditorControl.Document.OffsetToPosition(selOffset + value);

                // 選択領域の更新
                _TextEditorControl.ActiveTextAreaControl.SelectionManager.SetSelection(startLocation, endLocation);
            }
        }

        public Font Font
        {
            get
            {
                return _TextEditorControl.Font;
            }
            set
            {
                _TextEditorControl.Font = value;
            }
        }

        public bool Visible
        {
            get
            {
                return _TextEditorControl.Visible;
            }
            set
            {
                _TextEditorControl.Visible = value;
            }
        }

        // 内容の変更(ReadOnly)
        public bool TextReadOnly
        {
            get { return _TextEditorControl.Document.ReadOnly; }
            set { _TextEditorControl.Document.ReadOnly = value; }
        }

        /// <summary>
        /// Clears the text and repaints at once.
        /// </summary>
        public void Clear()
        {
            _TextEditorControl.Text = "";
            _TextEditorControl.Refresh();
        }

        public void Undo()
        {
            _TextEditorControl.Undo();
        }
        public void Redo()
        {
            _TextEditorControl.Redo();
        }

        /// <summary>
        /// Reads the same undo-stack state as Modified.
        /// </summary>
        public bool CanUndo
        {
            get { return _TextEditorControl.Document.UndoStack.CanUndo; }
        }
        public bool CanRedo
        {
            get { return _TextEditorControl.Document.UndoStack.CanRedo; }
        }

        // コピー可能か確認
        public bool CanCopy
        {
            get
            {
                if (_TextEditorControl.ActiveTextAreaControl.SelectionManager.SelectionCollection.Count > 0)
                {
                    if (_TextEditorControl.ActiveTextAreaControl.SelectionManager.SelectionCollection[0].Length > 0)
                    {
                        return true;
                    }
                }
                else
                {
                    return false;
                }
                return false;
            }
        }
        /// <summary>
        /// Always true; the clipboard is not checked, and Paste inserts whatever text GetText
        /// returns.
        /// </summary>
        public bool CanPaste
        {
            get { return true; }
        }

        /// <summary>
        /// Copies only the first selection. Clipboard errors are caught and shown in a Visual Basic
        /// MsgBox, so they never reach the caller.
        /// </summary>
        public void Copy()
        {
            if (_TextEditorControl.ActiveTextAreaControl.SelectionManager.SelectionCollection.Count > 0)
            {
                // 選択領域をクリップボードへコピー
                try
                {
                    Clipboard.SetText(_TextEditorControl.ActiveTextAreaControl.SelectionManager.SelectionCollection[0].SelectedText);
                }
                catch (Exception ex)
                {
                    Microsoft.VisualBasic.Interaction.MsgBox("クリップボードへのコピーに失敗しました。 : " + ex.Message, Microsoft.VisualBasic.MsgBoxStyle.Critical);
                }
            }
        }

        /// <summary>
        /// Inserts the clipboard's text through the text area, so the editor handles the insert at
        /// the caret and records it for undo.
        /// </summary>
        public void Paste()
        {
            _TextEditorControl.ActiveTextAreaControl.TextArea.InsertString(Clipboard.GetText());
        }

        /// <summary>
        /// The caller must ensure that at least one selection exists, because it reads
        /// SelectionCollection[0]. The caret moves to the start of that selection before the text
        /// is removed, so it stays where the text was. BeginUpdate and EndUpdate group the repaint.
        /// </summary>
        private void DeleteSelection(TextArea TextArea)
        {
            TextArea.BeginUpdate();
            TextArea.Caret.Position = TextArea.SelectionManager.SelectionCollection[0].StartPosition;
            TextArea.SelectionManager.RemoveSelectedText();
            TextArea.ScrollToCaret();
            TextArea.EndUpdate();
        }

        /// <summary>
        /// Does nothing when the selection is read-only or nothing is selected. Otherwise it copies
        /// before deleting, so the text is on the clipboard before it is removed.
        /// </summary>
        public void Cut()
        {
            TextArea TextArea = _TextEditorControl.ActiveTextAreaControl.TextArea;

            if (TextArea.SelectionManager.SelectionIsReadonly)
            {
                return;
            }

            if (TextArea.SelectionManager.SelectionCollection.Count == 0)
            {
                return;
            }

            Copy();
            DeleteSelection(TextArea);
        }

        /// <summary>
        /// Acts like the Delete key. With a selection, it removes the selection. Without one, it
        /// removes the character after the caret, or the line break when the caret is at the end of
        /// a line. When the caret is at the end of the document or the editor is read-only, nothing
        /// changes.
        /// </summary>
        public void Delete()
        {
            TextArea TextArea = _TextEditorControl.ActiveTextAreaControl.TextArea;

            if (TextArea.SelectionManager.HasSomethingSelected)
            {
                DeleteSelection(TextArea);
            }
            else
            {
                if (_TextEditorControl.IsReadOnly)
                {
                    return;
                }

                if (TextArea.Caret.Offset < TextArea.Document.TextLength)
                {
                    TextArea.BeginUpdate();

                    int curLineNr = TextArea.Document.GetLineNumberForOffset(TextArea.Caret.Offset);
                    LineSegment curLine = TextArea.Document.GetLineSegment(curLineNr);
                    if (curLine.Offset + curLine.Length == TextArea.Caret.Offset) // special case, remove line delimiter
                    {
                        if (curLineNr + 1 < TextArea.Document.TotalNumberOfLines)
                        {
                            LineSegment nextLine = TextArea.Document.GetLineSegment(curLineNr + 1);
                            TextArea.Document.Remove(TextArea.Caret.Offset, nextLine.Offset - TextArea.Caret.Offset);
                            // Joining lines shifts every line below, so the repaint covers
                            // everything from the current line to the end.
                            TextArea.Document.RequestUpdate(new TextAreaUpdate(TextAreaUpdateType.PositionToEnd, new TextLocation(0, curLineNr)));
                        }
                    }
                    else
                    {
                        TextArea.Document.Remove(TextArea.Caret.Offset, 1);
                    }

                    TextArea.UpdateMatchingBracket();
                    TextArea.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Selects from offset 0 to the full text length.
        /// </summary>
        public void SelectAll()
        {
            TextLocation startLocation = _TextEditorControl.ActiveTextAreaControl.Document.OffsetToPosition(0);
            TextLocation endLocation = _TextEditorControl.ActiveTextAreaControl.Document.OffsetToPosition(_TextEditorControl.Text.Length);

            _TextEditorControl.ActiveTextAreaControl.SelectionManager.SetSelection(startLocation, endLocation);
        }

        /// <summary>
        /// Overwrites the file with the whole text as UTF-8. StreamWriter writes a byte order mark
        /// with Encoding.UTF8. The type argument is not used.
        /// </summary>
        public void SaveFile(string fileName, int type)
        {
            var enc = System.Text.Encoding.UTF8;

            var sw = new System.IO.StreamWriter(fileName, false, enc);

            string fileText = _TextEditorControl.Text;

            sw.Write(fileText);
            sw.Close();
        }

        /// <summary>
        /// After loading, assigning the current mode back to TextMode reapplies its highlighter to
        /// the loaded document. The type argument is not used.
        /// </summary>
        public void LoadFile(string fileName, int type)
        {
            _TextEditorControl.LoadFile(fileName);
            TextMode = _textMode;
        }

        public bool RulerEnabled
        {
            get
            {
                // ルーラ表示
                return _TextEditorControl.ShowHRuler;
            }
            set
            {
                _TextEditorControl.ShowHRuler = value;
            }
        }

        public bool LineNoEnabled
        {
            get
            {
                return _TextEditorControl.ShowLineNumbers;
            }
            set
            {
                // 行番号表示
                _TextEditorControl.ShowLineNumbers = value;
            }
        }

        public Color ForeColor
        {
            get
            {
                return _TextEditorControl.ActiveTextAreaControl.TextArea.ForeColor;
            }
            set
            {
                _TextEditorControl.ActiveTextAreaControl.TextArea.ForeColor = value;
            }
        }

        public Color BackColor
        {
            get
            {
                return _TextEditorControl.ActiveTextAreaControl.TextArea.BackColor;
            }
            set
            {
                _TextEditorControl.ActiveTextAreaControl.TextArea.BackColor = value;
            }
        }

        public int Top
        {
            get { return _TextEditorControl.Top; }
            set { _TextEditorControl.Top = value; }
        }

        /// <summary>
        /// The editor has no word wrap here: the getter always returns false and the setter ignores
        /// its value.
        /// </summary>
        public bool WordWrap
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// The setter removes the selection and inserts the new text inside one undo group, so a
        /// single Undo restores the original selection text. BeginUpdate and EndUpdate group the
        /// repaint.
        /// </summary>
        public string SelectedText
        {
            get { return _TextEditorControl.ActiveTextAreaControl.SelectionManager.SelectedText; }
            set
            {
                _TextEditorControl.ActiveTextAreaControl.TextArea.BeginUpdate();
                _TextEditorControl.Document.UndoStack.StartUndoGroup();
                _TextEditorControl.ActiveTextAreaControl.TextArea.SelectionManager.RemoveSelectedText();
                _TextEditorControl.ActiveTextAreaControl.TextArea.InsertString(value);
                _TextEditorControl.Document.UndoStack.EndUndoGroup();
                _TextEditorControl.ActiveTextAreaControl.TextArea.EndUpdate();
            }
        }

        /// <summary>
        /// Checks each offset from pos through endPos inclusive and returns the first offset where
        /// keyword matches, or -1 if there is none. mode is a RichTextBoxFinds bit mask; only
        /// MatchCase and WholeWord are read. Because this is a do/while loop, pos is checked once
        /// even when it is past endPos.
        /// </summary>
        public int Find(string keyword, int pos, int endPos, int mode)
        {
            int index = pos;

            // 行の終了位置
            int lineEnd = endPos;

            bool caseSensitive;

            //--単語単位で検索するかどうか
            bool wordMatch = false;

            //--大文字小文字を区別するかどうか
            if ((mode & (int)RichTextBoxFinds.MatchCase) != 0)
            {
                caseSensitive = true;
            }
            else
            {
                caseSensitive = false;
            }

            if ((mode & (int)RichTextBoxFinds.WholeWord) != 0)
            {
                wordMatch = true; //--前後スペースなど
            }

            //--内容の全検索をする（pos～endPosの範囲内）
            do
            {
                // RegionMatches compares keyword.Length characters of the document starting at
                // index, with or without case according to MatchCase.
                if (TextUtility.RegionMatches(_TextEditorControl.ActiveTextAreaControl.Document, caseSensitive, index, keyword.Length, keyword))
                {
                    string lastS = "";
                    string nextS = "";
                    bool startFlg = false;
                    bool endFlg = false;

                    // For WholeWord, only ASCII letters and digits count as word characters.
                    // Searching "id" in "a.id x" at index 2: the previous character '.' sets
                    // startFlg, and the next character ' ' sets endFlg, so 2 is returned. In
                    // "valid", the previous character 'l' blocks the match and the scan moves on.
                    if (wordMatch)
                    {
                        //--１つ前の文字を取得
                        if (index > 0)
                        {
                            lastS = _TextEditorControl.Text.Substring(index - 1, 1);
                        }
                        else
                        {
                            lastS = "";
                        }

                        if (!string.IsNullOrEmpty(lastS))
                        {
                            //--前がスペースか記号ならオン
                            if (!Regex.IsMatch(lastS, "[0-9a-zA-Z]"))
                            {
                                startFlg = true;
                            }
                        }
                        else
                        {
                            startFlg = true;
                        }
                        //--検索対象文字の後続文字を取得
                        if (!Regex.IsMatch(lastS, "[0-9a-zA-Z]"))
                        {
                            // A match that ends at the end of the document has no following
                            // character; nextS stays "" and endFlg is set.
                            if (index + keyword.Length < _TextEditorControl.ActiveTextAreaControl.Document.TextLength)
                            {
                                nextS = _TextEditorControl.Text.Substring(index + keyword.Length, 1);
                            }
                            else
                            {
                                endFlg = true;
                            }
                            //--２つ目文字がスペースか記号ならオン
                            if (!Regex.IsMatch(nextS, "[0-9a-zA-Z]"))
                            {
                                endFlg = true;
                            }
                        }

                        //--検索対象が単語であれば、前後スペースを確認する
                        if (startFlg & endFlg)
                        {
                            return index;
                        }
                    }
                    else
                    {
                        return index;
                    }
                }


                index += 1;
            }
            while (index <= lineEnd);
            // 見つからなかったら -1 を返す
            return -1;
        }

        public bool Focus()
        {
            return _TextEditorControl.Focus();
        }

        public bool HideSelection
        {
            get { return false; }
            set { }
        }

        public string Text
        {
            get { return _TextEditorControl.Text; }
            set { _TextEditorControl.Text = value; }
        }

        public int Left
        {
            get { return _TextEditorControl.Left; }
            set { _TextEditorControl.Left = value; }
        }

        public int Width
        {
            get { return _TextEditorControl.Width; }
            set { _TextEditorControl.Width = value; }
        }

        public int Height
        {
            get { return _TextEditorControl.Height; }
            set { _TextEditorControl.Height = value; }
        }

        /// <summary>
        /// Converts a character offset to the zero-based line number that the document stores.
        /// </summary>
        public int GetLineFromCharIndex(int index)
        {
            return _TextEditorControl.ActiveTextAreaControl.Document.GetLineNumberForOffset(index);
        }

        // 現在の行番号
        public int GetCurrentRow
        {
            get
            {
                return _TextEditorControl.ActiveTextAreaControl.Caret.Line;
            }
        }

        // 現在の桁数
        public int GetCurrentCol
        {
            get
            {
                return _TextEditorControl.ActiveTextAreaControl.Caret.Column;
            }
        }

        /// <summary>
        /// The setter registers a file provider for the current directory on the process-wide
        /// HighlightingManager each time it runs. "NORMAL" looks up the highlighter with an empty
        /// name. Any other name is looked up, and a failed lookup is swallowed, so the previous
        /// highlighting stays. _textMode records the new value either way, and the TextColor setter
        /// later uses it.
        /// </summary>
        public string TextMode
        {
            get
            {
                return _textMode;
            }
            set
            {
                string curPath = Directory.GetCurrentDirectory();
                if (value == "NORMAL")
                {
                    HighlightingManager.Manager.AddSyntaxModeFileProvider(new FileSyntaxModeProvider(curPath));
                    _TextEditorControl.Document.HighlightingStrategy = HighlightingManager.Manager.FindHighlighter("");
                }
                else
                {
                    HighlightingManager.Manager.AddSyntaxModeFileProvider(new FileSyntaxModeProvider(curPath));
                    try
                    {
                        _TextEditorControl.Document.HighlightingStrategy = HighlightingManager.Manager.FindHighlighter(value);
                    }
                    catch (Exception)
                    {
                    }
                }
                _textMode = value;
            }
        }

        /// <summary>
        /// Disposes the wrapped editor control; the wrapper itself does not implement IDisposable
        /// and cannot be used after this call.
        /// </summary>
        public void Dispose()
        {
            _TextEditorControl.Dispose();
        }

        public void KeyDown(object sender, KeyEventArgs e)
        {
        }

        public void MouseUp(object sender, KeyEventArgs e)
        {

        }


        /// <summary>
        /// Exposes the editor's document directly. Edits made through it bypass the wrapper but
        /// still go on the same undo stack that Modified reads.
        /// </summary>
        public ICSharpCode.TextEditor.Document.IDocument Document
        {
            get { return _TextEditorControl.Document; }
        }

        /// <summary>
        /// Repaints only the active text area, not the whole control.
        /// </summary>
        public void Refresh()
        {
            _TextEditorControl.ActiveTextAreaControl.TextArea.Refresh();
        }
    }
}
