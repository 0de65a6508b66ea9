/*
 * Holds a snapshot of state values: online and fault flags, output and SPI states, speed and Fg
 * counters, two register sets, and the ADC, PWM, register and gain rows. The constructor gives
 * each row property a new object, and Clone builds an independent copy by copying each row field
 * by field, so a caller can hand out or compare a snapshot while the original keeps changing.
 */
using System.Linq;
using BriraVo.LV8907.StandardProtocol.Data.Rows;
using BriraVo.LV8907.StandardProtocol.Enums.Communication;

namespace BriraVo.LV8907.StandardProtocol.Data
{
    internal class StateStorage
    {
        /// <summary>
        /// Each row property gets its own new object here, so a fresh instance can be read and
        /// cloned without null checks.
        /// </summary>
        public StateStorage()
        {
            Status = new RegisterSet();
            Adc = new ADCRow();
            Registers = new RegisterSet();
            Pwm = new PwmRow();
            RegisterPwm = new RegisterPwmRow();
            RegisterTagl = new TaglRow();
            RegisterTagh = new TaghRow();
            RegisterWdtsel = new WdtselRow();
            Gain = new LoopGainRow();
            OTPStatus = new OTPStatusRow();
        }
        public bool IsOnline { get; set; }
        public DiagState IsFault { get; set; }
        public EnoutState State { get; set; }
        public RegisterSet Status { get; set; }
        public int Speed { get; set; }
        public ADCRow Adc { get; set; }
        public RegisterSet Registers { get; set; }
        public SpiState SpiActivate { get; set; }
        public PwmRow Pwm { get; set; }
        public RegisterPwmRow RegisterPwm { get; set; }
        public TaglRow RegisterTagl { get; set; }
        public TaghRow RegisterTagh { get; set; }
        public LoopGainRow Gain { get; set; }
        public WdtselRow RegisterWdtsel { get; set; }
        public int Fg { get; set; }
        public OTPStatusRow OTPStatus { get; set; }

        /// <summary>
        /// Clone reads each row property of this instance, so it throws NullReferenceException if
        /// any of them was set to null. It copies only the fields it names, so a field added to a
        /// row type must be listed here too or the clone will not carry its value.
        /// </summary>
        public StateStorage Clone()
        {
            // Inside the initializer, unqualified names such as Pwm.Duty and Fg refer to this
            // instance, not to the new clone. RegisterRows.ToList() builds a new list holding the
            // same RegisterRow objects, so adding or removing rows in the clone leaves the
            // original alone, but changing a row's Data changes both.
            var clone = new StateStorage
            {
                IsOnline = this.IsOnline,
                IsFault = this.IsFault,
                State = this.State,
                Status = new RegisterSet()
                {
                    DiagState = this.Status.DiagState,
                    GSDAT = this.Status.GSDAT,
                    RegisterRows = this.Status.RegisterRows.ToList()
                },
                Speed = this.Speed,
                Adc = new ADCRow
                {
                    Rf = this.Adc.Rf,
                    Th = this.Adc.Th,
                    Vcc = this.Adc.Vcc,
                    Vs = this.Adc.Vs
                },
                Registers = new RegisterSet()
                {
                    DiagState = this.Registers.DiagState,
                    GSDAT = this.Registers.GSDAT,
                    RegisterRows = this.Registers.RegisterRows.ToList()
                },
                SpiActivate = this.SpiActivate,
                Pwm = new PwmRow()
                {
                    Duty = Pwm.Duty,
                    PwmEna = Pwm.PwmEna,
                    PwmFreq = Pwm.PwmFreq
                },
                RegisterPwm = new RegisterPwmRow()
                {
                    BRK = RegisterPwm.BRK,
                    Duty = RegisterPwm.Duty
                },
                RegisterTagl = new TaglRow()
                {
                    SpeedL = RegisterTagl.SpeedL,
                },
                RegisterTagh = new TaghRow()
                {
                    SpeedH = RegisterTagh.SpeedH
                },
                Gain = new LoopGainRow()
                {
                    pxgain = Gain.pxgain,
                    pggain = Gain.pggain,
                    ixgain = Gain.ixgain,
                    iggain = Gain.iggain,
                    txgain = Gain.txgain,
                    tggain = Gain.tggain,
                },
                RegisterWdtsel = new WdtselRow()
                {
                    wdtduty = RegisterWdtsel.wdtduty
                },
                Fg = Fg,
                OTPStatus = new OTPStatusRow()
                {
                    errorcode = OTPStatus.errorcode,
                    crc = OTPStatus.crc,
                    seed = OTPStatus.seed
                }
            };

            return clone;
        }
    }
}
