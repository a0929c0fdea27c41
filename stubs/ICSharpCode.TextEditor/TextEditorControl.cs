// Replacement for the ICSharpCode.TextEditor library, which no package registry here serves:
// the editor control, built on a Windows Forms RichTextBox, with only the members that
// CsSQLClient calls.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.TextEditor.Document;

namespace ICSharpCode.TextEditor
{
    /// <summary>
    /// A place in the text: X is the column, Y the line, both counted from 0.
    /// </summary>
    public struct TextLocation
    {
        public TextLocation(int column, int line)
        {
            X = column;
            Y = line;
        }

        public int X { get; }
        public int Y { get; }
    }

    public enum TextAreaUpdateType
    {
        PositionToEnd
    }

    /// <summary>
    /// A request to repaint part of the text. The text box repaints what it needs, so the part is
    /// not kept.
    /// </summary>
    public class TextAreaUpdate
    {
        public TextAreaUpdate(TextAreaUpdateType type, TextLocation position)
        {
        }
    }

    /// <summary>
    /// The editor: one text area that shows and edits the document.
    /// </summary>
    public class TextEditorControl : UserControl
    {
        public TextEditorControl()
        {
            ActiveTextAreaControl = new TextAreaControl { Dock = DockStyle.Fill };
            Controls.Add(ActiveTextAreaControl);
        }

        public TextAreaControl ActiveTextAreaControl { get; }

        public IDocument Document => ActiveTextAreaControl.Document;

        public bool IsReadOnly => Document.ReadOnly;

        // This replacement draws neither a ruler nor line numbers; the settings are only kept.
        public bool ShowHRuler { get; set; }
        public bool ShowLineNumbers { get; set; }

        public override string Text
        {
            get => ActiveTextAreaControl?.TextArea.Text ?? "";
            set => ActiveTextAreaControl.TextArea.Text = value;
        }

        public void LoadFile(string fileName)
        {
            Text = File.ReadAllText(fileName);
        }

        public void Undo()
        {
            Document.UndoStack.Undo();
        }

        public void Redo()
        {
            Document.UndoStack.Redo();
        }
    }

    public class TextAreaControl : Panel
    {
        public TextAreaControl()
        {
            TextArea = new TextArea { Dock = DockStyle.Fill };
            Controls.Add(TextArea);
        }

        public TextArea TextArea { get; }
        public IDocument Document => TextArea.Document;
        public SelectionManager SelectionManager => TextArea.SelectionManager;
        public Caret Caret => TextArea.Caret;
    }

    /// <summary>
    /// The text box itself. Its text is the document, with "\n" between lines, and it is drawn in
    /// the colours of the document's highlighting strategy.
    /// </summary>
    public class TextArea : RichTextBox
    {
        internal readonly DefaultDocument document;

        // The text as Highlight last drew it, and the colour that each of its characters has.
        private string drawnText = "";
        private Color[] drawnColors = new Color[0];

        public TextArea()
        {
            AcceptsTab = true;
            WordWrap = false;
            HideSelection = false;
            DetectUrls = false;
            document = new DefaultDocument(this);
            SelectionManager = new SelectionManager(this);
            Caret = new Caret(this);
        }

        public IDocument Document => document;
        public SelectionManager SelectionManager { get; }
        public Caret Caret { get; }

