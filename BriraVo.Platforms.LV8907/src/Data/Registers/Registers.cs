/*
 * Register bit-field settings are held here as enumerations, one enum per field. Each enum carries
 * an EnumDescription giving the field name and meaning, and each member carries the text for that
 * setting. Members without an explicit value are numbered 0, 1, 2 in declaration order, so a
 * member's position is its numeric value. In enums that assign values explicitly, position and
 * value can part ways, as in TACHSEL and VCEN. Polarity is not uniform: several enums put Enable
 * at 0 and Disable at 1.
 */
using BriraVo.Common.Attributes;
using System.Linq;

namespace BriraVo.Platforms.LV8907.Data.Registers
{
	/*************************************************
	 * Enums
	 *************************************************/

	[EnumDescription("RDA_MASK: RDA Mask duty")]
	public enum RDA_MASK
	{
		/// <summary>
		/// Duty rises by 4% per step, so member n means 4*n percent: RDAMASK0 is 0% and RDAMASK15
		/// is 15*4 = 60%.
		/// </summary>
		[EnumDescription("0%")]
		RDAMASK0,
		[EnumDescription("4%")]
		RDAMASK1,
		[EnumDescription("8%")]
		RDAMASK2,
		[EnumDescription("12%")]
		RDAMASK3,
		[EnumDescription("16%")]
		RDAMASK4,
		[EnumDescription("20%")]
		RDAMASK5,
		[EnumDescription("24%")]
		RDAMASK6,
		[EnumDescription("28%")]
		RDAMASK7,
		[EnumDescription("32%")]
		RDAMASK8,
		[EnumDescription("36%")]
		RDAMASK9,
		[EnumDescription("40%")]
		RDAMASK10,
		[EnumDescription("44%")]
		RDAMASK11,
		[EnumDescription("48%")]
		RDAMASK12,
		[EnumDescription("52%")]
		RDAMASK13,
		[EnumDescription("56%")]
		RDAMASK14,
		[EnumDescription("60%")]
		RDAMASK15,
	}

	/// <summary>
	/// Nop is 0 and Recalc is 1, the same 0 = off, 1 = on layout as RECALC_EN below.
	/// </summary>
	[EnumDescription("RECALC: Execute Recalcuration of interpolation")]
	public enum RECALC
	{
		[EnumDescription("nop")]
		Nop,
		[EnumDescription("Recalc")]
		Recalc,
	}

	[EnumDescription("RECALC_EN: Enable Recalcuration of interpolation")]
	public enum RECALC_EN
	{
		[EnumDescription("Disable")]
		Disable,
		[EnumDescription("Enable")]
		Enable,
	}

	[EnumDescription("REGSEL: Enable regulator 'VCC' voltage selection")]
	public enum REGSEL
	{
		/// <summary>
		/// Low is 0 and selects 3.3V; High is 1 and selects 5V.
		/// </summary>
		[EnumDescription("3.3V")]
		Low,
		[EnumDescription("5V")]
		High,
	}

	[EnumDescription("RELLEV: Soft start release condition")]
	public enum RELLEV
	{
		[EnumDescription("54% duty cycle (97% of target rpm)")]
		RELLEV0,
		[EnumDescription("80% duty cycle (500rpm)")]
		RELLEV1,
	}

	[EnumDescription("RESTART_INT: Motor lock protection period")]
	public enum RESTART_INT
	{
		/// <summary>
		/// Codes 0 to 3 give 3.5, 5.5, 7.7 and 9.0 s, so the steps are uneven and the period cannot
		/// be worked out from the code by a fixed increment.
		/// </summary>
		[EnumDescription("3.5s")]
		int0,
		[EnumDescription("5.5s")]
		int1,
		[EnumDescription("7.7s")]
		int2,
		[EnumDescription("9.0s")]
		int3,
	}

	[EnumDescription("SACF: Last SPI access status")]
	public enum SACF
	{
		/// <summary>
		/// OK is 0 and Failed is 1, so a zero value reads as success.
		/// </summary>
		[EnumDescription("OK")]
		OK,
		[EnumDescription("Failed")]
		Failed,
	}

