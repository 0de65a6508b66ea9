/*
 * Maps 0 to 3 to recovery times from abnormal speed: 0 means 0 s, then 5 s doubling per step, so
 * RCVTM3 gives 20 s.
 */
using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    [EnumDescription("RCVTM: Recovery time from abnormal speed")]
    public enum RCVTM {
        [EnumDescription("0s")]
        RCVTM0 = 0,
        [EnumDescription("5s")]
        RCVTM1 = 1,
        [EnumDescription("10s")]
        RCVTM2 = 2,
        [EnumDescription("20s")]
        RCVTM3 = 3,
    }
}
