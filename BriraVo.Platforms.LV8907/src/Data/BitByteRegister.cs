namespace BriraVo.Platforms.LV8907.Data
{
    /// <summary>
    /// The value of one named range of a register.
    /// </summary>
    public class BitByteRegister
    {
        public uint RegisterAddress { get; set; }
        public string NamedRangeName { get; set; }
        public byte Value { get; set; }
    }
}