	[EnumDescription("SCEN: Speed feedback control")]
	public enum SCEN
	{
		/// <summary>
		/// Inverted polarity: Enable is 0 and Disable is 1, unlike RECALC_EN or SSTEN, so 1 must
		/// not be treated as on for this field.
		/// </summary>
		[EnumDescription("Enable")]
		Enable,
		[EnumDescription("Disable")]
		Disable,
	}

	[EnumDescription("SLEEP_EN: sleep mode")]
	public enum SLEEP_EN
	{
		[EnumDescription("disable")]
		disable,
		[EnumDescription("enable")]
		enable,
	}

	[EnumDescription("SLMD: Sinusoidal vs. trapezoidal drive mode")]
	public enum SLMD
	{
		[EnumDescription("Trapezoidal 120 degree")]
		Trapezoidal,
		[EnumDescription("Sinusoidal with BEMF windows")]
		Sinusoidal,
	}

	[EnumDescription("SMOD")]
	public enum SMOD
	{
		/// <summary>
		/// The eight members take 0 to 7; Sleep (0) and sleep (7) are separate members that differ
		/// only in letter case, and codes 3 and 4 are listed as N/A.
		/// </summary>
		[EnumDescription("SMOD: Sleep mode 0")]
		Sleep,
		[EnumDescription("SMOD: Device start up time")]
		Startup,
		[EnumDescription("SMOD: Standby mode")]
		Standby,
		[EnumDescription("SMOD: N/A 3")]
		NA3,
		[EnumDescription("SMOD: N/A 4")]
		NA4,
		[EnumDescription("SMOD: Normal mode w/o FG output")]
		NormalwoFG,
		[EnumDescription("SMOD: Normal mode w/ FG output")]
		NormalwFG,
		[EnumDescription("SMOD: Sleep mode 7")]
		sleep,
	}

	[EnumDescription("SPCFG: Selects speed feedback loop calculation period")]
	public enum SPCFG
	{
		[EnumDescription("Calculate per 360 elec. deg.")]
		spcfg0,
		[EnumDescription("Calculate per 120 elec. deg.")]
		spcfg1,
	}

	[EnumDescription("SPD: Speed control")]
	public enum SPD
	{
		[EnumDescription("Open loop")]
		Open,
		[EnumDescription("Closed loop")]
		Closed,
	}

	[EnumDescription("SPIINSEL: Input duty source selection")]
	public enum SPIINSEL
	{
		[EnumDescription("PWM input taken from pin: HVPIN or LVPIN")]
		fromPin,
		[EnumDescription("PWM input taken through register PWMDTIN")]
		fromRegister,
	}

	[EnumDescription("SROFFT: Synchronous rectification off time")]
	public enum SROFFT
	{
		/// <summary>
		/// Member n means 4*(n+1) FG, so srofft0 is 4 FG and srofft9 is 4*10 = 40 FG; no code gives
		/// 0.
		/// </summary>
		[EnumDescription("4 FG")]
		srofft0,
		[EnumDescription("8 FG")]
		srofft1,
		[EnumDescription("12 FG")]
		srofft2,
		[EnumDescription("16 FG")]
		srofft3,
		[EnumDescription("20 FG")]
		srofft4,
		[EnumDescription("24 FG")]
		srofft5,
		[EnumDescription("28 FG")]
		srofft6,
		[EnumDescription("32 FG")]
		srofft7,
		[EnumDescription("36 FG")]
		srofft8,
		[EnumDescription("40 FG")]
		srofft9,
		[EnumDescription("44 FG")]
		srofft10,
		[EnumDescription("48 FG")]
		srofft11,
		[EnumDescription("52 FG")]
		srofft12,
		[EnumDescription("56 FG")]
		srofft13,
		[EnumDescription("60 FG")]
		srofft14,
		[EnumDescription("64 FG")]
		srofft15,
	}

	[EnumDescription("SSCG: Charge pump spread spectrum")]
	public enum SSCG
	{
		[EnumDescription("Disable")]
		Disable,
		[EnumDescription("Enable")]
		Enable,
	}

