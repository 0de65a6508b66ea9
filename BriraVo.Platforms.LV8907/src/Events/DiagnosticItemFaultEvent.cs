using BriraVo.Common.Infrastructure;
using BriraVo.Platforms.LV8907.Data;

namespace BriraVo.Platforms.LV8907.Events
{
    /// <summary>
    /// A diagnostic flag of the status registers changed.
    /// </summary>
    public class DiagnosticItemFaultEvent : AsyncPubSubEvent<DiagnosticEventData>
    {
    }
}
