/*
 * Enumerations for the demo controls and for the kinds of fault, with each member tagged with an
 * EnumDescription text for display. The three demo enumerations have explicit values 0 to 3.
 * SystemViewModel casts them to int and passes them to StartDemoCommand, so those numbers are what
 * the command receives.
 */
using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data
{
    [EnumDescription("Step of duty cycle change:")]
    public enum DemoRamp
    {
        /// <summary>
        /// Each step doubles the described duty change, from 0.4% at value 0 to 3.2% at value 3.
        /// </summary>
        [EnumDescription("0.4%")] d4 = 0,
        [EnumDescription("0.8%")] d8 = 1,
        [EnumDescription("1.6%")] d16 = 2,
        [EnumDescription("3.2%")] d32 = 3,
    }

    [EnumDescription("Start delay time:")]
    public enum DemoStartDelay
    {
        /// <summary>
        /// Delays grow with the value, from 0.5s at 0 to 30s at 3.
        /// </summary>
        [EnumDescription("0.5s")] STDLY0 = 0,
        [EnumDescription("3s")] STDLY1 = 1,
        [EnumDescription("10s")] STDLY2 = 2,
        [EnumDescription("30s")] STDLY3 = 3,
    }

    [EnumDescription("Interval time:")]
    public enum DemoTimer
    {
        [EnumDescription("1s")] INTVL0 = 0,
        [EnumDescription("2s")] INTVL1 = 1,
        [EnumDescription("4s")] INTVL2 = 2,
        [EnumDescription("8s")] INTVL3 = 3,
    }

    /// <summary>
    /// No member has an explicit value, so each takes its position counting from zero, and
    /// inserting or reordering a member shifts every later number.
    /// </summary>
    public enum DiagnosticType
    {
        [EnumDescription("Locked rotor")] CPO,
        [EnumDescription("External OT")] THPO,
        [EnumDescription("FET short circuit")] FSPO,
        [EnumDescription("VGL under voltage")] VGLLVPO,
        [EnumDescription("CHP under voltage")] CHPLVPO,
        [EnumDescription("VS over voltage")] VSOVPO,
        [EnumDescription("VS under voltage")] VSLVPO,
        [EnumDescription("Over current error")] OCPO,
        [EnumDescription("PWM input fault")] PWMPO,
        [EnumDescription("VCC under voltage")] VCLVPO,
        [EnumDescription("Reg. check-sum error")] RCSMPO,
        [EnumDescription("Motor open detect")] OOPO,
        [EnumDescription("Current limit")] CLDO,
        [EnumDescription("Watchdog timeout")] WDTPO,
        [EnumDescription("Tj over temp.")] THSPO,
        [EnumDescription("Tj OT warning")] THWPO,
        [EnumDescription("OTP data all 0")] OTPAZ,
        [EnumDescription("Reg data all 0")] REGAZ,
        [EnumDescription("FG error protection")] FGERPO,
        [EnumDescription("Loss of speed lock")] SPCO,
        [EnumDescription("Startup operation")] STUPO,
        [EnumDescription("VDH over voltage")] VDHOVPO,
        [EnumDescription("")] st6,
        [EnumDescription("")] st7,
    }
}
