/*
 * Register option enumerations whose numeric values are the settings, each member carrying an
 * EnumDescription text for display. Every type except DIAGS also has a type-level description
 * naming the register field. Value order matters: in several enums the described quantity falls as
 * the value rises, and the meaning of 0 and 1 differs between enums with similar member names.
 */
using BriraVo.Common.Attributes;

namespace BriraVo.Platforms.LV8907.Data.Registers
{
    [EnumDescription("AMP: Output current")]
    public enum AMP
    {
        [EnumDescription("1A")] A1 = 0,
        [EnumDescription("2A")] A2 = 1,
    }

    [EnumDescription("ATSYNCOFF: Automatic synchronous rectification off ")]
    public enum ATSYNCOFF
    {
        /// <summary>
        /// Here Enable is 0 and Disable is 1, while BRK, CLREFEN_ROT and CLREFEN_STOP put their
        /// enabling member at 1, so compare by member rather than by number.
        /// </summary>
        [EnumDescription("Enable")] enable = 0,
        [EnumDescription("Disable")] disable = 1,
    }

    [EnumDescription("BRK: Brake at input duty cycle < DUTY_L")]
    public enum BRK
    {
        [EnumDescription("no brake")] disable = 0,
        [EnumDescription("brake")] enable = 1,
    }

    [EnumDescription("CLDOEN: Current limit detection output enable")]
    public enum CLDOEN
    {
        [EnumDescription("Report error")] CLDOEN0 = 0,
        [EnumDescription("Mask error")] CLDOEN1 = 1,
    }

    [EnumDescription("CLDWNOFF: Output duty limitation off for CL")]
    public enum CLDWNOFF
    {
        [EnumDescription("The function ON")] cldon = 0,
        [EnumDescription("The function OFF")] cldoff = 1,
    }

    [EnumDescription("CLMASK: Current limit mask time setting")]
    public enum CLMASK
    {
        /// <summary>
        /// The described time rises by 0.2 per step, so value n reads 0.2 times (n + 1). For
        /// example, Opt04 = 4 reads 1.0 and Opt15 = 15 reads 3.2.
        /// </summary>
        [EnumDescription("0.2")] Opt00 = 0,
        [EnumDescription("0.4")] Opt01 = 1,
        [EnumDescription("0.6")] Opt02 = 2,
        [EnumDescription("0.8")] Opt03 = 3,
        [EnumDescription("1.0")] Opt04 = 4,
        [EnumDescription("1.2")] Opt05 = 5,
        [EnumDescription("1.4")] Opt06 = 6,
        [EnumDescription("1.6")] Opt07 = 7,
        [EnumDescription("1.8")] Opt08 = 8,
        [EnumDescription("2.0")] Opt09 = 9,
        [EnumDescription("2.2")] Opt10 = 10,
        [EnumDescription("2.4")] Opt11 = 11,
        [EnumDescription("2.6")] Opt12 = 12,
        [EnumDescription("2.8")] Opt13 = 13,
        [EnumDescription("3.0")] Opt14 = 14,
        [EnumDescription("3.2")] Opt15 = 15,
    }

    [EnumDescription("CLMSPD: Output duty limitation speed setting for CL")]
    public enum CLMSPD
    {
        [EnumDescription("0.1%")] clmspd0 = 0,
        [EnumDescription("1.3%")] clmspd1 = 1,
        [EnumDescription("2.5%")] clmspd2 = 2,
        [EnumDescription("5.07%")] clmspd3 = 3,
    }

    [EnumDescription("CLREFEN_ROT: Current limitter operation in free-run status")]
    public enum CLREFEN_ROT
    {
        [EnumDescription("Disable")] disable = 0,
        [EnumDescription("Enable")] enable = 1,
    }

    [EnumDescription("CLREFEN_STOP: Current limitter operation in stop status")]
    public enum CLREFEN_STOP
    {
        [EnumDescription("Disable")] disable = 0,
        [EnumDescription("Enable")] enable = 1,
    }

    [EnumDescription("CLSEL: Current limit threshold voltage setting")]
    public enum CLSEL
    {
        /// <summary>
        /// Value 0 carries the 50mV description and value 1 the 100mV one.
        /// </summary>
        [EnumDescription("Threshold voltage 50mV")] thvH = 0,
        [EnumDescription("Threshold voltage 100mV")] thvL = 1,
    }

    [EnumDescription("CL_ASYNC: rectify mode selection at limit current")]
    public enum CL_ASYNC
    {
        [EnumDescription("synchronous rectification")] sync = 0,
        [EnumDescription("diode rectification")] async = 1,
    }

    [EnumDescription("CL_SKIP: driver-off period at limit current")]
    public enum CL_SKIP
    {
        [EnumDescription("one cycle")] oneCycle = 0,
        [EnumDescription("two cycles")] twoCycles = 1,
    }