	[EnumDescription("SSCGCN: SSCG clock setting")]
	public enum SSCGCN
	{
		/// <summary>
		/// The CPCLK count doubles per step, 2^n: sscgcn3 is 2^3 = 8 CLKs.
		/// </summary>
		[EnumDescription("Change CPCLK / 1 CLK")]
		sscgcn0,
		[EnumDescription("Change CPCLK / 2 CLKs")]
		sscgcn1,
		[EnumDescription("Change CPCLK / 4 CLKs")]
		sscgcn2,
		[EnumDescription("Change CPCLK / 8 CLKs")]
		sscgcn3,
	}

	[EnumDescription("SSCGDS: SSCG depth setting")]
	public enum SSCGDS
	{
		/// <summary>
		/// Depth doubles per step from 200 ns, 200*2^n: sscgds3 is 200*8 = 1600 ns.
		/// </summary>
		[EnumDescription("200 ns")]
		sscgds0,
		[EnumDescription("400 ns")]
		sscgds1,
		[EnumDescription("800 ns")]
		sscgds2,
		[EnumDescription("1600 ns")]
		sscgds3,
	}

	[EnumDescription("SSCGEN: Charge pump spread spectrum enable")]
	public enum SSCGEN
	{
		[EnumDescription("Off")]
		Off,
		[EnumDescription("On")]
		On,
	}

	[EnumDescription("SSTART_SEL: Maximum output duty cycle of soft start release")]
	public enum SSTART_SEL
	{
		/// <summary>
		/// Codes 0 to 3 give 0, 24, 54 and 80%, uneven steps that follow no fixed increment.
		/// </summary>
		[EnumDescription("0%")]
		SSTARTSEL0,
		[EnumDescription("24%")]
		SSTARTSEL1,
		[EnumDescription("54%")]
		SSTARTSEL2,
		[EnumDescription("80%")]
		SSTARTSEL3,
	}

	[EnumDescription("SSTEN: Soft-start function enable")]
	public enum SSTEN
	{
		[EnumDescription("Disable")]
		Disable,
		[EnumDescription("Enable")]
		Enable,
	}

	[EnumDescription("SS_SW_EN: Soft switch selection at soft start")]
	public enum SS_SW_EN
	{
		[EnumDescription("Soft start without soft switch")]
		en0,
		[EnumDescription("Soft start with soft switch")]
		en1,
	}

	[EnumDescription("SS_SW_SEL: Soft switch mask time")]
	public enum SS_SW_SEL
	{
		[EnumDescription("rise 2.5ms, fall 5ms")]
		SSSW0,
		[EnumDescription("rise 1.25ms, fall 2.5ms")]
		SSSW1,
	}

	[EnumDescription("STEPSEL: Ramp imposed on speed input step")]
	public enum STEPSEL
	{
		[EnumDescription("faster ramp")]
		PROT,
		[EnumDescription("slower ramp")]
		PROT2,
	}

	[EnumDescription("STSYNCEN: Synchronous rectification mode setting ")]
	public enum STSYNCEN
	{
		/// <summary>
		/// Enable is 0 and Disable is 1, the same inverted polarity as SCEN and SYNCEN.
		/// </summary>
		[EnumDescription("Enable")]
		enable,
		[EnumDescription("Disable")]
		disable,
	}

	[EnumDescription("STUPO: Startup status")]
	public enum STUPO
	{
		[EnumDescription("Startup mode")]
		Startup,
		[EnumDescription("Normal drive mode")]
		Normal,
	}

	[EnumDescription("ST_DLY_TIM: PWM input ignore time")]
	public enum ST_DLY_TIM
	{
		/// <summary>
		/// Ignore time is 0.5 s times the code: ST3 is 3*0.5 = 1.5 s.
		/// </summary>
		[EnumDescription("0.0s")]
		ST0,
		[EnumDescription("0.5s")]
		ST1,
		[EnumDescription("1.0s")]
		ST2,
		[EnumDescription("1.5s")]
		ST3,
	}

	[EnumDescription("SYNCEN: Synchronous rectification")]
	public enum SYNCEN
	{
		/// <summary>
		/// Inverted polarity as in STSYNCEN: Enable is 0.
		/// </summary>
		[EnumDescription("Enable")]
		Enable,
		[EnumDescription("Disable")]
		Disable,
	}

