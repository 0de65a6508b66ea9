/*
 * Forwards device notifications from the platform state manager to Prism event-aggregator events,
 * and sends typed console commands to a command parser. InitializeEvents attaches one handler to
 * each state-manager event and subscribes to ConsoleCommandEvent; UnsubscribeEvents detaches the
 * same set. Most row handlers copy the incoming row into a data object and publish it, and several
 * also publish a LogEvent line. Register and status sets go through the command translator into
 * BitByteRegister items. Each item is published on a generic event and then, when its named-range
 * name matches a register type name, on a RegisterValueChangedEvent closed over that type. Status
 * sets also produce diagnostic fault events and GSDAT field events.
 */
#region Imports...
using System;
using System.Collections.Generic;
using System.Linq;
using BriraVo.LV8907.StandardProtocol.Communication;
using BriraVo.LV8907.StandardProtocol.Data.Rows;
using BriraVo.LV8907.StandardProtocol.Enums.Communication;
using BriraVo.LV8907.StandardProtocol.Infrastructure;
using Registers = BriraVo.Platforms.LV8907.Data.Registers;
using BriraVo.Common.Data;
using BriraVo.Common.Events;
using BriraVo.Common.Interfaces;
using BriraVo.Platforms.LV8907;
using BriraVo.Platforms.LV8907.Data;
using BriraVo.Platforms.LV8907.Events;
using BriraVo.Platforms.LV8907.Helpers;
using Prism.Events;
using Unity;
using BriraVo.LV8907.StandardProtocol;

#endregion
namespace BriraVo.LV8907.StandardProtocol.Infrastructure
{
    /// <summary>
    /// Handlers are instance-method delegates, so only the instance that called InitializeEvents
    /// can detach them with UnsubscribeEvents; a different instance would build delegates that do
    /// not match.
    /// </summary>
    class DeviceEventAggregator:IDeviceEventAggregator
    {
        #region Constants...
        #endregion
        #region Variables...
        /// <summary>
        /// Source of every device notification handled below; the same instance is also passed to
        /// the CommandParser, so console commands act on the state this class listens to.
        /// </summary>
        private readonly IPlatformStateManager _platformStateManager;
        /// <summary>
        /// One hub carries both directions: the UI-facing events published by the handlers and the
        /// incoming ConsoleCommandEvent.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Created in the constructor from the state manager, not supplied by the caller, so this
        /// class owns its only reference.
        /// </summary>
        private readonly ICommandParser _commandParser;
        /// <summary>
        /// Turns raw register rows into BitByteRegister items for both the register-updated and
        /// status-changed handlers.
        /// </summary>
        private readonly ICommandTranslator _commandTranslator;
        /// <summary>
        /// Set by InitializeEvents so that a later call detaches first; UnsubscribeEvents does not
        /// reset it, so after the first initialization every further InitializeEvents call
        /// unsubscribes before subscribing again.
        /// </summary>
        private bool _eventsInitialized;
        #endregion
        #region Constructors...
        

        /// <summary>
        /// Stores the collaborators and builds the parser, but subscribes to nothing;
        /// InitializeEvents must be called before any device event or console command reaches this
        /// class.
        /// </summary>
        public DeviceEventAggregator(IPlatformStateManager platformStateManager,ICommandTranslator commandTranslator,IEventAggregator eventAggregator)
        {
            _platformStateManager = platformStateManager;
            _eventAggregator = eventAggregator;
            // The parser gets the same state manager the handlers listen to, so commands it sends
            // and notifications received here refer to one device state.
            _commandParser = new CommandParser(_platformStateManager);
            _commandTranslator = commandTranslator;
        }
        #endregion
        #region Properties...
        #endregion
        #region Methods...

        /// <summary>
        /// Wires every state-manager event to its handler and subscribes to console commands, so it
        /// is the call that makes this class active. It can be called again, for example after
        /// reconnecting, without attaching any handler a second time.
        /// </summary>
        public void InitializeEvents()
        {
            // Without this step a second call would add each handler again, and every device
            // notification would then publish its event twice.
            if (_eventsInitialized)
                UnsubscribeEvents();
            _platformStateManager.OnStatusChanged += PlatformStateManagerOnStatusChanged;
            _platformStateManager.OnRegisterUpdated += PlatformStateManagerOnRegisterUpdated;
            _platformStateManager.OnDeviceOnline += PlatformStateManagerOnDeviceOnline;
            _platformStateManager.OnSpiChanged += PlatformStateManagerOnSpiChanged;
            _platformStateManager.OnPwmChanged += PlatformStateManagerOnPwmChanged;
            _platformStateManager.OnRegisterPwmChanged += PlatformStateManagerOnRegisterPwmChanged;
            _platformStateManager.OnRegisterLoopGainChanged += PlatformStateManagerOnRegisterLoopGainChanged;
            _platformStateManager.OnRegisterTagHChanged += PlatformStateManagerOnRegisterTagHChanged;
            _platformStateManager.OnRegisterTagLChanged += PlatformStateManagerOnRegisterTagLChanged;
            _platformStateManager.OnRegisterWDTSELChanged += PlatformStateManagerOnRegisterWDTSELChanged;
            _platformStateManager.OnAdcUpdate += PlatformStateManagerOnAdcUpdate;
            _platformStateManager.OnFgChanged += PlatformStateManagerOnFgChanged;
            _platformStateManager.OnDeviceIsInStandBy +=
                PlatformStateManagerOnDeviceIsInStandBy;
            _platformStateManager.OnDeviceIsFault +=
                PlatformStateManagerOnDeviceIsFault;

            _platformStateManager.OnOTPStatusUpdated +=
                PlatformStateManagerOnOTPStatusUpdate;

            // The flag is set before the console subscription; if that subscription throws, the
            // state-manager handlers stay attached and a later call will still detach them first.
            _eventsInitialized = true;
            // Prism's plain Subscribe overload runs OnConsoleInput on the thread that publishes
            // ConsoleCommandEvent.
            _eventAggregator.GetEvent<ConsoleCommandEvent>().Subscribe(OnConsoleInput);
        }

