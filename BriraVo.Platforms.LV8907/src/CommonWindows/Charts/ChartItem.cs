/*
 * One chart sample that pairs a nullable value with its DateTime category.
 */
using System;

namespace BriraVo.Platforms.LV8907.CommonWindows.Charts
{
    public class ChartItem
    {
        public double? Value { get; set; }
        public DateTime Category { get; set; }
    }
}
