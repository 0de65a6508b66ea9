/*
 * Maps 0 to 3 to VS and VDH over-voltage detection times doubling from 0.8 us; member names spell
 * the time, so Time32 stores 2.
 */
using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    [EnumDescription("OVPMASK: VS, VDH over voltage detection time setting")]
    public enum OVPMASK {
        [EnumDescription("0.8 [us]")]
        Time08 = 0,
        [EnumDescription("1.6 [us]")]
        Time16 = 1,
        [EnumDescription("3.2 [us]")]
        Time32 = 2,
        [EnumDescription("6.4 [us]")]
        Time64 = 3,
    }
}
