/*
 * On a checksum error, 0 keeps the motor running and 1 stops it.
 */
using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    [EnumDescription("RCSMPMD: Motor rotation at checksum error")]
    public enum RCSMPMD {
        [EnumDescription("Keep running")]
        run = 0,
        [EnumDescription("Stop")]
        stop = 1,
    }
}
