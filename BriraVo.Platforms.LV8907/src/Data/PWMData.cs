namespace BriraVo.Platforms.LV8907.Data
{
    /// <summary>
    /// PWM output of the board; DutyCycle is in tenths of a percent.
    /// </summary>
    public class PWMData
    {
        public short DutyCycle { get; set; }
        public short Frequency { get; set; }
        public bool IsEnable { get; set; }
    }
}