	[EnumDescription("TACHSEL: FG pin signal selection")]
	public enum TACHSEL
	{
		/// <summary>
		/// Values are assigned in binary, so declaration order is not value order: fg2 is 2 and rdh
		/// is 1, and casting 1 to TACHSEL gives rdh, not fg2.
		/// </summary>
		[EnumDescription("FG")]
		fg0 = 0b00,
		[EnumDescription("FG(2)")]
		fg2 = 0b10,
		[EnumDescription("RD active high")]
		rdh = 0b01,
		[EnumDescription("RD active low")]
		rdl = 0b11,
	}

	[EnumDescription("TG: Total gain")]
	public enum TG
	{
		/// <summary>
		/// Member n means (8-n)/8 of full gain: tg0 is 8/8 = 1x and tg3 is (8-3)/8 = 5/8.
		/// </summary>
		[EnumDescription("1x")]
		tg0,
		[EnumDescription("7/8")]
		tg1,
		[EnumDescription("6/8")]
		tg2,
		[EnumDescription("5/8")]
		tg3,
		[EnumDescription("4/8")]
		tg4,
		[EnumDescription("3/8")]
		tg5,
		[EnumDescription("2/8")]
		tg6,
		[EnumDescription("1/8")]
		tg7,
	}

	[EnumDescription("THPEN: Error and warning mask Thermal protection")]
	public enum THPEN
	{
		/// <summary>
		/// Values are written out but equal the implicit ones, 0 and 1.
		/// </summary>
		[EnumDescription("Disable")]
		MaskDisable = 0,
		[EnumDescription("Enable")]
		MaskEnable = 1,
	}

	[EnumDescription("THTH: External temperature error threshold")]
	public enum THTH
	{
		/// <summary>
		/// The threshold falls 0.05 V per code, 0.35 - 0.05*n: V020 is code 3, so 0.35 - 0.15 =
		/// 0.20 V.
		/// </summary>
		[EnumDescription("0.35 [V]")]
		V035,
		[EnumDescription("0.30 [V]")]
		V030,
		[EnumDescription("0.25 [V]")]
		V025,
		[EnumDescription("0.20 [V]")]
		V020,
	}

	[EnumDescription("THWEN: Error and warning mask Thermal warning output ")]
	public enum THWEN
	{
		[EnumDescription("Disable")]
		MaskDisable = 0,
		[EnumDescription("Enable")]
		MaskEnable = 1,
	}

	[EnumDescription("TSTS: Junction temperature warning and shutoff levels")]
	public enum TSTS
	{
		/// <summary>
		/// In both settings shutdown is 25℃ above the warning level; Low is 0 and High is 1.
		/// </summary>
		[EnumDescription("Warning occurs at 125℃, shutdown at 150℃")]
		Low,
		[EnumDescription("Warning occurs at 150℃, shutdown at 175℃")]
		High,
	}

	[EnumDescription("TX: Total gain coarse")]
	public enum TX
	{
		/// <summary>
		/// Coarse gain doubles per code, 2^n: tx3 is 2^3 = 8x.
		/// </summary>
		[EnumDescription("1x")]
		tx0,
		[EnumDescription("2x")]
		tx1,
		[EnumDescription("4x")]
		tx2,
		[EnumDescription("8x")]
		tx3,
	}

	[EnumDescription("USTEPSEL: Ramp on speed control changes")]
	public enum USTEPSEL
	{
		[EnumDescription("max 32776rpm")]
		ustepsel0,
		[EnumDescription("400% and max 32766rpm")]
		ustepsel1,
		[EnumDescription("0% and max 16384rpm")]
		ustepsel2,
		[EnumDescription("25% and max 4096rpm")]
		ustepsel3,
	}

	[EnumDescription("VCEN: Enable regulator 'VCC'")]
	public enum VCEN
	{
		/// <summary>
		/// Enable is declared first but its value is 1 and Disable's is 0, so member order does not
		/// match value order.
		/// </summary>
		[EnumDescription("Enable")]
		Enable = 0b01,
		[EnumDescription("Disable")]
		Disable = 0b00,
	}