        public override string Text
        {
            get => base.Text;
            set
            {
                // New text comes in the text box's own colour: none of it is drawn yet.
                drawnText = "";
                base.Text = value?.Replace("\r\n", "\n");
                Highlight();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            document?.UndoStack.Record();
            Highlight(changed: true);
            base.OnTextChanged(e);
        }

        /// <summary>
        /// Inserts the text at the caret, in place of the selection where there is one, and puts
        /// the caret after it.
        /// </summary>
        public void InsertString(string text)
        {
            SelectionManager.RemoveSelectedText();
            Replace(Caret.Offset, 0, text);
        }

        // The text box repaints by itself and shows no matching brackets: nothing to hold back or
        // to mark.
        public void BeginUpdate()
        {
        }

        public void EndUpdate()
        {
        }

        public void UpdateMatchingBracket()
        {
        }

        public override void Refresh()
        {
            Highlight();
            base.Refresh();
        }

        internal void Replace(int offset, int length, string text)
        {
            Select(offset, length);
            SelectedText = text;
        }

        /// <summary>
        /// Draws the text in the strategy's colours: "Default" for the rest of the text and the
        /// background, each character once, as the text box keeps what it has drawn. Where the text
        /// box takes new text, it may move the colours beside it, so the runs of colour around the
        /// change are drawn anew, and where all the text is new, it takes "Default" as a whole
        /// first. Right after a change, only the lines that it touched are drawn, so that typing
        /// stays quick in a long text; the rest follows when the text is refreshed.
        /// </summary>
        internal void Highlight(bool changed = false)
        {
            DefaultHighlightingStrategy strategy = document?.HighlightingStrategy;
            if (strategy == null)
            {
                return;
            }
            string text = Text;
            HighlightColor normal = strategy.GetColorFor("Default");
            var colors = new Color[text.Length];
            for (int i = 0; i < text.Length; i++)
            {
                colors[i] = normal.Color;
            }
            foreach (var (offset, count, color) in strategy.Tokens(text))
            {
                for (int i = offset; i < offset + count; i++)
                {
                    colors[i] = color;
                }
            }
            int before = 0, after = 0;
            while (before < text.Length && before < drawnText.Length && text[before] == drawnText[before])
            {
                before++;
            }
            while (after < text.Length - before && after < drawnText.Length - before && text[text.Length - 1 - after] == drawnText[drawnText.Length - 1 - after])
            {
                after++;
            }
            int from = text.Length, to = text.Length, first = 0, last = text.Length;
            if (text != drawnText)
            {
                from = Math.Max(before - 1, 0);
                to = Math.Min(text.Length - after + 1, text.Length);
                for (int runs = 0; runs < 2; runs++)
                {
                    for (from = Math.Max(from - runs, 0); from > 0 && colors[from - 1] == colors[from]; from--)
                    {
                    }
                    for (to = Math.Min(to + runs, text.Length); to < text.Length && colors[to] == colors[to - 1]; to++)
                    {
                    }
                }
            }
            if (changed)
            {
                first = before == 0 ? 0 : text.LastIndexOf('\n', before - 1) + 1;
                last = text.IndexOf('\n', text.Length - after);
                last = last < 0 ? text.Length : last;
            }
            bool all = before + after == 0, moved = all && text.Length > 0;
            int start = SelectionStart, length = SelectionLength;
            if (moved)
            {
                SelectAll();
                SelectionColor = normal.Color;
            }
            // What the text box has drawn where the text did not change.
            Color Was(int i) => i < before ? drawnColors[i] : drawnColors[i - text.Length + drawnText.Length];
            // The text box colours a run across a line break one character too far: runs stop there.
            bool Drawn(int i) => text[i] == '\n' || i < first || i >= last
                || (i < from || i >= to ? Was(i) == colors[i] : all && colors[i] == normal.Color);
            var drawn = new Color[text.Length];
            BackColor = normal.BackgroundColor;
            for (int i = 0, end; i < text.Length; i = end)
            {
                for (end = i + 1; !Drawn(i) && end < text.Length && colors[end] == colors[i] && !Drawn(end); end++)
                {
                }
                if (!Drawn(i))
                {
                    Select(i, end - i);
                    SelectionColor = colors[i];
                    moved = true;
                }
                for (int j = i; j < end; j++)
                {
                    drawn[j] = j >= first && j < last ? colors[j] : Was(j);
                }
            }
            if (moved)
            {
                Select(start, length);
            }
            drawnText = text;
            drawnColors = drawn;
        }
    }

    public class Caret
    {
        private readonly TextArea textArea;

        internal Caret(TextArea textArea)
        {
            this.textArea = textArea;
        }

        public int Offset => textArea.SelectionStart;
        public int Line => Position.Y;
        public int Column => Position.X;

        /// <summary>
        /// Moving the caret leaves the selection as it was set, as in the editor that this
        /// replaces, though the text box shows no highlight for it until it is set again.
        /// </summary>
        public TextLocation Position
        {
            get => textArea.Document.OffsetToPosition(Offset);
            set
            {
                textArea.Select(textArea.document.PositionToOffset(value), 0);
                textArea.SelectionManager.Known();
            }
        }
    }
}
