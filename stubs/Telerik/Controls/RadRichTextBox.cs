// Stand-in for Telerik UI for WPF (RadRichTextBox): a read-only text box showing the document's
// paragraphs as lines.
using System.Windows.Controls;
using Telerik.Windows.Documents.Model;

namespace Telerik.Windows.Controls
{
    public class RadRichTextBox : TextBox
    {
        private RadDocument _document;

        public RadRichTextBox()
        {
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
        }

        public RadDocument Document
        {
            get { return _document; }
            set
            {
                _document = value;
                Text = value == null ? string.Empty : string.Join("\n", value.Paragraphs);
            }
        }
    }
}
