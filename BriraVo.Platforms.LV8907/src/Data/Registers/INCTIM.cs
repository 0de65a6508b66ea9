/*
 * Eight soft start ramp durations, where each description holds three times, one for each
 * SSTART_SEL choice of 24%, 54% and 80%.
 */
namespace BriraVo.Platforms.LV8907.Data.Registers
{
    using BriraVo.Common.Attributes;

    [EnumDescription("INCTIM: Soft start ramp duration when SSTART_SEL 24% | 54% | 80%")]
    public enum INCTIM
    {
        [EnumDescription(" 0.2ms | 0.10s | 0.15s ")]
        inctim000 = 0x00,
        /// <summary>
        /// Example: inctim001 (0x01) lasts 0.48s at 24%, 0.50s at 54% and 0.76s at 80%; the member
        /// names spell the code in binary.
        /// </summary>
        [EnumDescription(" 0.48s |  0.50s | 0.76s ")]
        inctim001 = 0x01,
        [EnumDescription(" 0.96s |  1.00s | 1.52s ")]
        inctim010 = 0x02,
        [EnumDescription(" 1.50s |  1.50s | 2.28s ")]
        inctim011 = 0x03,
        [EnumDescription(" 2.00s |  2.00s | 3.04s ")]
        inctim100 = 0x04,
        [EnumDescription(" 3.00s |  3.00s | 4.56s ")]
        inctim101 = 0x05,
        [EnumDescription(" 5.00s |  5.00s | 7.60s ")]
        inctim110 = 0x06,
        [EnumDescription("10.00s | 10.00s | 15.2s ")]
        inctim111 = 0x07
    }
}