        /// <summary>
        /// Detaches the same handler set that InitializeEvents attaches, one line per event. A
        /// handler added to InitializeEvents must get a matching line here, or it stays attached
        /// after unsubscribing.
        /// </summary>
        public void UnsubscribeEvents()
        {
            _platformStateManager.OnStatusChanged -= PlatformStateManagerOnStatusChanged;
            _platformStateManager.OnRegisterUpdated -= PlatformStateManagerOnRegisterUpdated;
            _platformStateManager.OnDeviceOnline -= PlatformStateManagerOnDeviceOnline;
            _platformStateManager.OnSpiChanged -= PlatformStateManagerOnSpiChanged;
            _platformStateManager.OnPwmChanged -= PlatformStateManagerOnPwmChanged;
            _platformStateManager.OnRegisterPwmChanged -= PlatformStateManagerOnRegisterPwmChanged;
            _platformStateManager.OnRegisterLoopGainChanged -= PlatformStateManagerOnRegisterLoopGainChanged;
            _platformStateManager.OnRegisterTagHChanged -= PlatformStateManagerOnRegisterTagHChanged;
            _platformStateManager.OnRegisterTagLChanged -= PlatformStateManagerOnRegisterTagLChanged;
            _platformStateManager.OnRegisterWDTSELChanged -= PlatformStateManagerOnRegisterWDTSELChanged;
            _platformStateManager.OnAdcUpdate -= PlatformStateManagerOnAdcUpdate;
            _platformStateManager.OnFgChanged -= PlatformStateManagerOnFgChanged;
            _platformStateManager.OnDeviceIsInStandBy -=
                PlatformStateManagerOnDeviceIsInStandBy;
            _platformStateManager.OnDeviceIsFault -=
                PlatformStateManagerOnDeviceIsFault;


            _platformStateManager.OnOTPStatusUpdated -=
                PlatformStateManagerOnOTPStatusUpdate;


            // Removes the console subscription by the same method-group delegate passed to
            // Subscribe, so Prism can find and drop it.
            _eventAggregator.GetEvent<ConsoleCommandEvent>().Unsubscribe(OnConsoleInput);
        }

        /// <summary>
        /// Handles one line of console text. Input that is null, empty or shorter than four
        /// characters is rejected with a log line. Otherwise the text is split on single spaces and
        /// passed to the parser, which acts on the device.
        /// </summary>
        private void OnConsoleInput(string input)
        {
            // Example: "pw" (2 chars) and "a b" (3 chars) are rejected here and never reach the
            // parser; "pwm 1" (5 chars) passes this check.
            if (string.IsNullOrEmpty(input) || input.Length < 4)
            {
                // Rejection is reported only through LogEvent, with the same
                // LogEventStatus.Success that every log line in this class uses; nothing is thrown
                // to the publisher.
                _eventAggregator.GetEvent<LogEvent>().Publish(
          new LogEventData(string.Format("Command is incorrect: {0}", input),
                           LogEventStatus.Success));

                return;
            }
            try
            {
                // Split(' ') keeps empty entries, so "pwm  50" with two spaces becomes ["pwm", "",
                // "50"]; the parser receives that empty token as it is.
                _commandParser.TranslateCommand(input.Split(' '));
            }
            catch (ArgumentException ex)
            {
                // Only ArgumentException and its subclasses, such as ArgumentNullException and
                // ArgumentOutOfRangeException, are turned into a log line; any other exception
                // from the parser propagates to whoever published the console command.
                _eventAggregator.GetEvent<LogEvent>().Publish(
          new LogEventData(string.Format("Command \"{0}\" is incorrect: {1}", input, ex.Message),
                           LogEventStatus.Success));
            }
        }

        /// <summary>
        /// EN_OUT state of the device
        /// </summary>
        private void PlatformStateManagerOnDeviceIsInStandBy(object sender, CommandEventArgs<EnoutState> commandEventArgs)
        {
            // Only EnoutState.Running gives true; every other EnoutState value is published as
            // false.
            bool isRunning = commandEventArgs.Data == EnoutState.Running;
            _eventAggregator.GetEvent<DeviceEnoutStateChangedEvent>().Publish(isRunning);
        }

        /// <summary>
        /// Copies the four ADC readings (Vs, Rf, Th, Vcc) from the row into a new ADCRowEventData,
        /// so subscribers never hold the state manager's row; no log line is written because ADC
        /// updates carry no message here.
        /// </summary>
        private void PlatformStateManagerOnAdcUpdate(object sender, CommandEventArgs<ADCRow> commandEventArgs)
        {
            var data = new ADCRowEventData()
            {
                Vs = commandEventArgs.Data.Vs,
                Rf = commandEventArgs.Data.Rf,
                Th = commandEventArgs.Data.Th,
                Vcc = commandEventArgs.Data.Vcc
            };

            _eventAggregator.GetEvent<ADCChangedEvent>().Publish(data);
        }

