// Stand-in for Telerik UI for WPF (RadDocument): a document as a list of plain-text paragraphs.
using System.Collections.Generic;

namespace Telerik.Windows.Documents.Model
{
    public class RadDocument
    {
        public RadDocument(IList<string> paragraphs)
        {
            Paragraphs = paragraphs;
            CaretPosition = new DocumentPosition(this);
        }

        public IList<string> Paragraphs { get; private set; }

        public DocumentPosition CaretPosition { get; private set; }
    }

    /// <summary>
    /// A position in a document, counted in characters of its text.
    /// </summary>
    public class DocumentPosition
    {
        private readonly RadDocument _document;

        public DocumentPosition(RadDocument document)
        {
            _document = document;
        }

        public int Offset { get; private set; }

        public void MoveToLastPositionInDocument()
        {
            Offset = string.Join("\n", _document.Paragraphs).Length;
        }
    }
}
