namespace BriraVo.Common.Interfaces
{
    /// <summary>
    /// A named field of a register: bits StartIndex to EndIndex.
    /// </summary>
    public interface INamedRange
    {
        ushort StartIndex { get; set; }

        ushort EndIndex { get; set; }

        string Name { get; set; }

        byte Value { get; set; }

        bool IsReadonly { get; set; }

        bool IsGrayOut { get; set; }

        bool IsNameGenerated { get; set; }
    }
}
