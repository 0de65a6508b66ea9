/*
 * Settable INamedRange holding a named span from StartIndex to EndIndex, together with a byte
 * value and display flags.
 */
using BriraVo.Common.Interfaces;

namespace BriraVo.Core.Helpers
{
    public class NamedRange : INamedRange
    {
        public ushort StartIndex { get; set; }

        public ushort EndIndex { get; set; }

        public string Name { get; set; }

        public byte Value { get; set; }

        public bool IsReadonly { get; set; }

        public bool IsGrayOut { get; set; }

        public bool IsNameGenerated { get; set; }
    }
}
