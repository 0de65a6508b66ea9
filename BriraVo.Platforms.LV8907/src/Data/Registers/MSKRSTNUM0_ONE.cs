/*
 * Maps the values 0 to 15 of the 1-window energization width setting to enum members, each with a
 * display label in degrees.
 */
using BriraVo.Common.Attributes;


namespace BriraVo.Platforms.LV8907.Data.Registers {
    [EnumDescription("MSKRSTNUM0_ONE: Energization width for 1-window")]
    public enum MSKRSTNUM0_ONE {
        /// <summary>
        /// Values 0 to 7 rise from 15.00 degrees by 3.75 per step, so deg4 = 15.00 + 4 × 3.75 =
        /// 30.00.
        /// </summary>
        [EnumDescription("15.00deg")]
        deg0 = 0,
        [EnumDescription("18.75deg")]
        deg1 = 1,
        [EnumDescription("22.50deg")]
        deg2 = 2,
        [EnumDescription("26.25deg")]
        deg3 = 3,
        [EnumDescription("30.00deg")]
        deg4 = 4,
        [EnumDescription("33.75deg")]
        deg5 = 5,
        [EnumDescription("37.50deg")]
        deg6 = 6,
        [EnumDescription("41.25deg")]
        deg7 = 7,
        /// <summary>
        /// From deg8 on, the labeled steps are smaller, ending at 56.05 degrees for deg15.
        /// </summary>
        [EnumDescription("43.10deg")]
        deg8 = 8,
        [EnumDescription("44.95deg")]
        deg9 = 9,
        [EnumDescription("46.80deg")]
        deg10 = 10,
        [EnumDescription("48.65deg")]
        deg11 = 11,
        [EnumDescription("50.05deg")]
        deg12 = 12,
        [EnumDescription("52.35deg")]
        deg13 = 13,
        [EnumDescription("54.20deg")]
        deg14 = 14,
        [EnumDescription("56.05deg")]
        deg15 = 15,
    }
}
