/*
 * Sixteen FET short protection detection voltages, spaced evenly by 0.1V.
 */
namespace BriraVo.Platforms.LV8907.Data.Registers
{
    using BriraVo.Common.Attributes;

    [EnumDescription("FSCDL: FET Short protection detection voltage setting")]
    public enum FSCDL
    {
        /// <summary>
        /// The voltage is the code plus one, times 0.1V: Opt00 (0x00) gives 0.1V, Opt10 (0x0a)
        /// gives 1.1V and Opt15 (0x0f) gives 1.6V.
        /// </summary>
        [EnumDescription("0.1V")]
        Opt00 = 0x00,
        [EnumDescription("0.2V")]
        Opt01 = 0x01,
        [EnumDescription("0.3V")]
        Opt02 = 0x02,
        [EnumDescription("0.4V")]
        Opt03 = 0x03,
        [EnumDescription("0.5V")]
        Opt04 = 0x04,
        [EnumDescription("0.6V")]
        Opt05 = 0x05,
        [EnumDescription("0.7V")]
        Opt06 = 0x06,
        [EnumDescription("0.8V")]
        Opt07 = 0x07,
        [EnumDescription("0.9V")]
        Opt08 = 0x08,
        [EnumDescription("1.0V")]
        Opt09 = 0x09,
        /// <summary>
        /// From Opt10 on, the number in the name is the decimal form of the hex value, not the
        /// voltage.
        /// </summary>
        [EnumDescription("1.1V")]
        Opt10 = 0x0a,
        [EnumDescription("1.2V")]
        Opt11 = 0x0b,
        [EnumDescription("1.3V")]
        Opt12 = 0x0c,
        [EnumDescription("1.4V")]
        Opt13 = 0x0d,
        [EnumDescription("1.5V")]
        Opt14 = 0x0e,
        [EnumDescription("1.6V")]
        Opt15 = 0x0f
    };
}