        /// <summary>
        /// Copies the OTP status fields errorcode, crc and seed into OTPStatusData and publishes
        /// it; like the ADC handler it writes no log line.
        /// </summary>
        private void PlatformStateManagerOnOTPStatusUpdate(object sender, CommandEventArgs<OTPStatusRow> commandEventArgs)
        {
            OTPStatusData data = new OTPStatusData()
            {
                errorcode = commandEventArgs.Data.errorcode,
                crc = commandEventArgs.Data.crc,
                seed = commandEventArgs.Data.seed
            };

            _eventAggregator.GetEvent<OTPStatusChangedEvent>().Publish(data);
        }

        /// <summary>
        /// Converts a PWM row into PWMData and publishes it, then logs all three raw row values.
        /// </summary>
        private void PlatformStateManagerOnPwmChanged(object sender, CommandEventArgs<PwmRow> commandEventArgs)
        {
            // IsEnable is true only when PwmEna equals PWMState.Enable; any other PWMState value,
            // including ones added later, reads as disabled.
            var data = new PWMData
            {
                DutyCycle = commandEventArgs.Data.Duty,
                Frequency = commandEventArgs.Data.PwmFreq,
                IsEnable = commandEventArgs.Data.PwmEna == PWMState.Enable
            };
            _eventAggregator.GetEvent<PWMChangedEvent>().Publish(data);
            // The state is printed through the enum's name, so a row with PwmEna = Enable, PwmFreq
            // = 20 and Duty = 50 logs "[PWMState: Enable], [Frequency: 20], [Duty Cycle: 50]".
            _eventAggregator.GetEvent<LogEvent>().Publish(
                  new LogEventData(
                      string.Format("PWM has been changed to values: [PWMState: {0}], [Frequency: {1}], [Duty Cycle: {2}]",
                      commandEventArgs.Data.PwmEna,
                      commandEventArgs.Data.PwmFreq,
                      commandEventArgs.Data.Duty), LogEventStatus.Success));
        }

        /// <summary>
        /// Maps a register-level PWM row, a brake flag plus a duty value, onto RegisterPWMData for
        /// RegisterPWMChangedEvent subscribers.
        /// </summary>
        private void PlatformStateManagerOnRegisterPwmChanged(object sender, CommandEventArgs<RegisterPwmRow> commandEventArgs)
        {
            // IsBrakeEnabled is true only for BRKState.Enable. The log message below names BRK but
            // prints only the duty value.
            var data = new RegisterPWMData()
            {
                IsBrakeEnabled = commandEventArgs.Data.BRK == BRKState.Enable,
                DutyCycle = commandEventArgs.Data.Duty,
            };
            // The data event is published before the log event, so subscribers that update the
            // view run before the log entry is written.
            _eventAggregator.GetEvent<RegisterPWMChangedEvent>().Publish(data);
            _eventAggregator.GetEvent<LogEvent>().Publish(new LogEventData(
                    string.Format("Registers PWMDTIN[9:0] {0} and BRK",
                                   commandEventArgs.Data.Duty), LogEventStatus.Success));
        }

        /// <summary>
        /// Publishes the low speed target word from the row as TAG_LData.TagL and logs it under the
        /// TAG_L[14:0] label.
        /// </summary>
        private void PlatformStateManagerOnRegisterTagLChanged(object sender, CommandEventArgs<TaglRow> commandEventArgs)
        {
            var data = new TAG_LData()
            {
                TagL = commandEventArgs.Data.SpeedL,
            };
            _eventAggregator.GetEvent<TAG_LChangedEvent>().Publish(data);
            _eventAggregator.GetEvent<LogEvent>().Publish(new LogEventData(
                    string.Format("Register TAG_L[14:0] {0}",
                                   commandEventArgs.Data.SpeedL), LogEventStatus.Success));
        }

        /// <summary>
        /// Same pattern as the TAG_L handler, for the high speed target word SpeedH.
        /// </summary>
        private void PlatformStateManagerOnRegisterTagHChanged(object sender, CommandEventArgs<TaghRow> commandEventArgs)
        {
            var data = new TAG_HData()
            {
                TagH = commandEventArgs.Data.SpeedH,
            };
            _eventAggregator.GetEvent<TAG_HChangedEvent>().Publish(data);
            _eventAggregator.GetEvent<LogEvent>().Publish(new LogEventData(
                    string.Format("Register TAG_H[14:0] {0}",
                                   commandEventArgs.Data.SpeedH), LogEventStatus.Success));
        }

