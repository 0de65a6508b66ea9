/*
 * Eight criteria for deceleration FG error detection, each a multiplier applied to the previous 60
 * electrical-degree period.
 */
namespace BriraVo.Platforms.LV8907.Data.Registers
{
    using BriraVo.Common.Attributes;

    [EnumDescription("FGERDEC: deceleration FG error detection criteria")]
    public enum FGERDEC
    {
        /// <summary>
        /// Multipliers grow in 0.25 steps from 1.25 at 0x00 to 2.0 at 0x03, then jump to 3, 4, 6
        /// and 8 for 0x04 through 0x07.
        /// </summary>
        [EnumDescription("Previous 60 elec. deg. period x 1.25")]
        FGERDEC0 = 0x00,
        [EnumDescription("Previous 60 elec. deg. period x 1.50")]
        FGERDEC1 = 0x01,
        [EnumDescription("Previous 60 elec. deg. period x 1.75")]
        FGERDEC2 = 0x02,
        [EnumDescription("Previous 60 elec. deg. period x 2.0")]
        FGERDEC3 = 0x03,
        [EnumDescription("Previous 60 elec. deg. period x 3.0")]
        FGERDEC4 = 0x04,
        [EnumDescription("Previous 60 elec. deg. period x 4.0")]
        FGERDEC5 = 0x05,
        [EnumDescription("Previous 60 elec. deg. period x 6.0")]
        FGERDEC6 = 0x06,
        [EnumDescription("Previous 60 elec. deg. period x 8.0")]
        FGERDEC7 = 0x07
    };
}