	[EnumDescription("VCLVPEN: Error and warning mask VCC Undervoltage protection")]
	public enum VCLVPEN
	{
		[EnumDescription("Disable")]
		MaskDisable = 0,
		[EnumDescription("Enable")]
		MaskEnable = 1,
	}

	[EnumDescription("VDHOVPEN: VDH over voltage protection")]
	public enum VDHOVPEN
	{
		/// <summary>
		/// report is 0 and mask is 1, so 0 leaves the error reported.
		/// </summary>
		[EnumDescription("Report error")]
		report,
		[EnumDescription("Mask error")]
		mask,
	}

	[EnumDescription("WAIT_MODE: Wait Mode")]
	public enum WAIT_MODE
	{
		[EnumDescription("Standby")]
		Standby,
		[EnumDescription("Run")]
		Run,
	}

	[EnumDescription("WDTEN: Enable watchdog")]
	public enum WDTEN
	{
		[EnumDescription("Disable")]
		Disable,
		[EnumDescription("Enable")]
		Enable,
	}

	[EnumDescription("WDTP: Operation after watchdog timeout")]
	public enum WDTP
	{
		/// <summary>
		/// Disable (0) turns the motor off; Enable (1) drives it with the duty chosen by WDTSEL.
		/// </summary>
		[EnumDescription("Motor off")]
		Disable,
		[EnumDescription("Driven with the duty cycle as defined by WDTSEL")]
		Enable,
	}

	[EnumDescription("WDTSEL: Motor duty cycle after watchdog timeout")]
	public enum WDTSEL
	{
		/// <summary>
		/// Three-bit code 0 to 7: 0 and 7 both give 0%, 1 to 4 step by 25%, and 5 and 6 are TAG_L
		/// and TAG_H.
		/// </summary>
		[EnumDescription("0%")]
		wdtsel0,
		[EnumDescription("25%")]
		wdtsel1,
		[EnumDescription("50%")]
		wdtsel2,
		[EnumDescription("75%")]
		wdtsel3,
		[EnumDescription("100%")]
		wdtsel4,
		[EnumDescription("TAG_L")]
		wdtsel5,
		[EnumDescription("TAG_H")]
		wdtsel6,
		[EnumDescription("0% (D7)")]
		wdtsel7,
	}

	[EnumDescription("WDTSEL0: Motor duty cycle after watchdog timeout")]
	public enum WDTSEL0
	{
		/// <summary>
		/// Unlike WDTSEL, these four members, 0 to 3, carry no EnumDescription.
		/// </summary>
		wdtsel00,
		wdtsel01,
		wdtsel02,
		wdtsel03,
	}

	[EnumDescription("WDTSEL1: Motor duty cycle after watchdog timeout")]
	public enum WDTSEL1
	{
		/// <summary>
		/// Two members, 0 and 1, also without member descriptions.
		/// </summary>
		wdtsel10,
		wdtsel11,
	}

	[EnumDescription("WINDSEL: number of BEMF detect window per electrical cycle")]
	public enum WINDSEL
	{
		/// <summary>
		/// Code 0 is six windows, and higher codes mean fewer windows: 3, 2 and then 1.
		/// </summary>
		[EnumDescription("6-window")]
		sixwindow,
		[EnumDescription("3-window")]
		threewindow,
		[EnumDescription("2-window")]
		twowindow,
		[EnumDescription("1-window")]
		onewindow,
	}

	[EnumDescription("ZPSEL: PWM input duty cycle motor operation")]
	public enum ZPSEL
	{
		/// <summary>
		/// Same layout as WDTSEL: 0 and 7 both turn the motor off, 1 to 4 give 25 to 100% in 25%
		/// steps, and 5 and 6 are TAG_L and TAG_H.
		/// </summary>
		[EnumDescription("Motor OFF 0h")]
		off0,
		[EnumDescription("25%")]
		DutyCycle25,
		[EnumDescription("50%")]
		DutyCycle50,
		[EnumDescription("75%")]
		DutyCycle75,
		[EnumDescription("100%")]
		DutyCycle100,
		[EnumDescription("TAG_L")]
		tagl5,
		[EnumDescription("TAG_H")]
		tagh6,
		[EnumDescription("Motor OFF 7h")]
		off7,
	}

}
