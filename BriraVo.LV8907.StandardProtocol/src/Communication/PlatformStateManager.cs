/*
 * Keeps a cached picture of a connected board's state and turns its raw replies into typed change
 * events. Callers issue commands through the public methods, which build frames with
 * CommandBuilder and hand them to the ICommandSender without returning anything; the replies
 * arrive later through the sender's DataRecieved event. OnDataRecievedInner routes each reply by
 * its first byte to a handler that parses it with a result wrapper and compares it against
 * _stateStorage. The handler then writes any difference back and raises the matching event, in
 * most cases only when something changed, while Low diagnostic status in several replies is also
 * reported through OnCommandFault. When the sender reports going offline, the online flag is
 * cleared, OnDeviceOnline is raised with false and the whole store is replaced, so later replies
 * are compared against a fresh store.
 */
using BriraVo.Common.Interfaces;
using BriraVo.LV8907.StandardProtocol.Data;
using BriraVo.LV8907.StandardProtocol.Data.Results;
using BriraVo.LV8907.StandardProtocol.Data.Rows;
using BriraVo.LV8907.StandardProtocol.Enums.Communication;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace BriraVo.LV8907.StandardProtocol.Communication
{
    /// <summary>
    /// Class to manage communication with arduino kit, raises Generic Events
    /// </summary>
    internal class PlatformStateManager : IPlatformStateManager
    {
        /// <summary>
        /// The single live cache that every reply handler reads and mutates. ResetStorage swaps in
        /// a new instance rather than clearing this one, so row objects already handed out in event
        /// args are no longer updated by this class.
        /// </summary>
        private StateStorage _stateStorage;
        /// <summary>
        /// Both the outgoing channel for every command method and the source of the DataRecieved
        /// and Offline events subscribed to in the constructor.
        /// </summary>
        private readonly ICommandSender _commandSender;

        /// <summary>
        /// Initializes a new instance of the <see cref="PlatformStateManager"/> class.
        /// </summary>
        /// <param name="commandSender">The command sender.</param>
        public PlatformStateManager(ICommandSender commandSender)
        {
            // The store is created before the sender handlers are attached, so a reply handled
            // from the moment of subscription already finds a non-null _stateStorage.
            ResetStorage();

            _commandSender = commandSender;
            _commandSender.DataRecieved += OnDataRecieved;
            _commandSender.Offline += OnOffline;
        }

        #region Platform command senders

        /// <summary>
        /// Forces the next PORTIN reply to raise OnDeviceIsInStandBy even when its state equals the
        /// stored one. CheckIdle sets it when the device comes online and CheckPortin clears it
        /// after the first report; ResetStorage does not touch it.
        /// </summary>
        private bool atBeginning = true;

        /// <summary>
        /// Raised when [on device online].
        /// </summary>
        public event EventHandler<CommandEventArgs<bool>> OnDeviceOnline;
        /// <summary>
        /// Raised when [on device is in stand by].
        /// </summary>
        public event EventHandler<CommandEventArgs<EnoutState>> OnDeviceIsInStandBy;
        /// <summary>
        /// Raised when [on device is fault].
        /// </summary>
        public event EventHandler<CommandEventArgs<DiagState>> OnDeviceIsFault;
        /// <summary>
        /// Raised when [multiple on register updated].
        /// </summary>
        public event EventHandler<CommandEventArgs<RegisterSet>> OnRegisterUpdated;
        /// <summary>
        /// Raised when [on ADC update].
        /// </summary>
        public event EventHandler<CommandEventArgs<ADCRow>> OnAdcUpdate;
        /// <summary>
        /// Raised when [OnSPI changed].
        /// </summary>
        public event EventHandler<CommandEventArgs<SpiState>> OnSpiChanged;
        /// <summary>
        /// Raised when [OnMultipleRegisterWrite command].
        /// </summary>
        public event EventHandler<CommandEventArgs<DiagState>> OnMultipleRegisterWrite;
        /// <summary>
        /// Raised when [on PWM changed].
        /// </summary>
        public event EventHandler<CommandEventArgs<PwmRow>> OnPwmChanged;
        /// <summary>
        /// Raised when [on register PWM changed].
        /// </summary>
        public event EventHandler<CommandEventArgs<RegisterPwmRow>> OnRegisterPwmChanged;
        /// <summary>
        /// Raised when [OnLoop Gain register value changed].
        /// </summary>
        public event EventHandler<CommandEventArgs<LoopGainRow>> OnRegisterLoopGainChanged;
        /// <summary>
        /// Raised [OnTAGH register value changed].
        /// </summary>
        public event EventHandler<CommandEventArgs<TaghRow>> OnRegisterTagHChanged;
        /// <summary>
        /// Raised when [TAGL register value changed].
        /// </summary>
        public event EventHandler<CommandEventArgs<TaglRow>> OnRegisterTagLChanged;
        /// <summary>
        /// Raised when [WDTSEL register value changed].
        /// </summary>
        public event EventHandler<CommandEventArgs<WdtselRow>> OnRegisterWDTSELChanged;
        /// <summary>
        /// Raised when [fg reading changed].
        /// </summary>
        public event EventHandler<CommandEventArgs<int>> OnFgChanged;
        /// <summary>
        /// Raised when [OnStatus changed].
        /// </summary>
        public event EventHandler<CommandEventArgs<RegisterSet>> OnStatusChanged;
        /// <summary>
        /// Raised with the command code and the raw reply when a MultRegisterWrite, PORTIN,
        /// register read or write, or multi register read reply reports DiagState.Low. For status
        /// reads it is raised only when Low differs from the stored diagnostic state.
        /// </summary>
        public event EventHandler<CommandEventArgs<CommandFault>> OnCommandFault;
        /// <summary>
        /// Raised after every SaveEEPROM reply, whether or not the error code, CRC or seed changed,
        /// and carries the live OTPStatus row from the store.
        /// </summary>
        public event EventHandler<CommandEventArgs<OTPStatusRow>> OnOTPStatusUpdated;
        
        /// <summary>
        /// Imports the registers.
        /// </summary>
        /// <param name="items">The items.</param>
        public void ImportRegisters(IList<IRegisterItem> items)
        {
            // Forwarded straight to the sender without a CommandBuilder frame; the cache here
            // changes only when replies arrive.
            _commandSender.ImportRegisters(items);
        }

        /// <summary>
        /// Resets the storage.
        /// </summary>
        public void ResetStorage()
        {
            // Replaces the whole store without notifying anyone and leaves atBeginning as it is;
            // OnOfflineInner raises OnDeviceOnline before calling this.
            _stateStorage = new StateStorage();
        }

        /// <summary>
        /// Returns current state
        /// </summary>
        /// <returns></returns>
        public StateStorage GetCurentState()
        {
            // Hands out the result of Clone instead of the live _stateStorage field that the reply
            // handlers keep writing into. The rows passed with change events such as OnPwmChanged
            // are live store objects, not clones.
            return _stateStorage.Clone();
        }
        #endregion

        #region Platform Public Interface

        public void OTPWrite(IList<IRegisterItem> items, uint mrodlAddress, uint mrorbAddress)
        {
            // Like ImportRegisters, passed to the sender as is; the two addresses are not checked
            // here.
            _commandSender.OTPWrite(items, mrodlAddress, mrorbAddress);
        }

        /// <summary>
        /// Sends the idle command.
        /// </summary>
        public void Idle()
        {
            // Each command method only builds a frame and sends it; any reply is handled later in
            // OnDataRecievedInner. An Idle reply is what marks the device online in CheckIdle.
            _commandSender.Send(CommandBuilder.GetIdle());
        }

        /// <summary>
        /// Sends the SPI.
        /// </summary>
        /// <param name="enable">The enable.</param>
        public void Spi(SpiState enable)
        {
            // The reply goes to CheckSpi, which raises OnSpiChanged only if the reported state
            // differs from the cached one.
            _commandSender.Send(CommandBuilder.GetSpi(enable));
        }

        /// <summary>
        /// Sends the enout.
        /// </summary>
        /// <param name="state">The state.</param>
        public void Enout(EnoutState state)
        {
            // An ENOUT reply updates the same State field that PORTIN replies do, so both can
            // raise OnDeviceIsInStandBy.
            _commandSender.Send(CommandBuilder.GetEnout(state));
        }

        /// <summary>
        /// Sends the portin.
        /// </summary>
        public void Portin()
        {
            // Its reply carries both the enout state and the diagnostic flag, which CheckPortin
            // handles together.
            _commandSender.Send(CommandBuilder.GetPortin());
        }

        public void LV8961MultByteRegisterRead(uint register, byte len)
        {
            // The switch in OnDataRecievedInner has no case for this command's code, so a reply
            // starting with it falls to the default branch. LV8961 data is decoded only from
            // replies coded LV8961MultByteRegisterWrite.
            _commandSender.Send(CommandBuilder.GetLV8961MultByteRegisterRead(register, len));
        }

        public void LV8961MultByteRegisterWrite(uint register, byte[] data)
        {
            // Its reply is decoded in CheckLV8961MultWr, which refreshes RegisterPwm, RegisterTagl
            // or RegisterTagh depending on the start address.
            _commandSender.Send(CommandBuilder.GetLV8961MultByteRegisterWrite(register, data));
        }

        /// <summary>
        /// Sends the register read.
        /// </summary>
        /// <param name="address">The address.</param>
        public void RegisterRead(uint address)
        {
            // RegisterRead and RegisterWrite replies both go through RegisterUpdate, so a write's
            // reply refreshes the register cache the same way a read does.
            _commandSender.Send(CommandBuilder.GetRegisterRead(address));
        }

        /// <summary>
        /// Sends the register write.
        /// </summary>
        /// <param name="register">The register.</param>
        /// <param name="data">The data.</param>
        public void RegisterWrite(uint register, byte data)
        {
            // The byte is sent as given; the cached row changes only when the device's reply comes
            // back through RegisterUpdate.
            _commandSender.Send(CommandBuilder.GetRegisterWrite(register, data));
        }

        /// <summary>
        /// Sends multiple registers read.
        /// </summary>
        /// <param name="area">The area.</param>
        public void MultiRegisterRead(byte area)
        {
            // The reply lists address and data pairs that RegisterUpdateMulti handles together,
            // giving one OnRegisterUpdated for all changed registers.
            _commandSender.Send(CommandBuilder.GetMultRegisterRead(area));
        }

        /// <summary>
        /// Sends the multiple registers write.
        /// </summary>
        /// <param name="data"></param>
        public void MultiRegisterWrite(byte[] data)
        {
            // Its reply raises OnMultipleRegisterWrite with the reported status every time, plus
            // OnCommandFault when that status is Low; the register cache is not updated from it.
            _commandSender.Send(CommandBuilder.GetMultiRegisterWrite(data));
        }

        /// <summary>
        /// Sends the status read.
        /// </summary>
        public void StatusRead()
        {
            // Decoded in CheckStatus into the D0, D1 and D2 rows and the GSDAT value of the Status
            // set.
            _commandSender.Send(CommandBuilder.GetStatusRead());
        }

        /// <summary>
        /// Sends the ADC read.
        /// </summary>
        public void AdcRead()
        {
            // CheckAdc raises OnAdcUpdate only when at least one of the four readings differs from
            // the cached row.
            _commandSender.Send(CommandBuilder.GetAdcRead());
        }

        /// <summary>
        /// Sends the PWM values.
        /// </summary>
        /// <param name="ena">The ena.</param>
        /// <param name="freq">The freq.</param>
        /// <param name="duty">The duty.</param>
        public void Pwm(PWMState ena, short freq, short duty)
        {
            // freq and duty go to CommandBuilder unchecked; the cached PwmRow changes only from
            // the reply in CheckPwm.
            _commandSender.Send(CommandBuilder.GetPwm(ena, freq, duty));
        }

        /// <summary>
        /// Sends the FG read.
        /// </summary>
        public void FgRead()
        {
            // OnFgChanged fires only when the reported value differs from the cached Fg.
            _commandSender.Send(CommandBuilder.GetFgRead());
        }

        /// <summary>
        /// Writes the NVM.
        /// </summary>
        public void NVMWrite()
        {
            // The SaveEEPROM reply is routed to CheckOTPWrite, which records its error code, CRC
            // and seed.
            _commandSender.Send(CommandBuilder.GetSaveEEPROM());
            // Blocks the calling thread for 500 ms after the send, so the next command from that
            // thread goes out no sooner.
            Thread.Sleep(500);
        }

        /// <summary>
        /// Writes the ROM.
        /// </summary>
        /// <param name="data">The data.</param>
        public void SaveROM(byte[] data)
        {
            // Unlike NVMWrite, this returns right after the send without waiting.
            _commandSender.Send(CommandBuilder.GetSaveROM(data));
        }

        /// <summary>
        /// Demoes the mode.
        /// </summary>
        /// <param name="state">DemoRunning or DemoStandBy [stop/start demo mode].</param>
        /// <param name="sampling">The sampling.</param>
        /// <param name="dutyStep">The duty step.</param>
        /// <param name="startDelay">The start delay.</param>
        public void DemoMode(DemoState state, int sampling, int dutyStep, int startDelay)
        {
            _commandSender.Send(CommandBuilder.GetStartDemo(state, sampling, dutyStep, startDelay));
        }

        /// <summary>
        /// Saves MCU registers to EEPROM.
        /// </summary>
        public void MCUWrite()
        {
            _commandSender.Send(CommandBuilder.GetSaveMCU());
            // The same 500 ms block as NVMWrite, taken after the send returns.
            Thread.Sleep(500);
        }
        #endregion

        #region Comm communications

        /// <summary>
        /// Event handler when the connection is gone
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnOffline(object sender, EventArgs e)
        {
            // Adapts the sender's EventHandler signature to the parameterless offline routine.
            OnOfflineInner();
        }

        /// <summary>
        /// Called when [data recieved].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnDataRecieved(object sender, CommandEventArgs<byte[]> e)
        {
            // Unwraps the payload; null and empty arrays are filtered out in OnDataRecievedInner.
            OnDataRecievedInner(e.Data);
        }

        /// <summary>
        /// Methods to handle going offline
        /// </summary>
        private void OnOfflineInner()
        {
            // The flag is cleared before raising, so a handler that calls GetCurentState sees the
            // device offline.
            _stateStorage.IsOnline = false;
            if (OnDeviceOnline != null)
                OnDeviceOnline(this, new CommandEventArgs<bool>(_stateStorage.IsOnline));

            // Done after the event, so handlers still see the cache from before the reset. After
            // this, replies are compared against the fresh store instead of the values seen before
            // going offline.
            ResetStorage();
        }


        /// <summary>
        /// Called when receiving data from the COM port
        /// </summary>
        /// <param name="data">The data.</param>
        private void OnDataRecievedInner(byte[] data)
        {
            // Null or empty payloads are dropped because the first byte is needed to choose a
            // handler.
            if (data == null || data.Length == 0)
                return;

            // The first byte selects the handler, and each handler parses the full array including
            // that byte. Codes without a case are ignored.
            switch ((CommandCode)data[0])
            {
                case CommandCode.Idle:
                    CheckIdle();
                    break;
                case CommandCode.Spi:
                    CheckSpi(data);
                    break;
                case CommandCode.Enout:
                    CheckEnout(data);
                    break;
                case CommandCode.PortIn:
                    CheckPortin(data);
                    break;
                case CommandCode.MultRegisterRead:
                    RegisterUpdateMulti(data);
                    break;
                case CommandCode.RegisterRead:
                    RegisterUpdate(data);
                    break;
                case CommandCode.RegisterWrite:
                    RegisterUpdate(data);
                    break;
                case CommandCode.StatusRead:
                    CheckStatus(data);
                    break;
                case CommandCode.AdcRead:
                    CheckAdc(data);
                    break;
                case CommandCode.Pwm:
                    CheckPwm(data);
                    break;
                case CommandCode.LV8961MultByteRegisterWrite:
                    CheckLV8961MultWr(data);
                    break;
                case CommandCode.FgRead:
                    CheckFgRead(data);
                    break;
                case CommandCode.SaveEEPROM:
                    CheckOTPWrite(data);
                    break;
                case CommandCode.MultRegisterWrite:
                    // The reply is used only for its diagnostic status; no register rows are
                    // touched.
                    var multiWriteResult = new RegisterMultiResult { Result = data };
                    // A Low status is reported as a fault first, and OnMultipleRegisterWrite still
                    // fires with the same status, so a subscriber to both events sees a failed
                    // write twice.
                    if (multiWriteResult.GetStatus() == DiagState.Low)
                    {
                        if (OnCommandFault != null)
                        {
                            OnCommandFault(this, new CommandEventArgs<CommandFault>(new CommandFault()
                            {
                                Command = CommandCode.MultRegisterWrite,
                                Data = data
                            }));
                        }
                    }
                    if (OnMultipleRegisterWrite != null)
                        OnMultipleRegisterWrite(this, new CommandEventArgs<DiagState>(multiWriteResult.GetStatus()));
                    break;
                default:
                    break;
            }
        }

        private void CheckFgRead(byte[] data)
        {
            var fgRead = new FgReadResult { Result = data };

            // The cached value is updated before the event, so a handler reading the state already
            // sees the new Fg.
            if (fgRead.GetFg() != _stateStorage.Fg)
            {
                _stateStorage.Fg = fgRead.GetFg();
                if (OnFgChanged != null)
                    OnFgChanged(this, new CommandEventArgs<int>(_stateStorage.Fg));
            }
        }

        private void CheckOTPWrite(byte[] data)
        {
            // Error code, CRC and seed are compared as a group, and a missing row counts as a
            // change.
            var saveRomResult = new SaveROMResult { Result = data };

            OTPStatusRow otpStatus = _stateStorage.OTPStatus;
            if (otpStatus == null
                || otpStatus.errorcode != saveRomResult.ErrorCode()
                || otpStatus.crc != saveRomResult.CRC()
                || otpStatus.seed != saveRomResult.Seed())
            {
                //Changes
                if (otpStatus == null) {
                    // The first SaveEEPROM reply after a reset creates the row; later replies
                    // update that same instance in place.
                    _stateStorage.OTPStatus = new OTPStatusRow();
                }
                _stateStorage.OTPStatus.errorcode = saveRomResult.ErrorCode();
                _stateStorage.OTPStatus.crc = saveRomResult.CRC();
                _stateStorage.OTPStatus.seed = saveRomResult.Seed();                
            }
            // Raised outside the change check, so every SaveEEPROM reply notifies subscribers even
            // when all three values are unchanged.
            if (OnOTPStatusUpdated != null) OnOTPStatusUpdated(this, new CommandEventArgs<OTPStatusRow>(_stateStorage.OTPStatus));
        }

        private void CheckPwm(byte[] data)
        {
            var pwmResult = new PwmResult { Result = data };

            // A null Pwm row means no PWM reply has been seen since the last reset, and that
            // counts as a change.
            if (_stateStorage.Pwm == null
                || _stateStorage.Pwm.Duty != pwmResult.GetDuty()
                || _stateStorage.Pwm.PwmEna != pwmResult.GetEna()
                || _stateStorage.Pwm.PwmFreq != pwmResult.GetFreq())
            {
                //Changes
                if (_stateStorage.Pwm == null)
                {
                    _stateStorage.Pwm = new PwmRow();
                }
                // The existing PwmRow is updated in place, so a row handed to an earlier
                // OnPwmChanged subscriber also shows these new values.
                _stateStorage.Pwm.Duty = pwmResult.GetDuty();
                _stateStorage.Pwm.PwmFreq = pwmResult.GetFreq();
                _stateStorage.Pwm.PwmEna = pwmResult.GetEna();

                if (OnPwmChanged != null) OnPwmChanged(this, new CommandEventArgs<PwmRow>(_stateStorage.Pwm));
            }
        }

        private void CheckLV8961MultWr(byte[] data)
        {
            var multiResult = new LV8961MultiResult { Result = data };
            // Two data bytes form a little-endian 16-bit word, with GetData0 as the low byte: data
            // bytes 0x34 and 0x12 give 0x1234.
            UInt32 word = (uint)multiResult.GetData0() + ((uint)multiResult.GetData1() << 8);
            uint duty;
            BRKState brake;

            // The start address picks which cached row the word belongs to: 0x0301 for duty and
            // brake, 0x0f for SpeedL, 0x11 for SpeedH. Address 0x10, and any address with no case,
            // leaves the cache alone.
            switch(multiResult.GetStartAddr())
            {
                case 0x0301:
                    // Duty uses only the low 10 bits and the brake flag is bit 15: word 0x8123
                    // gives duty 0x123 with the brake enabled.
                    duty = word & 0x3ff;
                    brake = (word & 0x8000) != 0 ? BRKState.Enable : BRKState.Disable;
                    // A missing row, or a different duty or brake value, triggers the update and
                    // the event; bits 10 to 14 of the word play no part.
                    if (_stateStorage.RegisterPwm == null
                    || _stateStorage.RegisterPwm.Duty != duty
                    || _stateStorage.RegisterPwm.BRK != brake)
                    {
                        if (_stateStorage.RegisterPwm == null)
                        {
                            _stateStorage.RegisterPwm = new RegisterPwmRow();
                        }
                        _stateStorage.RegisterPwm.Duty = duty;
                        _stateStorage.RegisterPwm.BRK = brake;

                        if (OnRegisterPwmChanged != null) OnRegisterPwmChanged(this, new CommandEventArgs<RegisterPwmRow>(_stateStorage.RegisterPwm));
                    }
                    break;
                case 0x0f:
                    // Here the whole 16-bit word replaces SpeedL, whereas MultibyteRegisterRows
                    // patches it one byte at a time from registers 0x0F and 0x10. A word of 0x1234
                    // is stored as SpeedL 0x1234.
                    if (_stateStorage.RegisterTagl == null
                        || _stateStorage.RegisterTagl.SpeedL != word)
                    {
                        if (_stateStorage.RegisterTagl == null)
                        {
                            _stateStorage.RegisterTagl = new TaglRow();
                        }
                        _stateStorage.RegisterTagl.SpeedL = word;

                        if (OnRegisterTagLChanged != null) OnRegisterTagLChanged(this, new CommandEventArgs<TaglRow>(_stateStorage.RegisterTagl));
                    }
                    break;
                case 0x11:
                    // The same full-word replacement for SpeedH, whose byte-wise form comes from
                    // registers 0x11 and 0x12.
                    if (_stateStorage.RegisterTagh == null
                        ||_stateStorage.RegisterTagh.SpeedH!=word)
                    {
                        if (_stateStorage.RegisterTagh == null)
                        {
                            _stateStorage.RegisterTagh = new TaghRow();
                        }
                        _stateStorage.RegisterTagh.SpeedH = word;

                        if (OnRegisterTagHChanged != null) OnRegisterTagHChanged(this, new CommandEventArgs<TaghRow>(_stateStorage.RegisterTagh));
                    }
                    break;
                // 0x10 is the high byte of SpeedL in byte-wise access; as a start address here it
                // changes nothing.
                case 0x10:
                    break;
            }
        }

        private void CheckAdc(byte[] data)
        {
            var adcRead = new AdcReadResult { Result = data };

            // All four readings are taken up front, so the comparison and the new row use the same
            // values.
            short vcc = adcRead.GetVcc();
            short rf = adcRead.GetRf();
            short th = adcRead.GetTh();
            short vs = adcRead.GetVs();

            if (_stateStorage.Adc == null
                || _stateStorage.Adc.Vcc != vcc
                || _stateStorage.Adc.Rf != rf
                || _stateStorage.Adc.Th != th
                || _stateStorage.Adc.Vs != vs)
            {
                // A fresh ADCRow is built instead of mutating the cached one, so rows handed to
                // earlier OnAdcUpdate handlers keep their old readings.
                var changed = new ADCRow { Vs = vs, Rf = rf, Th = th, Vcc = vcc };

                // The event is raised before the store is updated, so a handler that calls
                // GetCurentState still sees the previous readings.
                if (OnAdcUpdate != null) OnAdcUpdate(this, new CommandEventArgs<ADCRow>(changed));

                _stateStorage.Adc = changed;
            }
        }

        /// <summary>
        /// Checks the status.
        /// </summary>
        /// <param name="data">The data.</param>
        private void CheckStatus(byte[] data)
        {
            var result = new StatusResult {Result = data};

            // Only a transition into Low raises OnCommandFault; repeated Low replies stay silent
            // until another status has been stored.
            if (result.GetStatus() == DiagState.Low && result.GetStatus() != _stateStorage.Status.DiagState)
            {
                if (OnCommandFault != null)
                {
                    OnCommandFault(this, new CommandEventArgs<CommandFault>(new CommandFault()
                    {
                        Command = (CommandCode) data[0],
                        Data = data
                    }));
                }
            }

            var d0 = result.GetD0();
            var d1 = result.GetD1();
            var d2 = result.GetD2();
            var gsdat = result.GetGsdat();

            if (_stateStorage.Status == null)
                _stateStorage.Status = new RegisterSet();

            // DiagState is stored on every reply, but a change in it alone does not raise
            // OnStatusChanged; only the three data bytes and GSDAT count.
            _stateStorage.Status.DiagState = result.GetStatus();

            // Makes sure the Status set holds a row for each of D0, D1 and D2 before values are
            // copied, so the lookups below find them.
            if (_stateStorage.Status.RegisterRows.All(c => c.Address != (uint)DeviceStatusRegister.D0))
            {
                _stateStorage.Status.RegisterRows.Add(new RegisterRow() {Address = (uint)DeviceStatusRegister.D0});
            }
            if (_stateStorage.Status.RegisterRows.All(c => c.Address != (uint)DeviceStatusRegister.D1))
            {
                _stateStorage.Status.RegisterRows.Add(new RegisterRow() {Address = (uint)DeviceStatusRegister.D1});
            }
            if (_stateStorage.Status.RegisterRows.All(c => c.Address != (uint)DeviceStatusRegister.D2))
            {
                _stateStorage.Status.RegisterRows.Add(new RegisterRow() {Address = (uint)DeviceStatusRegister.D2});
            }


            var row1 = _stateStorage.Status.RegisterRows.FirstOrDefault(c => c.Address == (uint)DeviceStatusRegister.D0);
            var row2 = _stateStorage.Status.RegisterRows.FirstOrDefault(c => c.Address == (uint)DeviceStatusRegister.D1);
            var row3 = _stateStorage.Status.RegisterRows.FirstOrDefault(c => c.Address == (uint)DeviceStatusRegister.D2);

            bool anyRowChanged = false;
            // A row just added above counts as changed only when the incoming byte differs from
            // the Data that a new RegisterRow starts with.
            if (row1 != null && row1.Data != d0)
            {
                row1.Data = d0;
                anyRowChanged = true;
            }
            if (row2 != null && row2.Data != d1)
            {
                row2.Data = d1;
                anyRowChanged = true;
            }
            if (row3 != null && row3.Data != d2)
            {
                row3.Data = d2;
                anyRowChanged = true;
            }
            if (_stateStorage.Status.GSDAT != gsdat)
            {
                _stateStorage.Status.GSDAT = gsdat;
                anyRowChanged = true;

            }

            // One event covers any mix of changed bytes and carries the live Status set rather
            // than a copy.
            if (anyRowChanged)
            {
                if (OnStatusChanged != null) OnStatusChanged(this, new CommandEventArgs<RegisterSet>(_stateStorage.Status));


            }
        }

        /// <summary>
        /// Checks the portin.
        /// </summary>
        /// <param name="data">The data.</param>
        private void CheckPortin(byte[] data)
        {
            var portin = new PortinResult { Result = data };

            // Unlike CheckStatus, every PORTIN reply with Low diagnostic status raises
            // OnCommandFault, not only the first one.
            if (portin.GetDiagStatus() == DiagState.Low)
            {
                if (OnCommandFault != null)
                {
                    OnCommandFault(this, new CommandEventArgs<CommandFault>(new CommandFault() { Command = CommandCode.PortIn, Data = data }));
                }
            }
            
            
            // Got out of low diag mode, or got into low diag mode
            if (_stateStorage.State != portin.GetStatus() || atBeginning)
            {
                // Because of atBeginning, the first PORTIN reply after coming online reports its
                // state even when it matches the stored value. The event goes out before State is
                // written.
                if (OnDeviceIsInStandBy != null) OnDeviceIsInStandBy(this, new CommandEventArgs<EnoutState>(portin.GetStatus()));

                _stateStorage.State = portin.GetStatus();
                atBeginning = false;
            }

            // Diagnostic changes are tracked separately from the standby state, so one reply can
            // raise both OnDeviceIsInStandBy and OnDeviceIsFault.
            if (_stateStorage.IsFault != portin.GetDiagStatus())
            {
                if (OnDeviceIsFault != null) OnDeviceIsFault(this, new CommandEventArgs<DiagState>(portin.GetDiagStatus()));

                _stateStorage.IsFault = portin.GetDiagStatus();
            }
        }

        /// <summary>
        /// Checks the enout.
        /// </summary>
        /// <param name="data">The data.</param>
        private void CheckEnout(byte[] data)
        {
            var result = new EnoutResult {Result = data};

            // There is no atBeginning check here, so an ENOUT reply matching the stored State
            // raises nothing.
            if (_stateStorage.State != result.GetStatus())
            {
                if (OnDeviceIsInStandBy != null) OnDeviceIsInStandBy(this, new CommandEventArgs<EnoutState>(result.GetStatus()));

                _stateStorage.State = result.GetStatus();
            }
        }

        /// <summary>
        /// Checks the SPI.
        /// </summary>
        /// <param name="data">The data.</param>
        private void CheckSpi(byte[] data)
        {
            var spiResult = new SpiResult {Result = data};

            // State is stored before the event, unlike in CheckAdc and CheckPortin, so handlers
            // already see the new value in GetCurentState.
            if (_stateStorage.SpiActivate != spiResult.GetStatus())
            {
                _stateStorage.SpiActivate = spiResult.GetStatus();

                if (OnSpiChanged != null)
                    OnSpiChanged(this, new CommandEventArgs<SpiState>(_stateStorage.SpiActivate));
            }
        }

        /// <summary>
        /// If we didn't initially have a state - notify that we're now online, set the default state
        /// </summary>
        private void CheckIdle()
        {
            // Only an Idle reply that finds IsOnline false raises OnDeviceOnline; repeated Idle
            // replies while online do nothing.
            if (!_stateStorage.IsOnline)
            {
                _stateStorage.IsOnline = true;
                if (OnDeviceOnline != null) OnDeviceOnline(this, new CommandEventArgs<bool>(true));
                // Re-arms the forced PORTIN report, so the standby state is announced once for
                // this online session.
                atBeginning = true;
            }
        }

        private void RegisterUpdateMulti(byte[] data)
        {
            var result = new RegisterResultMulti {Result = data};

            // A Low status is reported, but the pairs are still applied to the cache below.
            if (result.GetStatus() == DiagState.Low)
            {
                if (OnCommandFault != null)
                {
                    OnCommandFault(this, new CommandEventArgs<CommandFault>(new CommandFault() { Command = (CommandCode)data[0], Data = data }));
                }
            }

            var registerPairs = result.GetRegisterPairs();
            var changedValues = new RegisterSet();

            foreach (var registerPair in registerPairs)
            {
                // For a new address, the parsed pair object itself becomes the stored row and is
                // also the entry in changedValues, so the two share one instance.
                if (_stateStorage.Registers.RegisterRows.All(c => c.Address != registerPair.Address))
                {
                    _stateStorage.Registers.RegisterRows.Add(registerPair);
                    changedValues.RegisterRows.Add(registerPair);
                    // Derived rows for multi-byte fields (PWM duty and brake, SpeedL, SpeedH) are
                    // refreshed from each changed byte. Their own events can fire before
                    // OnRegisterUpdated.
                    MultibyteRegisterRows(registerPair);
                }
                else
                {
                    // If the same address appears twice in one reply, the second pair finds the
                    // row added by the first and is counted only if its data differs.
                    var row = _stateStorage.Registers.RegisterRows.FirstOrDefault(c => c.Address == registerPair.Address);

                    if (row != null && row.Data != registerPair.Data)
                    {
                        row.Data = registerPair.Data;
                        // The incoming pair, not the stored row, goes into the change set; it
                        // carries the same address and the new data.
                        changedValues.RegisterRows.Add(registerPair);
                        MultibyteRegisterRows(registerPair);
                    }
                }
            }

            // A reply with no new or changed pairs raises no OnRegisterUpdated.
            if (changedValues.RegisterRows.Any())
            {
                if (OnRegisterUpdated != null) OnRegisterUpdated(this, new CommandEventArgs<RegisterSet>(changedValues));
            }
        }

        private void RegisterUpdate(byte[] data)
        {
            var result = new RegisterResult {Result = data};

            if (result.GetStatus() == DiagState.Low)
            {
                if (OnCommandFault != null)
                {
                    OnCommandFault(this, new CommandEventArgs<CommandFault>(new CommandFault() { Command = (CommandCode)data[0], Data = data }));
                }
            }

            // Looked up by address; null means this register has not been seen since the last
            // reset.
            var row = _stateStorage.Registers.RegisterRows.FirstOrDefault(c => c.Address == result.GetAddress());

            var changedValues = new RegisterSet();

            if (row == null || row.Data != result.GetData())
            {
                if (row == null)
                {
                    row = new RegisterRow {Address = result.GetAddress(), Data = result.GetData()};
                    _stateStorage.Registers.RegisterRows.Add(row);
                }
                else
                    row.Data = result.GetData();

                // Runs before OnRegisterUpdated, so the PWM and speed events for this register go
                // out first.
                MultibyteRegisterRows(row);

                // The change set holds the live stored row, so later updates to that register are
                // visible through it.
                changedValues.RegisterRows.Add(row);

                if (OnRegisterUpdated != null) OnRegisterUpdated(this, new CommandEventArgs<RegisterSet>(changedValues));
            }
        }

        private uint modifyLow(uint u, byte b)
        {
            // Replaces bits 0 to 7 and keeps bits 8 to 31: modifyLow(0x1234, 0x56) gives 0x1256.
            return (u & 0xffffff00) | b;
        }

        private uint modifyHigh(uint u, byte b)
        {
            // Keeps only bits 0 to 7 of u, puts b in bits 8 to 15 and clears everything above:
            // modifyHigh(0x31234, 0x02) gives 0x0234.
            return (u & 0x000000ff) | ((uint)b << 8);
        }

        /// <summary>
        /// Keeps the combined multi-byte rows in step with single-byte register updates, patching
        /// one byte of the derived value and raising the matching event only when that part
        /// differs. For example, with Duty 0x0FF, register 0x301 with data 0x34 gives Duty 0x034.
        /// Register 0x302 with data 0x82 then gives Duty 0x234 with the brake enabled.
        /// </summary>
        private void MultibyteRegisterRows(RegisterRow reg)
        {
            var data = reg.Data;

            if( reg.Address == 0x301 ) {
                var rp = _stateStorage.RegisterPwm;
                // Comparing Duty with its own patched value is true exactly when the low byte
                // differs.
                if( rp == null || rp.Duty != modifyLow( rp.Duty, data ) ) {
                    if( rp == null ) _stateStorage.RegisterPwm = new RegisterPwmRow();
                    _stateStorage.RegisterPwm.Duty = modifyLow( _stateStorage.RegisterPwm.Duty, data );
                    if( OnRegisterPwmChanged != null ) OnRegisterPwmChanged( this, new CommandEventArgs<RegisterPwmRow>( _stateStorage.RegisterPwm ) );
                }
            }
            if( reg.Address == 0x302 ) {
                var rp = _stateStorage.RegisterPwm;
                // Register 0x302 carries duty bits 8 and 9 in its two lowest bits and the brake
                // flag in bit 7, the same layout that CheckLV8961MultWr decodes from the high byte
                // of its word.
                var dutyHigh = (byte)(data & 0x3);
                var brk = (data & 0x80) != 0 ? BRKState.Enable : BRKState.Disable;

                // A missing row, or a different duty or brake value, triggers the update.
                if( rp == null || rp.Duty != modifyHigh( rp.Duty, dutyHigh ) || rp.BRK != brk ) {
                    if( rp == null ) _stateStorage.RegisterPwm = new RegisterPwmRow();
                    _stateStorage.RegisterPwm.Duty = modifyHigh( _stateStorage.RegisterPwm.Duty, dutyHigh );
                    _stateStorage.RegisterPwm.BRK = brk;
                    if( OnRegisterPwmChanged != null ) OnRegisterPwmChanged( this, new CommandEventArgs<RegisterPwmRow>( _stateStorage.RegisterPwm ) );
                }
            }
            // 0x0F and 0x10 hold the low and high bytes of SpeedL; 0x11 and 0x12 hold those of
            // SpeedH.
            if( reg.Address == 0x0F ) {
                if( _stateStorage.RegisterTagl == null || _stateStorage.RegisterTagl.SpeedL != modifyLow( _stateStorage.RegisterTagl.SpeedL, data ) ) {
                    if( _stateStorage.RegisterTagl == null ) _stateStorage.RegisterTagl = new TaglRow();
                    _stateStorage.RegisterTagl.SpeedL = modifyLow( _stateStorage.RegisterTagl.SpeedL, data );
                    if( OnRegisterTagLChanged != null ) OnRegisterTagLChanged( this, new CommandEventArgs<TaglRow>( _stateStorage.RegisterTagl ) );
                }
            }
            if( reg.Address == 0x10 ) {
                if( _stateStorage.RegisterTagl == null || _stateStorage.RegisterTagl.SpeedL != modifyHigh( _stateStorage.RegisterTagl.SpeedL, data ) ) {
                    if( _stateStorage.RegisterTagl == null ) _stateStorage.RegisterTagl = new TaglRow();
                    _stateStorage.RegisterTagl.SpeedL = modifyHigh( _stateStorage.RegisterTagl.SpeedL, data );
                    if( OnRegisterTagLChanged != null ) OnRegisterTagLChanged( this, new CommandEventArgs<TaglRow>( _stateStorage.RegisterTagl ) );
                }
            }
            if( reg.Address == 0x11 ) {
                if( _stateStorage.RegisterTagh == null || _stateStorage.RegisterTagh.SpeedH != modifyLow( _stateStorage.RegisterTagh.SpeedH, data ) ) {
                    if( _stateStorage.RegisterTagh == null ) _stateStorage.RegisterTagh = new TaghRow();
                    _stateStorage.RegisterTagh.SpeedH = modifyLow( _stateStorage.RegisterTagh.SpeedH, data );
                    if( OnRegisterTagHChanged != null ) OnRegisterTagHChanged( this, new CommandEventArgs<TaghRow>( _stateStorage.RegisterTagh ) );
                }
            }
            if( reg.Address == 0x12 ) {
                if( _stateStorage.RegisterTagh == null || _stateStorage.RegisterTagh.SpeedH != modifyHigh( _stateStorage.RegisterTagh.SpeedH, data ) ) {
                    if( _stateStorage.RegisterTagh == null ) _stateStorage.RegisterTagh = new TaghRow();
                    _stateStorage.RegisterTagh.SpeedH = modifyHigh( _stateStorage.RegisterTagh.SpeedH, data );
                    if( OnRegisterTagHChanged != null ) OnRegisterTagHChanged( this, new CommandEventArgs<TaghRow>( _stateStorage.RegisterTagh ) );
                }
            }
        }

        #endregion
    }
}