        /// <summary>
        /// Copies the six loop gains, each row field to the Gain property of the same letters
        /// (pxgain to GainPX, tggain to GainTG), and logs all six in that order.
        /// </summary>
        private void PlatformStateManagerOnRegisterLoopGainChanged(object sender, CommandEventArgs<LoopGainRow> commandEventArgs)
        {
            var data = new LoopGainData()
            {
                GainPX = commandEventArgs.Data.pxgain,
                GainPG = commandEventArgs.Data.pggain,
                GainIX = commandEventArgs.Data.ixgain,
                GainIG = commandEventArgs.Data.iggain,
                GainTX = commandEventArgs.Data.txgain,
                GainTG = commandEventArgs.Data.tggain
            };
            _eventAggregator.GetEvent<LoopGainChangedEvent>().Publish(data);
            _eventAggregator.GetEvent<LogEvent>().Publish(
                  new LogEventData(
                      string.Format("LoopGain has been changed to values: [PX: {0}], [PG: {1}], [IX: {2}], [IG: {3}], [TX: {4}], [TG: {5}]",
                      commandEventArgs.Data.pxgain,
                      commandEventArgs.Data.pggain,
                      commandEventArgs.Data.ixgain,
                      commandEventArgs.Data.iggain,
                      commandEventArgs.Data.txgain,
                      commandEventArgs.Data.tggain), LogEventStatus.Success));
        }

        /// <summary>
        /// Publishes the row's wdtduty value as WDTSELData.wdtsel and logs it under the WDTSEL[2:0]
        /// label.
        /// </summary>
        private void PlatformStateManagerOnRegisterWDTSELChanged(object sender, CommandEventArgs<WdtselRow> commandEventArgs)
        {
            var data = new WDTSELData()
            {
                wdtsel = commandEventArgs.Data.wdtduty,
            };
            _eventAggregator.GetEvent<WDTSELChangedEvent>().Publish(data);
            _eventAggregator.GetEvent<LogEvent>().Publish(new LogEventData(
                    string.Format("Register WDTSEL[2:0] {0}",
                                   commandEventArgs.Data.wdtduty), LogEventStatus.Success));
        }

        /// <summary>
        /// Passes the online flag through unchanged; true and false are both published, so
        /// subscribers see going offline as well as coming online.
        /// </summary>
        private void PlatformStateManagerOnDeviceOnline(object sender, CommandEventArgs<bool> commandEventArgs)
        {
            _eventAggregator.GetEvent<DeviceOnlineChangedEvent>().Publish(commandEventArgs.Data);
        }

        /// <summary>
        /// Handles a register read. Each changed register is published on the generic
        /// BitByteRegisterValueChangedEvent and then on its typed event.
        /// </summary>
        private void PlatformStateManagerOnRegisterUpdated(object sender, CommandEventArgs<RegisterSet> commandEventArgs)
        {
            // ToList runs the translator once and fixes the result, so publishing cannot re-run
            // the translation even if a subscriber causes further reads.
            List<BitByteRegister> updatedRegisters = _commandTranslator.TranslateChangedRegisterRead(commandEventArgs.Data.RegisterRows).ToList();

            foreach (BitByteRegister bitByteRegister in updatedRegisters)
            {
                // The generic event goes out for every register, including names that no typed
                // group below recognises.
                _eventAggregator.GetEvent<BitByteRegisterValueChangedEvent>().Publish(bitByteRegister);
                // Typed publishing comes second, so per register a generic subscriber always hears
                // the change before a typed one.
                PublishEnumBasedEvents(bitByteRegister);
            }
        }

        /// <summary>
        /// Handles a status read. Every translated register produces a generic value event and a
        /// DiagnosticItemFaultEvent. The GSDAT byte of the same set is then split into named
        /// fields, and those with a known name are published.
        /// </summary>
        private void PlatformStateManagerOnStatusChanged(object sender, CommandEventArgs<RegisterSet> commandEventArgs)
        {
            // Left as a lazy sequence; the translator's work happens while the loop below
            // enumerates it.
            IEnumerable<BitByteRegister> bitByteRegisters = _commandTranslator.TranslateChangedRegisterRead(commandEventArgs.Data.RegisterRows);

            foreach (BitByteRegister bitByteRegister in bitByteRegisters)
            {
                _eventAggregator.GetEvent<BitByteRegisterValueChangedEvent>().Publish(bitByteRegister);
                // The register's named-range name must match a DiagnosticType member exactly,
                // because Enum.Parse is case-sensitive here and throws ArgumentException for any
                // other name. Such a throw stops the loop, so later registers and the GSDAT fields
                // of this set go unpublished. IsFault is true for any non-zero value: 0 gives
                // false, while 1 or 3 give true.
                _eventAggregator.GetEvent<DiagnosticItemFaultEvent>().Publish(
                    new DiagnosticEventData()
                    {
                        Type = (DiagnosticType)Enum.Parse(typeof(DiagnosticType), bitByteRegister.NamedRangeName),
                        IsFault = bitByteRegister.Value != 0
                    });
            }

            // GSDAT fields run through their own matcher, which is separate from the
            // register-group chain used for register reads.
            foreach (INamedRange namedRange in GSDATHelper.TranslateToGSDATItems(commandEventArgs.Data.GSDAT))
                PublishEnumBasedGSDATEvents(namedRange);
        }

        /// <summary>
        /// Prism keeps one event instance per closed type, so RegisterValueChangedEvent&lt;SLMD&gt;
        /// and RegisterValueChangedEvent&lt;WDT&gt; are separate channels. A subscriber to one
        /// never receives the other, even though both carry a plain byte.
        /// </summary>
        private void PublishEvent<T>(byte value)
        {
            _eventAggregator.GetEvent<RegisterValueChangedEvent<T>>().Publish(value);
        }

