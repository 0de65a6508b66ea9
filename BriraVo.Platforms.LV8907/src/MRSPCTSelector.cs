/*
 * Enumeration selecting which motor speed register the input PWM chooses; each description also
 * names an FGT label next to the register.
 */
using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907
{
    [EnumDescription("Motor speed register selected by input PWM (see: tab 'Target speed')")]
    public enum MRSPCTSelector
    {
        /// <summary>
        /// Each value is the register number minus two, e.g. MRSPCT5 = 3 and MRSPCT10 = 8.
        /// </summary>
        [EnumDescription("MRSPCT2  (FGT0)")] MRSPCT2 = 0,
        [EnumDescription("MRSPCT3  (FGT1)")] MRSPCT3 = 1,
        [EnumDescription("MRSPCT4  (FGT2)")] MRSPCT4 = 2,
        [EnumDescription("MRSPCT5  (FGT3)")] MRSPCT5 = 3,
        [EnumDescription("MRSPCT6  (FGT4)")] MRSPCT6 = 4,
        [EnumDescription("MRSPCT7  (FGT5)")] MRSPCT7 = 5,
        [EnumDescription("MRSPCT8  (FGT6)")] MRSPCT8 = 6,
        [EnumDescription("MRSPCT9  (FGT7)")] MRSPCT9 = 7,
        [EnumDescription("MRSPCT10 (FGT9)")] MRSPCT10 = 8
    }
}
