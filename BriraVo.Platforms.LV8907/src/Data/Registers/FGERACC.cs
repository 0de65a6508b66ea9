/*
 * Sixteen criteria for acceleration FG error detection, each naming how many BEMF zero-cross
 * detections count; the count is the code plus one, so the codes span 0x00 through 0x0f.
 */
namespace BriraVo.Platforms.LV8907.Data.Registers
{
    using BriraVo.Common.Attributes;

    [EnumDescription("FGERACC: acceleration FG error detection criteria")]
    public enum FGERACC
    {
        /// <summary>
        /// Code 0x00 means a single detection, so the number in each member name runs one ahead of
        /// its value.
        /// </summary>
        [EnumDescription("1 time BEMF zero-cross detection")]
        time1 = 0x00,
        [EnumDescription("2 times BEMF zero-cross detection")]
        time2 = 0x01,
        [EnumDescription("3 times BEMF zero-cross detection")]
        time3 = 0x02,
        [EnumDescription("4 times BEMF zero-cross detection")]
        time4 = 0x03,
        [EnumDescription("5 times BEMF zero-cross detection")]
        time5 = 0x04,
        [EnumDescription("6 times BEMF zero-cross detection")]
        time6 = 0x05,
        [EnumDescription("7 times BEMF zero-cross detection")]
        time7 = 0x06,
        [EnumDescription("8 times BEMF zero-cross detection")]
        time8 = 0x07,
        [EnumDescription("9 times BEMF zero-cross detection")]
        time9 = 0x08,
        [EnumDescription("10 times BEMF zero-cross detection")]
        time10 = 0x09,
        [EnumDescription("11 times BEMF zero-cross detection")]
        time11 = 0x0a,
        [EnumDescription("12 times BEMF zero-cross detection")]
        time12 = 0x0b,
        [EnumDescription("13 times BEMF zero-cross detection")]
        time13 = 0x0c,
        [EnumDescription("14 times BEMF zero-cross detection")]
        time14 = 0x0d,
        /// <summary>
        /// Example: time15 is 0x0e, which is 14 plus one detections, and 0x0f, the largest code
        /// here, gives 16.
        /// </summary>
        [EnumDescription("15 times BEMF zero-cross detection")]
        time15 = 0x0e,
        [EnumDescription("16 times BEMF zero-cross detection")]
        time16 = 0x0f
    };
}
