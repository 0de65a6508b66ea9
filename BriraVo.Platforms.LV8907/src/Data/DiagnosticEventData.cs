namespace BriraVo.Platforms.LV8907.Data
{
    /// <summary>
    /// A diagnostic flag and whether it reports a fault.
    /// </summary>
    public class DiagnosticEventData
    {
        public DiagnosticType Type { get; set; }
        public bool IsFault { get; set; }
    }
}
