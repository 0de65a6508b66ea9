/*
 * Maps the values 0 to 15 of the 2-window energization width setting to members whose labels give
 * the width in degrees.
 */
using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    [EnumDescription("MSKRSTNUM0_TWO: Energization width for 2-window")]
    public enum MSKRSTNUM0_TWO {
        /// <summary>
        /// Values 0 to 7 step by 3.75 degrees from 15.00, so deg2 = 15.00 + 2 × 3.75 = 22.50.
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
        /// Above deg7 the labels grow in smaller steps, reaching 56.05 degrees at deg15.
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