    [EnumDescription("CPEN: Error and warning mask Motor block protection")]
    public enum CPEN
    {
        [EnumDescription("Disable")] MaskDisable = 0,
        [EnumDescription("Enable")] MaskEnable = 1,
    }

    [EnumDescription("CPLT: Locked rotor recovery mode")]
    public enum CPLT
    {
        [EnumDescription("Auto recover after a motor block")] Auto = 0,
        [EnumDescription("Latch the IC off after a motor block")] Latch = 1,
    }

    [EnumDescription("CPTM: Open loop startup timeout")]
    public enum CPTM
    {
        /// <summary>
        /// Each description holds two numbers. The first is 0.42 times (n + 1) and the second is
        /// eight times the first, e.g. Opt03 = 3 reads 1.68 and 13.44.
        /// </summary>
        [EnumDescription("0.42, 3.36")] Opt00 = 0,
        [EnumDescription("0.84, 6.72")] Opt01 = 1,
        [EnumDescription("1.26, 10.08")] Opt02 = 2,
        [EnumDescription("1.68, 13.44")] Opt03 = 3,
        [EnumDescription("2.10, 16.80")] Opt04 = 4,
        [EnumDescription("2.52, 20.16")] Opt05 = 5,
        [EnumDescription("2.94, 23.52")] Opt06 = 6,
        [EnumDescription("3.36, 26.88")] Opt07 = 7,
        [EnumDescription("3.78, 30.24")] Opt08 = 8,
        [EnumDescription("4.20, 33.60")] Opt09 = 9,
        [EnumDescription("4.62, 36.96")] Opt10 = 10,
        [EnumDescription("5.04, 40.32")] Opt11 = 11,
        [EnumDescription("5.46, 43.68")] Opt12 = 12,
        [EnumDescription("5.88, 47.04")] Opt13 = 13,
        [EnumDescription("6.30, 50.40")] Opt14 = 14,
        [EnumDescription("6.72, 53.76")] Opt15 = 15,
    }

    [EnumDescription("CRMASK: Reverse current detection mask time")]
    public enum CRMASK
    {
        /// <summary>
        /// This runs opposite to CLMASK: value n reads 3.2 minus 0.2 times n, so Opt10 = 10 reads
        /// 1.2 and Opt15 = 15 reads 0.2.
        /// </summary>
        [EnumDescription("3.2")] Opt00 = 0,
        [EnumDescription("3.0")] Opt01 = 1,
        [EnumDescription("2.8")] Opt02 = 2,
        [EnumDescription("2.6")] Opt03 = 3,
        [EnumDescription("2.4")] Opt04 = 4,
        [EnumDescription("2.2")] Opt05 = 5,
        [EnumDescription("2.0")] Opt06 = 6,
        [EnumDescription("1.8")] Opt07 = 7,
        [EnumDescription("1.6")] Opt08 = 8,
        [EnumDescription("1.4")] Opt09 = 9,
        [EnumDescription("1.2")] Opt10 = 10,
        [EnumDescription("1.0")] Opt11 = 11,
        [EnumDescription("0.8")] Opt12 = 12,
        [EnumDescription("0.6")] Opt13 = 13,
        [EnumDescription("0.4")] Opt14 = 14,
        [EnumDescription("0.2")] Opt15 = 15,
    }

    [EnumDescription("DDUTYSEL: Output duty difference limitation")]
    public enum DDUTYSEL
    {
        /// <summary>
        /// Value 0 means no limitation, and from value 1 the described limit falls by about 2.5%
        /// per step, from 20.3% down to 5.1% at value 7.
        /// </summary>
        [EnumDescription("No limitation")] ddutysel0 = 0,
        [EnumDescription("20.3%")] ddutysel1 = 1,
        [EnumDescription("17.8%")] ddutysel2 = 2,
        [EnumDescription("15.2%")] ddutysel3 = 3,
        [EnumDescription("12.7%")] ddutysel4 = 4,
        [EnumDescription("10.2%")] ddutysel5 = 5,
        [EnumDescription("7.6%")] ddutysel6 = 6,
        [EnumDescription("5.1%")] ddutysel7 = 7,
    }

    public enum DIAGS
    {
        /// <summary>
        /// Unlike the other register enums here, this type has no type-level description, only
        /// member descriptions.
        /// </summary>
        [EnumDescription("Normal")] Normal = 0,
        [EnumDescription("Failure Condition")] Fail = 1,
    }

    [EnumDescription("DIAGSEL: DIAG pin polarity")]
    public enum DIAGSEL
    {
        [EnumDescription("Active low")] Low = 0,
        [EnumDescription("Active high")] High = 1,
    }

    [EnumDescription("DLTO: DIAG pin assignment")]
    public enum DLTO
    {
        [EnumDescription("Report any non-masked faults")] AnyNonMasked = 0,
        [EnumDescription("Report only latched faults")] Latched = 1,
    }

