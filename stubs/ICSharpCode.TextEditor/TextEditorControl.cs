// Replacement for the ICSharpCode.TextEditor library, which no package registry here serves:
// the editor control, built on a Windows Forms RichTextBox, with only the members that
// CsSQLClient calls.
using System;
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
                base.Text = value?.Replace("\r\n", "\n");
                Highlight();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            document?.UndoStack.Record();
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
        /// Draws the whole text in the strategy's colours: "Default" for the rest of the text and
        /// the background.
        /// </summary>
        internal void Highlight()
        {
            DefaultHighlightingStrategy strategy = document?.HighlightingStrategy;
            if (strategy == null)
            {
                return;
            }
            int start = SelectionStart, length = SelectionLength;
            HighlightColor normal = strategy.GetColorFor("Default");
            BackColor = normal.BackgroundColor;
            SelectAll();
            SelectionColor = normal.Color;
            foreach (var (offset, count, color) in strategy.Tokens(Text))
            {
                Select(offset, count);
                SelectionColor = color;
            }
            Select(start, length);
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
