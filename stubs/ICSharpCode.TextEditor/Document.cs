// Replacement for the ICSharpCode.TextEditor library, which no package registry here serves:
// the document, its lines, its undo stack and its selection, over the text of a TextArea.
using System.Collections.Generic;

namespace ICSharpCode.TextEditor.Document
{
    public interface IDocument
    {
        int TextLength { get; }
        bool ReadOnly { get; set; }
        int TotalNumberOfLines { get; }
        UndoStack UndoStack { get; }
        DefaultHighlightingStrategy HighlightingStrategy { get; set; }
        char GetCharAt(int offset);
        TextLocation OffsetToPosition(int offset);
        int GetLineNumberForOffset(int offset);
        LineSegment GetLineSegment(int lineNumber);
        void Remove(int offset, int length);
        void RequestUpdate(TextAreaUpdate update);
    }

    internal class DefaultDocument : IDocument
    {
        private readonly TextArea textArea;
        private DefaultHighlightingStrategy highlightingStrategy = HighlightingManager.Manager.FindHighlighter("");

        public DefaultDocument(TextArea textArea)
        {
            this.textArea = textArea;
            UndoStack = new UndoStack(textArea);
        }

        public int TextLength => textArea.Text.Length;

        public bool ReadOnly
        {
            get => textArea.ReadOnly;
            set => textArea.ReadOnly = value;
        }

        public UndoStack UndoStack { get; }

        public DefaultHighlightingStrategy HighlightingStrategy
        {
            get => highlightingStrategy;
            set
            {
                highlightingStrategy = value;
                textArea.Highlight();
            }
        }

        public int TotalNumberOfLines => LineStarts().Count;

        public char GetCharAt(int offset) => textArea.Text[offset];

        public int GetLineNumberForOffset(int offset) => LineOf(LineStarts(), offset);

        /// <summary>
        /// The line's offset and its length without the line break.
        /// </summary>
        public LineSegment GetLineSegment(int lineNumber)
        {
            List<int> starts = LineStarts();
            int end = lineNumber + 1 < starts.Count ? starts[lineNumber + 1] - 1 : textArea.Text.Length;
            return new LineSegment(starts[lineNumber], end - starts[lineNumber]);
        }

        public TextLocation OffsetToPosition(int offset)
        {
            List<int> starts = LineStarts();
            int line = LineOf(starts, offset);
            return new TextLocation(offset - starts[line], line);
        }

        internal int PositionToOffset(TextLocation position)
        {
            LineSegment line = GetLineSegment(position.Y);
            return line.Offset + System.Math.Min(position.X, line.Length);
        }

        public void Remove(int offset, int length)
        {
            textArea.Replace(offset, length, "");
        }

        public void RequestUpdate(TextAreaUpdate update)
        {
            textArea.Invalidate();
        }

        private static int LineOf(List<int> starts, int offset)
        {
            int line = starts.BinarySearch(offset);
            return line >= 0 ? line : ~line - 1;
        }

        private List<int> LineStarts()
        {
            var starts = new List<int> { 0 };
            string text = textArea.Text;
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '\n')
                {
                    starts.Add(i + 1);
                }
            }
            return starts;
        }
    }

    public class LineSegment
    {
        internal LineSegment(int offset, int length)
        {
            Offset = offset;
            Length = length;
        }

        public int Offset { get; }
        public int Length { get; }
    }

    /// <summary>
    /// Undo by whole texts: each change keeps the text as it was before it. The changes between
    /// StartUndoGroup and EndUndoGroup keep one text, and so undo as one step.
    /// </summary>
    public class UndoStack
    {
        private readonly TextArea textArea;
        private readonly Stack<string> undo = new(), redo = new();
        private string current = "";
        private int groupDepth;
        private bool groupChanged, restoring;

        internal UndoStack(TextArea textArea)
        {
            this.textArea = textArea;
        }

        public bool CanUndo => undo.Count > 0;
        public bool CanRedo => redo.Count > 0;

        public void StartUndoGroup()
        {
            if (groupDepth++ == 0)
            {
                groupChanged = false;
            }
        }

        public void EndUndoGroup()
        {
            groupDepth--;
        }

        internal void Record()
        {
            string text = textArea.Text;
            if (text == current)
            {
                return;
            }
            if (!restoring && !(groupDepth > 0 && groupChanged))
            {
                undo.Push(current);
                redo.Clear();
                groupChanged = groupDepth > 0;
            }
            current = text;
        }

        internal void Undo() => Restore(undo, redo);

        internal void Redo() => Restore(redo, undo);

        /// <summary>
        /// Puts back the text on top of one stack, keeps the text it replaces on the other, and puts
        /// the caret where the two first differ.
        /// </summary>
        private void Restore(Stack<string> from, Stack<string> to)
        {
            if (from.Count == 0)
            {
                return;
            }
            string text = from.Pop();
            to.Push(current);
            int same = 0;
            while (same < text.Length && same < current.Length && text[same] == current[same])
            {
                same++;
            }
            restoring = true;
            textArea.Text = text;
            restoring = false;
            textArea.Select(same, 0);
        }
    }

    public class DefaultSelection
    {
        private readonly TextArea textArea;

        internal DefaultSelection(TextArea textArea, int offset, int length)
        {
            this.textArea = textArea;
            Offset = offset;
            Length = length;
        }

        public int Offset { get; }
        public int Length { get; }
        public string SelectedText => textArea.Text.Substring(Offset, Length);
        public TextLocation StartPosition => textArea.Document.OffsetToPosition(Offset);
    }

    /// <summary>
    /// The selection: the one that SetSelection set, an empty one too, until the user selects
    /// with the mouse or the keyboard, or moves the caret; then the text box's own.
    /// </summary>
    public class SelectionManager
    {
        private readonly TextArea textArea;
        private readonly List<DefaultSelection> selections = new();
        private int knownStart, knownLength;

        internal SelectionManager(TextArea textArea)
        {
            this.textArea = textArea;
        }

        public List<DefaultSelection> SelectionCollection
        {
            get
            {
                if (textArea.SelectionStart != knownStart || textArea.SelectionLength != knownLength)
                {
                    selections.Clear();
                    if (textArea.SelectionLength > 0)
                    {
                        selections.Add(new DefaultSelection(textArea, textArea.SelectionStart, textArea.SelectionLength));
                    }
                    Known();
                }
                return selections;
            }
        }

        public bool HasSomethingSelected => SelectionCollection.Count > 0 && SelectionCollection[0].Length > 0;

        public bool SelectionIsReadonly => textArea.ReadOnly;

        public string SelectedText => HasSomethingSelected ? SelectionCollection[0].SelectedText : "";

        /// <summary>
        /// Leaves just the selection from start to end, an empty one too.
        /// </summary>
        public void SetSelection(TextLocation startPosition, TextLocation endPosition)
        {
            int start = textArea.document.PositionToOffset(startPosition);
            int end = textArea.document.PositionToOffset(endPosition);
            textArea.Select(start, end - start);
            Known();
            selections.Clear();
            selections.Add(new DefaultSelection(textArea, start, end - start));
        }

        public void RemoveSelectedText()
        {
            if (!HasSomethingSelected)
            {
                return;
            }
            DefaultSelection selection = selections[0];
            selections.Clear();
            textArea.Document.Remove(selection.Offset, selection.Length);
            Known();
        }

        /// <summary>
        /// Takes the text box's selection as it stands now for one that this class has set, not
        /// the user.
        /// </summary>
        internal void Known()
        {
            knownStart = textArea.SelectionStart;
            knownLength = textArea.SelectionLength;
        }
    }
}