    [EnumDescription("DRVMODE: drive mode")]
    public enum DRVMODE
    {
        /// <summary>
        /// The values split as two bits: bit 1 picks the side (0 low, 2 high) and bit 0 picks
        /// synchronous rectification. For example, HSsync = 3 is high side plus synchronous.
        /// </summary>
        [EnumDescription("Low side asynchronous rectify")] LSasync = 0,
        [EnumDescription("Low side synchronous rectify")] LSsync = 1,
        [EnumDescription("High side asynchronous rectify")] HSasync = 2,
        [EnumDescription("High side synchronous rectify")] HSsync = 3
    }

    [EnumDescription("DRV_TYPE: Driver type")]
    public enum DRV_TYPE
    {
        [EnumDescription("On-chip driver")] Driver = 0,
        [EnumDescription("Pre-driver")] Predriver = 1,
    }

    [EnumDescription("DSTEPSEL: Ramp on speed control changes")]
    public enum DSTEPSEL
    {
        /// <summary>
        /// From value 1 on, each step divides both the percentage and the rpm maximum by four,
        /// going from 25% and 4096rpm to 6.25% and 1024rpm, then 1.5625% and 256rpm.
        /// </summary>
        [EnumDescription("0% and max 32776rpm")] dstepsel0 = 0,
        [EnumDescription("25% and max 4096rpm")] dstepsel1 = 1,
        [EnumDescription("6.25% and max 1024rpm")] dstepsel2 = 2,
        [EnumDescription("1.5625% and max 256rpm")] dstepsel3 = 3,
    }

    [EnumDescription("DTIME: Dead time of inverter (driver | pre-driver)")]
    public enum DTIME
    {
        /// <summary>
        /// Each description gives two times separated by "|", the first for the on-chip driver and
        /// the second for the pre-driver, matching the two DRV_TYPE choices. Values 2 and 3 are
        /// marked RAM only.
        /// </summary>
        [EnumDescription("125ns |  375ns")] dtime0 = 0,
        [EnumDescription("250ns |  500ns")] dtime1 = 1,
        [EnumDescription("500ns |  750ns (RAM only)")] dtime2 = 2,
        [EnumDescription("  0ns | 1000ns (RAM only)")] dtime3 = 3,
    }

    [EnumDescription("DUTY_OVRD: Override input PWM duty cycle by register")]
    public enum DUTY_OVRD
    {
        [EnumDescription("Disable")] Disable = 0,
        [EnumDescription("Enable")] Enable = 1,
    }

    [EnumDescription("DUTY_S: Crowbar profile under low duty cycle PWM input")]
    public enum DUTY_S
    {
        /// <summary>
        /// Value 0 keeps TAG_L, values 1 to 14 stop below a threshold that rises by about 2% per
        /// step, and value 15 defers to DUTY_L instead of a fixed percentage.
        /// </summary>
        [EnumDescription("keep TAG_L")] keep = 0,
        [EnumDescription("stop under 2.0%")] duty_s1 = 1,
        [EnumDescription("stop under 3.9%")] duty_s2 = 2,
        [EnumDescription("stop under 5.9%")] duty_s3 = 3,
        [EnumDescription("stop under 7.8%")] duty_s4 = 4,
        [EnumDescription("stop under 9.8%")] duty_s5 = 5,
        [EnumDescription("stop under 11.8%")] duty_s6 = 6,
        [EnumDescription("stop under 13.7%")] duty_s7 = 7,
        [EnumDescription("stop under 15.7%")] duty_s8 = 8,
        [EnumDescription("stop under 17.6%")] duty_s9 = 9,
        [EnumDescription("stop under 19.6%")] duty_s10 = 10,
        [EnumDescription("stop under 21.6%")] duty_s11 = 11,
        [EnumDescription("stop under 23.5%")] duty_s12 = 12,
        [EnumDescription("stop under 25.5%")] duty_s13 = 13,
        [EnumDescription("stop under 27.5%")] duty_s14 = 14,
        [EnumDescription("stop under DUTY_L")] duty_s_duty_l = 15,
    }

    [EnumDescription("DWNSET: Drive mode change at drastic speed down")]
    public enum DWNSET
    {
        [EnumDescription("no change: keep sysncronous rectification")] Normal = 0,
        [EnumDescription("change to asynchronous rectification")] SyncOff = 1,
    }

    [EnumDescription("ENDPWM: Maximum output duty cycle of soft start release")]
    public enum ENDPWM
    {
        [EnumDescription("24%")] ENDPWM0 = 0,
        [EnumDescription("80% or 54%")] ENDPWM1 = 1,
    }

    [EnumDescription("FAB: fab ID")]
    public enum FAB
    {
        [EnumDescription("FAB 0")] FAB0 = 0,
        [EnumDescription("FAB 1")] FAB1 = 1,
    }
}
