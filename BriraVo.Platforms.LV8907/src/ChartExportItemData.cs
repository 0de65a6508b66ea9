using System;

namespace BriraVo.Platforms.LV8907
{
    /// <summary>
    /// One exported chart sample; Icc comes last, after the columns of IChartExportItemData.
    /// </summary>
    public class ChartExportItemData : IChartExportItemData
    {
        public DateTime DateTime { get; set; }
        public double PWMIN { get; set; }
        public double Speed { get; set; }
        public double LeadAngle { get; set; }
        public double SSW { get; set; }
        public double Icc { get; set; }
    }
}
