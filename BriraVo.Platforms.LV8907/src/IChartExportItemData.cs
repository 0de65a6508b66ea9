/*
 * Contract for one timestamped chart sample holding four double readings, all readable and
 * settable.
 */
using System;

namespace BriraVo.Platforms.LV8907
{
    public interface IChartExportItemData
    {
        DateTime DateTime { get; set; }
        double PWMIN { get; set; }
        double Speed { get; set; }
        double LeadAngle { get; set; }
        double SSW { get; set; }
    }
}
