/*
 * Maps 0 to 3 to the RDA clear speed, RDA_DET plus RDA_DET divided by 2^(4 − n), so HYS2 clears at
 * RDA_DET × 1.25.
 */
using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers {
    [EnumDescription("RDA_HYS: RDA Clear Speed")]
    public enum RDA_HYS {
        [EnumDescription(" RDA_DET + RDA_DET x 1/16 ")]
        HYS0 = 0,
        [EnumDescription(" RDA_DET + RDA_DET x 1/8 ")]
        HYS1 = 1,
        [EnumDescription(" RDA_DET + RDA_DET x 1/4 ")]
        HYS2 = 2,
        [EnumDescription(" RDA_DET + RDA_DET x 1/2 ")]
        HYS3 = 3,
    }
}
