namespace BriraVo.Platforms.LV8907.Data
{
    /// <summary>
    /// Raw ADC readings of the board.
    /// </summary>
    public class ADCRowEventData
    {
        public int Rf { get; set; }
        public short Vcc { get; set; }
        public short Vs { get; set; }
        public short Th { get; set; }
    }
}
