// Stand-in for ICSharpCode.TextEditor (not served): a plain multi-line text box with the members
// the forms use; no syntax highlighting.
using System.Collections.Generic;
using System.Windows.Forms;

namespace ICSharpCode.TextEditor
{
    public class TextEditorControl : UserControl
    {
        private readonly TextBox _box = new TextBox { Multiline = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Both, WordWrap = false, AcceptsReturn = true, AcceptsTab = true };

        public TextEditorControl()
        {
            Controls.Add(_box);
            ActiveTextAreaControl = new TextAreaControl(_box);
        }

        public override string Text
        {
            get => _box.Text;
            set => _box.Text = value;
        }

        public bool IsReadOnly
        {
            get => _box.ReadOnly;
            set => _box.ReadOnly = value;
        }

        public TextAreaControl ActiveTextAreaControl { get; }

        /// <summary>
        /// The editor's menu is the text box's menu.
        /// </summary>
        protected override void OnContextMenuStripChanged(System.EventArgs e)
        {
            base.OnContextMenuStripChanged(e);
            _box.ContextMenu = null;
            _box.ContextMenuStrip = ContextMenuStrip;
        }

        /// <summary>
        /// The plain text box has no highlighting; the call is accepted.
        /// </summary>
        public void SetHighlighting(string name)
        {
        }
    }

    public class TextAreaControl
    {
        internal TextAreaControl(TextBox box)
        {
            TextArea = new TextArea(box);
        }

        public TextArea TextArea { get; }
    }

    public class TextArea
    {
        internal TextArea(TextBox box)
        {
            Document = new Document(box);
            Caret = new Caret(box);
            SelectionManager = new SelectionManager(box);
        }

        public Document Document { get; }
        public Caret Caret { get; }
        public SelectionManager SelectionManager { get; }
    }

    public class Document
    {
        private readonly TextBox _box;

        internal Document(TextBox box)
        {
            _box = box;
        }

        public void Insert(int offset, string text) => Replace(offset, 0, text);

        /// <summary>
        /// The caret ends after the new text.
        /// </summary>
        public void Replace(int offset, int length, string text)
        {
            _box.Text = _box.Text.Remove(offset, length).Insert(offset, text);
            _box.SelectionStart = offset + text.Length;
        }
    }

    public class Caret
    {
        private readonly TextBox _box;

        internal Caret(TextBox box)
        {
            _box = box;
        }

        public int Offset => _box.SelectionStart;
    }

    public class SelectionManager
    {
        private readonly TextBox _box;

        internal SelectionManager(TextBox box)
        {
            _box = box;
        }

        public bool HasSomethingSelected => _box.SelectionLength > 0;

        /// <summary>
        /// In this stub the list always holds exactly one entry, and that entry has length 0 when
        /// nothing is selected, so check HasSomethingSelected before using it. In
        /// ICSharpCode.TextEditor the collection is empty when there is no selection.
        /// </summary>
        public List<Selection> SelectionCollection => new List<Selection> { new Selection(_box.SelectionStart, _box.SelectionLength) };
    }

    public class Selection
    {
        internal Selection(int offset, int length)
        {
            Offset = offset;
            Length = length;
        }

        public int Offset { get; }
        public int Length { get; }
    }
}