        /// <summary>
        /// Tries the register groups in a fixed order and stops at the first one that recognises
        /// the name. A name that no group knows gets no typed event, and no error is raised.
        /// </summary>
        private void PublishEnumBasedEvents(BitByteRegister bitByteRegister)
        {
            string enumName = bitByteRegister.NamedRangeName;

            // Matching uses the type's simple Name with ordinal string equality, so a named-range
            // name must equal the register type name exactly, including case, and the namespace
            // plays no part.
            if (PublishEnumBasedSystemEvents(enumName, bitByteRegister.Value))
                return;
            if (PublishEnumBasedInverterEvents(enumName, bitByteRegister.Value))
                return;
            if (PublishEnumBasedStartupEvents(enumName, bitByteRegister.Value))
                return;
            if (PublishEnumBasedFaultEvents(enumName, bitByteRegister.Value))
                return;
            if (PublishEnumBasedPWMEvents(enumName, bitByteRegister.Value))
                return;
            if (PublishEnumBasedPWMFGTEvents(enumName, bitByteRegister.Value))
                return;
            if (PublishEnumBasedPWMTranslationEvents(enumName, bitByteRegister.Value))
                return;
        }

        /// <summary>
        /// Matches no name and always returns false, so every register goes on to the inverter
        /// group.
        /// </summary>
        private bool PublishEnumBasedSystemEvents(string enumName, byte value)
        {
            return false;
        }

        /// <summary>
        /// Each branch compares the name with one register type, publishes on that type's channel
        /// and returns true to end the search; it returns false when nothing matches. A new
        /// register type needs a branch in exactly one group, and if two groups tested the same
        /// name, only the group earlier in the chain would publish.
        /// </summary>
        private bool PublishEnumBasedInverterEvents(string enumName, byte value)
        {
            // Example: a register whose NamedRangeName is "SLMD" and Value is 2 publishes 2 on
            // RegisterValueChangedEvent<Registers.SLMD>, and the search stops here.
            if (enumName == typeof(Registers.SLMD).Name)
            {
                PublishEvent<Registers.SLMD>(value);
                return true;
            }
            if (enumName == typeof(Registers.WINDSEL).Name)
            {
                PublishEvent<Registers.WINDSEL>(value);
                return true;
            }
            if (enumName == typeof(Registers.MSKRSTNUM0_INI).Name)
            {
                PublishEvent<Registers.MSKRSTNUM0_INI>(value);
                return true;
            }
            if (enumName == typeof(Registers.MSKRSTNUM1_INI).Name)
            {
                PublishEvent<Registers.MSKRSTNUM1_INI>(value);
                return true;
            }
            if (enumName == typeof(Registers.MSKRST0_6).Name)
            {
                PublishEvent<Registers.MSKRST0_6>(value);
                return true;
            }
            if (enumName == typeof(Registers.MSKRST1_6).Name)
            {
                PublishEvent<Registers.MSKRST1_6>(value);
                return true;
            }
            if (enumName == typeof(Registers.MSKRSTNUM0_THR).Name)
            {
                PublishEvent<Registers.MSKRSTNUM0_THR>(value);
                return true;
            }
            if (enumName == typeof(Registers.MSKRSTNUM1_THR).Name)
            {
                PublishEvent<Registers.MSKRSTNUM1_THR>(value);
                return true;
            }
            if (enumName == typeof(Registers.MSKRSTNUM0_TWO).Name)
            {
                PublishEvent<Registers.MSKRSTNUM0_TWO>(value);
                return true;
            }
            if (enumName == typeof(Registers.MSKRSTNUM1_TWO).Name)
            {
                PublishEvent<Registers.MSKRSTNUM1_TWO>(value);
                return true;
            }
            if (enumName == typeof(Registers.MSKRSTNUM0_ONE).Name)
            {
                PublishEvent<Registers.MSKRSTNUM0_ONE>(value);
                return true;
            }
            if (enumName == typeof(Registers.MSKRSTNUM1_ONE).Name)
            {
                PublishEvent<Registers.MSKRSTNUM1_ONE>(value);
                return true;
            }
            if (enumName == typeof(Registers.FDTI).Name)
            {
                PublishEvent<Registers.FDTI>(value);
                return true;
            }
            if (enumName == typeof(Registers.LASET_LIM).Name)
            {
                PublishEvent<Registers.LASET_LIM>(value);
                return true;
            }
            if (enumName == typeof(Registers.LASET_L).Name)
            {
                PublishEvent<Registers.LASET_L>(value);
                return true;
            }
            if (enumName == typeof(Registers.LASET_H).Name)
            {
                PublishEvent<Registers.LASET_H>(value);
                return true;
            }
            if (enumName == typeof(Registers.CLSEL).Name)
            {
                PublishEvent<Registers.CLSEL>(value);
                return true;
            }
            if (enumName == typeof(Registers.OCSEL).Name)
            {
                PublishEvent<Registers.OCSEL>(value);
                return true;
            }
            if (enumName == typeof(Registers.CLMASK).Name)
            {
                PublishEvent<Registers.CLMASK>(value);
                return true;
            }
            if (enumName == typeof(Registers.OCMASK).Name)
            {
                PublishEvent<Registers.OCMASK>(value);
                return true;
            }
            if (enumName == typeof(Registers.CLDWNOFF).Name)
            {
                PublishEvent<Registers.CLDWNOFF>(value);
                return true;
            }
            if (enumName == typeof(Registers.CLMSPD).Name)
            {
                PublishEvent<Registers.CLMSPD>(value);
                return true;
            }
            if (enumName == typeof(Registers.SROFFT).Name)
            {
                PublishEvent<Registers.SROFFT>(value);
                return true;
            }
            if (enumName == typeof(Registers.CRMASK).Name)
            {
                PublishEvent<Registers.CRMASK>(value);
                return true;
            }
            if (enumName == typeof(Registers.ATSYNCOFF).Name)
            {
                PublishEvent<Registers.ATSYNCOFF>(value);
                return true;
            }

            if (enumName == typeof(Registers.SYNCEN).Name)
            {
                PublishEvent<Registers.SYNCEN>(value);
                return true;
            }

            // Reaching here hands the name on to the startup group.
            return false;
        }

