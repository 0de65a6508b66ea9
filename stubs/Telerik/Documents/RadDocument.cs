// Stand-in for Telerik UI for WPF (RadDocument): a document as a list of plain-text paragraphs.
using System.Collections.Generic;

namespace Telerik.Windows.Documents.Model
{
    public class RadDocument
    {
        public RadDocument(IList<string> paragraphs)
        {
            Paragraphs = paragraphs;
            CaretPosition = new DocumentPosition();
        }

        public IList<string> Paragraphs { get; private set; }

        public DocumentPosition CaretPosition { get; private set; }
    }

    /// <summary>
    /// The caret of a document; the text box that shows the document scrolls to its end, so
    /// moving the caret there changes nothing shown.
    /// </summary>
    public class DocumentPosition
    {
        public void MoveToLastPositionInDocument()
        {
        }
    }
}
