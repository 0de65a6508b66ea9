/*
 * Maps the values 0 to 15 of the over-current detection mask time to members whose labels are bare
 * numbers with no unit.
 */
using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    [EnumDescription("OCMASK: Over-current detection Mask time setting")]
    public enum OCMASK {
        /// <summary>
        /// Each label is 0.2 times (value + 1), so Opt09 stores 9 and reads 10 × 0.2 = 2.0; the
        /// member number matches the stored value, not the label.
        /// </summary>
        [EnumDescription("0.2")]
        Opt00 = 0,
        [EnumDescription("0.4")]
        Opt01 = 1,
        [EnumDescription("0.6")]
        Opt02 = 2,
        [EnumDescription("0.8")]
        Opt03 = 3,
        [EnumDescription("1.0")]
        Opt04 = 4,
        [EnumDescription("1.2")]
        Opt05 = 5,
        [EnumDescription("1.4")]
        Opt06 = 6,
        [EnumDescription("1.6")]
        Opt07 = 7,
        [EnumDescription("1.8")]
        Opt08 = 8,
        [EnumDescription("2.0")]
        Opt09 = 9,
        [EnumDescription("2.2")]
        Opt10 = 10,
        [EnumDescription("2.4")]
        Opt11 = 11,
        [EnumDescription("2.6")]
        Opt12 = 12,
        [EnumDescription("2.8")]
        Opt13 = 13,
        [EnumDescription("3.0")]
        Opt14 = 14,
        [EnumDescription("3.2")]
        Opt15 = 15,
    }

}