        /// <summary>
        /// Startup-related register names, checked after the inverter group with the same
        /// match-publish-return pattern.
        /// </summary>
        private bool PublishEnumBasedStartupEvents(string enumName, byte value)
        {
            if (enumName == typeof(Registers.SSTT).Name)
            {
                PublishEvent<Registers.SSTT>(value);
                return true;
            }
            if (enumName == typeof(Registers.STOSC).Name)
            {
                PublishEvent<Registers.STOSC>(value);
                return true;
            }
            if (enumName == typeof(Registers.DDUTYSEL).Name)
            {
                PublishEvent<Registers.DDUTYSEL>(value);
                return true;
            }
            if (enumName == typeof(Registers.USTEPSEL).Name)
            {
                PublishEvent<Registers.USTEPSEL>(value);
                return true;
            }
            if (enumName == typeof(Registers.DSTEPSEL).Name)
            {
                PublishEvent<Registers.DSTEPSEL>(value);
                return true;
            }
            if (enumName == typeof(Registers.STSYNCEN).Name)
            {
                PublishEvent<Registers.STSYNCEN>(value);
                return true;
            }
            if (enumName == typeof(Registers.INIODUTYMD).Name)
            {
                PublishEvent<Registers.INIODUTYMD>(value);
                return true;
            }
            if (enumName == typeof(Registers.INITAGMD).Name)
            {
                PublishEvent<Registers.INITAGMD>(value);
                return true;
            }
            if (enumName == typeof(Registers.CLREFEN_ROT).Name)
            {
                PublishEvent<Registers.CLREFEN_ROT>(value);
                return true;
            }
            if (enumName == typeof(Registers.CLREFEN_STOP).Name)
            {
                PublishEvent<Registers.CLREFEN_STOP>(value);
                return true;
            }
            if (enumName == typeof(Registers.PDTC).Name)
            {
                PublishEvent<Registers.PDTC>(value);
                return true;
            }
            if (enumName == typeof(Registers.PDTSEL).Name)
            {
                PublishEvent<Registers.PDTSEL>(value);
                return true;
            }
            if (enumName == typeof(Registers.FRREN).Name)
            {
                PublishEvent<Registers.FRREN>(value);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Fault and protection register names, including both WDTSEL halves and the WDT and
        /// DIAGSEL fields, checked after the startup group.
        /// </summary>
        private bool PublishEnumBasedFaultEvents(string enumName, byte value)
        {
            if (enumName == typeof(Registers.WDTSEL0).Name)
            {
                PublishEvent<Registers.WDTSEL0>(value);
                return true;
            }
            if (enumName == typeof(Registers.WDTSEL1).Name)
            {
                PublishEvent<Registers.WDTSEL1>(value);
                return true;
            }
            if (enumName == typeof(Registers.RCVTM).Name)
            {
                PublishEvent<Registers.RCVTM>(value);
                return true;
            }
            if (enumName == typeof(Registers.VDHOVPEN).Name)
            {
                PublishEvent<Registers.VDHOVPEN>(value);
                return true;
            }
            if (enumName == typeof(Registers.OOPOEN).Name)
            {
                PublishEvent<Registers.OOPOEN>(value);
                return true;
            }
            if (enumName == typeof(Registers.CLDOEN).Name)
            {
                PublishEvent<Registers.CLDOEN>(value);
                return true;
            }
            if (enumName == typeof(Registers.FGERACCEN).Name)
            {
                PublishEvent<Registers.FGERACCEN>(value);
                return true;
            }
            if (enumName == typeof(Registers.RCSMPMD).Name)
            {
                PublishEvent<Registers.RCSMPMD>(value);
                return true;
            }
            if (enumName == typeof(Registers.RCSMPEN).Name)
            {
                PublishEvent<Registers.RCSMPEN>(value);
                return true;
            }
            if (enumName == typeof(Registers.OPDTM).Name)
            {
                PublishEvent<Registers.OPDTM>(value);
                return true;
            }
            if (enumName == typeof(Registers.FGERDECEN).Name)
            {
                PublishEvent<Registers.FGERDECEN>(value);
                return true;
            }
            if (enumName == typeof(Registers.FGERDEC).Name)
            {
                PublishEvent<Registers.FGERDEC>(value);
                return true;
            }
            if (enumName == typeof(Registers.FGERACC).Name)
            {
                PublishEvent<Registers.FGERACC>(value);
                return true;
            }
            if (enumName == typeof(Registers.FSPDTM).Name)
            {
                PublishEvent<Registers.FSPDTM>(value);
                return true;
            }
            if (enumName == typeof(Registers.OVPMASK).Name)
            {
                PublishEvent<Registers.OVPMASK>(value);
                return true;
            }
            if (enumName == typeof(Registers.PPDOSEL).Name)
            {
                PublishEvent<Registers.PPDOSEL>(value);
                return true;
            }
            if (enumName == typeof(Registers.FSCDT).Name)
            {
                PublishEvent<Registers.FSCDT>(value);
                return true;
            }
            if (enumName == typeof(Registers.FSCDL).Name)
            {
                PublishEvent<Registers.FSCDL>(value);
                return true;
            }
            if (enumName == typeof(Registers.CPTM).Name)
            {
                PublishEvent<Registers.CPTM>(value);
                return true;
            }
            if (enumName == typeof(Registers.THTH).Name)
            {
                PublishEvent<Registers.THTH>(value);
                return true;
            }
            if (enumName == typeof(Registers.TSTS).Name)
            {
                PublishEvent<Registers.TSTS>(value);
                return true;
            }
            if (enumName == typeof(Registers.WDTEN).Name)
            {
                PublishEvent<Registers.WDTEN>(value);
                return true;
            }
            if (enumName == typeof(Registers.WDT).Name)
            {
                PublishEvent<Registers.WDT>(value);
                return true;
            }
            if (enumName == typeof(Registers.VCLVPEN).Name)
            {
                PublishEvent<Registers.VCLVPEN>(value);
                return true;
            }
            if (enumName == typeof(Registers.CPEN).Name)
            {
                PublishEvent<Registers.CPEN>(value);
                return true;
            }
            if (enumName == typeof(Registers.THWEN).Name)
            {
                PublishEvent<Registers.THWEN>(value);
                return true;
            }
            if (enumName == typeof(Registers.THPEN).Name)
            {
                PublishEvent<Registers.THPEN>(value);
                return true;
            }
            if (enumName == typeof(Registers.FSPEN).Name)
            {
                PublishEvent<Registers.FSPEN>(value);
                return true;
            }
            if (enumName == typeof(Registers.OVPEN).Name)
            {
                PublishEvent<Registers.OVPEN>(value);
                return true;
            }
            if (enumName == typeof(Registers.OCPEN).Name)
            {
                PublishEvent<Registers.OCPEN>(value);
                return true;
            }
            if (enumName == typeof(Registers.DIAGSEL).Name)
            {
                PublishEvent<Registers.DIAGSEL>(value);
                return true;
            }
            if (enumName == typeof(Registers.CPLT).Name)
            {
                PublishEvent<Registers.CPLT>(value);
                return true;
            }
            if (enumName == typeof(Registers.FSPLT).Name)
            {
                PublishEvent<Registers.FSPLT>(value);
                return true;
            }
            if (enumName == typeof(Registers.OCPLT).Name)
            {
                PublishEvent<Registers.OCPLT>(value);
                return true;
            }
            if (enumName == typeof(Registers.DLTO).Name)
            {
                PublishEvent<Registers.DLTO>(value);
                return true;
            }

            return false;
        }

        /// <summary>
        /// PWM input register names, among them both PWMDTIN halves and BRK, which the register PWM
        /// handler also reports in combined form.
        /// </summary>
        private bool PublishEnumBasedPWMEvents(string enumName, byte value)
        {
            if (enumName == typeof(Registers.SPIINSEL).Name)
            {
                PublishEvent<Registers.SPIINSEL>(value);
                return true;
            }
            if (enumName == typeof(Registers.PWMON).Name)
            {
                PublishEvent<Registers.PWMON>(value);
                return true;
            }
            if (enumName == typeof(Registers.PWMF).Name)
            {
                PublishEvent<Registers.PWMF>(value);
                return true;
            }
            if (enumName == typeof(Registers.PWMINSEL).Name)
            {
                PublishEvent<Registers.PWMINSEL>(value);
                return true;
            }
            if (enumName == typeof(Registers.PWMDTIN0).Name)
            {
                PublishEvent<Registers.PWMDTIN0>(value);
                return true;
            }
            if (enumName == typeof(Registers.PWMDTIN1).Name)
            {
                PublishEvent<Registers.PWMDTIN1>(value);
                return true;
            }
            if (enumName == typeof(Registers.BRK).Name)
            {
                PublishEvent<Registers.BRK>(value);
                return true;
            }


            return false;
        }

        /// <summary>
        /// Speed target, duty and loop-gain register names. TAG_L and TAG_H appear here as separate
        /// _0 and _1 parts, and PX through TG carry the same gains that the loop-gain handler
        /// publishes together.
        /// </summary>
        private bool PublishEnumBasedPWMFGTEvents(string enumName, byte value)
        {
            if (enumName == typeof(Registers.TAG_L_0).Name)
            {
                PublishEvent<Registers.TAG_L_0>(value);
                return true;
            }
            if (enumName == typeof(Registers.TAG_L_1).Name)
            {
                PublishEvent<Registers.TAG_L_1>(value);
                return true;
            }
            if (enumName == typeof(Registers.TAG_H_0).Name)
            {
                PublishEvent<Registers.TAG_H_0>(value);
                return true;
            }
            if (enumName == typeof(Registers.TAG_H_1).Name)
            {
                PublishEvent<Registers.TAG_H_1>(value);
                return true;
            }
            if (enumName == typeof(Registers.DUTY_L).Name)
            {
                PublishEvent<Registers.DUTY_L>(value);
                return true;
            }
            if (enumName == typeof(Registers.DUTY_H).Name)
            {
                PublishEvent<Registers.DUTY_H>(value);
                return true;
            }
            if (enumName == typeof(Registers.FLSEL).Name)
            {
                PublishEvent<Registers.FLSEL>(value);
                return true;
            }
            if (enumName == typeof(Registers.ZPSEL).Name)
            {
                PublishEvent<Registers.ZPSEL>(value);
                return true;
            }
            if (enumName == typeof(Registers.DWNSET).Name)
            {
                PublishEvent<Registers.DWNSET>(value);
                return true;
            }
            if (enumName == typeof(Registers.PX).Name)
            {
                PublishEvent<Registers.PX>(value);
                return true;
            }
            if (enumName == typeof(Registers.PG).Name)
            {
                PublishEvent<Registers.PG>(value);
                return true;
            }
            if (enumName == typeof(Registers.IX).Name)
            {
                PublishEvent<Registers.IX>(value);
                return true;
            }
            if (enumName == typeof(Registers.IG).Name)
            {
                PublishEvent<Registers.IG>(value);
                return true;
            }
            if (enumName == typeof(Registers.TX).Name)
            {
                PublishEvent<Registers.TX>(value);
                return true;
            }
            if (enumName == typeof(Registers.TG).Name)
            {
                PublishEvent<Registers.TG>(value);
                return true;
            }
            if (enumName == typeof(Registers.FGOF).Name)
            {
                PublishEvent<Registers.FGOF>(value);
                return true;
            }
            if (enumName == typeof(Registers.SCEN).Name)
            {
                PublishEvent<Registers.SCEN>(value);
                return true;
            }
            if (enumName == typeof(Registers.SPCFG).Name)
            {
                PublishEvent<Registers.SPCFG>(value);
                return true;
            }
            if (enumName == typeof(Registers.FGSTBLMD).Name)
            {
                PublishEvent<Registers.FGSTBLMD>(value);
                return true;
            }


            return false;
        }

        /// <summary>
        /// Last group in the chain; a false result here means the register gets only the generic
        /// event.
        /// </summary>
        private bool PublishEnumBasedPWMTranslationEvents(string enumName, byte value)
        {
            if (enumName == typeof(Registers.REGSEL).Name)
            {
                PublishEvent<Registers.REGSEL>(value);
                return true;
            }
            if (enumName == typeof(Registers.VCEN).Name)
            {
                PublishEvent<Registers.VCEN>(value);
                return true;
            }
            if (enumName == typeof(Registers.SSCGEN).Name)
            {
                PublishEvent<Registers.SSCGEN>(value);
                return true;
            }
            if (enumName == typeof(Registers.SSCGCN).Name)
            {
                PublishEvent<Registers.SSCGCN>(value);
                return true;
            }
            if (enumName == typeof(Registers.SSCGDS).Name)
            {
                PublishEvent<Registers.SSCGDS>(value);
                return true;
            }
            if (enumName == typeof(Registers.FRMD).Name)
            {
                PublishEvent<Registers.FRMD>(value);
                return true;
            }


            return false;
        }

        /// <summary>
        /// Unlike the register groups, this matcher has no early return and tests every name. The
        /// six names are distinct, so at most one event is published per field, and an unknown
        /// field name publishes nothing.
        /// </summary>
        private void PublishEnumBasedGSDATEvents(INamedRange range)
        {
            // Example: a GSDAT field named "LATCH" publishes its value on
            // RegisterValueChangedEvent<Registers.LATCH>; the remaining comparisons still run but
            // do not match.
            if (range.Name == typeof(Registers.ORBEN).Name)
            {
                PublishEvent<Registers.ORBEN>(range.Value);
            }
            if (range.Name == typeof(Registers.SACF).Name)
            {
                PublishEvent<Registers.SACF>(range.Value);
            }
            if (range.Name == typeof(Registers.DIAGS).Name)
            {
                PublishEvent<Registers.DIAGS>(range.Value);
            }
            if (range.Name == typeof(Registers.LATCH).Name)
            {
                PublishEvent<Registers.LATCH>(range.Value);
            }
            if (range.Name == typeof(Registers.OBSY).Name)
            {
                PublishEvent<Registers.OBSY>(range.Value);
            }
            if (range.Name == typeof(Registers.SMOD).Name)
            {
                PublishEvent<Registers.SMOD>(range.Value);
            }

        }


        /// <summary>
        /// Subscribed so the state manager's fault notification has a receiver, but its body
        /// publishes nothing; diagnostic faults reach subscribers only through
        /// DiagnosticItemFaultEvent from the status handler.
        /// </summary>
        private void PlatformStateManagerOnDeviceIsFault(object sender,CommandEventArgs<DiagState> commandEventArgs)
        {
            
        }

        /// <summary>
        /// Forwards the FG count unchanged as an int; there is no conversion or log line.
        /// </summary>
        private void PlatformStateManagerOnFgChanged(object sender,CommandEventArgs<int> commandEventArgs)
        {
            _eventAggregator.GetEvent<FGValueChangedEvent>().Publish(commandEventArgs.Data);
        }

        /// <summary>
        /// Like the fault handler, it is attached and detached with the others but publishes no
        /// event for SPI state changes.
        /// </summary>
        private void PlatformStateManagerOnSpiChanged(object sender,CommandEventArgs<SpiState> commandEventArgs)
        {
            
        }


        #endregion


    }
}
