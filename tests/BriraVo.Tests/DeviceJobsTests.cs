/*
 * Drives every device job through the connected program: a test sends platform commands and then
 * waits either for published events or for register and field values read back from the board.
 * Each expectation is created before the command that should trigger it, so it is in place before
 * the event can arrive. Tests that look for a change first put the board into a known different
 * state, because the board is shared.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using BriraVo.Common.Data;
using BriraVo.Common.Events;
using BriraVo.Common.Infrastructure;
using BriraVo.Common.Interfaces;
using BriraVo.Platforms.LV8907.Commands;
using BriraVo.Platforms.LV8907.Data;
using BriraVo.Platforms.LV8907.Data.Registers;
using BriraVo.Platforms.LV8907.Events;
using Xunit;

namespace BriraVo.Tests
{
    /// <summary>
    /// Every device job, run from the program's own classes against the board stand-in.
    /// </summary>
    public class DeviceJobsTests : IClassFixture<ConnectedProgram>
    {
        /// <summary>
        /// One fixture serves every test in the class, so register values and the motor state carry
        /// over from one test to the next.
        /// </summary>
        private readonly ConnectedProgram _program;

        public DeviceJobsTests(ConnectedProgram program)
        {
            _program = program;
        }

        [Fact]
        public void Run_and_standby_follow_the_board()
        {
            // Standby is sent first so that Run is a real change from stopped to running, whatever
            // an earlier test left.
            var running = _program.Expect<DeviceEnoutStateChangedEvent, bool>(isRunning => isRunning);
            _program.Send(new StandbyCommand());
            _program.Send(new RunCommand());
            running.Wait();

            var standby = _program.Expect<DeviceEnoutStateChangedEvent, bool>(isRunning => !isRunning);
            _program.Send(new StandbyCommand());
            standby.Wait();
        }

        [Fact]
        public void A_console_command_reaches_the_board_and_a_malformed_one_is_logged()
        {
            var console = _program.Events.GetEvent<ConsoleCommandEvent>();
            console.Publish("registerwrite 0x10 0x00");
            // Writing 0 first and waiting for it makes the later write of 5 a change, which is
            // what raises the TAG_L_1 event.
            _program.WaitRegister(0x10, data => data == 0);

            var written = _program.Expect<RegisterValueChangedEvent<TAG_L_1>, byte>(value => value == 5);
            console.Publish("registerwrite 0x10 0x05");
            written.Wait();
            // A single hex digit after 0x is accepted as well.
            console.Publish("registerwrite 0x10 0x7");
            _program.WaitRegister(0x10, data => data == 7);

            // An unknown command word is logged with this exact text rather than sent to the
            // board.
            var logged = _program.Expect<LogEvent, LogEventData>(log => log.Content == "Command \"foobar 1\" is incorrect: Command not found");
            console.Publish("foobar 1");
            logged.Wait();
        }

        [Fact]
        public void Each_tab_read_command_publishes_the_board_values()
        {
            // Each read command is paired with one field of its tab; the values only need to
            // differ from what the tab would otherwise show.
            AssertPublished<FGOF>(new PublishChartsRegistersValuesCommand(), 2);
            AssertPublished<WDTEN>(new PublishFaultRegistersValuesCommand(), 1);
            AssertPublished<SLMD>(new PublishInverterRegistersValuesCommand(), 1);
            AssertPublished<DWNSET>(new PublishPWMFGTTranslationRegistersValuesCommand(), 1);
            AssertPublished<PWMINSEL>(new PublishPWMRegistersValuesCommand(), 1);
            AssertPublished<VCEN>(new PublishPWMTranslationRegistersValuesCommand(), 1);
            AssertPublished<FRREN>(new PublishStartupRegistersValuesCommand(), 1);

            // Any state is accepted, since it depends on what earlier tests left running.
            var enout = _program.Expect<DeviceEnoutStateChangedEvent, bool>(_ => true);
            _program.Send(new PublishCurrentEnoutStateEventCommand());
            enout.Wait();
        }

        /// <summary>
        /// Sets the field to the given value, waits until the board holds it, and only then expects
        /// the read command to publish that same value.
        /// </summary>
        private void AssertPublished<TField>(IPlatformCommand readCommand, byte value)
        {
            _program.Send(new ChangeEnumBasedRegisterValueCommand(typeof(TField), value));
            _program.WaitField(typeof(TField), value);

            var published = _program.Expect<RegisterValueChangedEvent<TField>, byte>(v => v == value);
            _program.Send(readCommand);
            published.Wait();
        }

        [Fact]
        public void Group_writes_change_the_board_and_the_RECALC_variant_recalculates()
        {
            _program.Send(new SetRegistersGroupValuesCommand(new List<TypedRegister>
            {
                new TypedRegister { Type = typeof(SSCGCN), Value = 2 },
                new TypedRegister { Type = typeof(SSCGDS), Value = 1 }
            }));
            _program.WaitField(typeof(SSCGCN), 2);
            _program.WaitField(typeof(SSCGDS), 1);

            _program.Send(new RegisterWriteCommand(0x13, 0));
            _program.WaitRegister(0x13, data => data == 0);
            // Register 0x13 is cleared first, so its change to 1 after the write is what shows the
            // recalculation.
            _program.Send(new SetRegistersGroupValuesWithRECALCCommand(new List<TypedRegister> { new TypedRegister { Type = typeof(ZPSEL), Value = 3 } }));
            _program.WaitField(typeof(ZPSEL), 3);
            _program.WaitRegister(0x13, data => data == 1);
        }

        [Fact]
        public void Register_and_named_range_writes_change_the_board()
        {
            _program.Send(new RegisterWriteCommand(0x01, 0x00));
            _program.WaitRegister(0x01, data => data == 0);

            _program.Send(new RegisterNamedRangeWriteCommand(0x01, nameof(PWMON), 1));
            _program.WaitField(typeof(PWMON), 1);
            // Only PWMON was set on a cleared register, so the loaded profile places PWMON at bit
            // 1 of 0x01.
            _program.WaitRegister(0x01, data => data == 0b10);
        }

        [Fact]
        public void PWM_writes_change_the_board()
        {
            var pwm = _program.Expect<PWMChangedEvent, PWMData>(data => data.IsEnable && data.Frequency == 300 && data.DutyCycle == 455);
            // A 45.5 percent duty cycle arrives in the event as 455, in tenths of a percent.
            _program.Send(new SetPWMCommand(true, 300, 45.5));
            pwm.Wait();

            var registerPwm = _program.Expect<RegisterPWMChangedEvent, RegisterPWMData>(data => data.IsBrakeEnabled && data.DutyCycle == 0x123);
            _program.Send(new SetRegisterPWMCommand(true, 0x123));
            registerPwm.Wait();
            _program.WaitRegister(0x301, data => data == 0x23);
            // 0x123 splits into the low byte 0x23 at 0x301 and the high bit 0x01 at 0x302, where
            // the brake adds bit 7 (BRK:7-7 in the profile): 0x80 | 0x01 = 0x81.
            _program.WaitRegister(0x302, data => data == 0x81);
        }

        [Fact]
        public void Speed_targets_and_loop_gains_change_the_board()
        {
            _program.Send(new SetTAG_LCommand(0x1234));
            _program.WaitRegister(0x0F, data => data == 0x34);
            // The 16-bit target is split low byte first: 0x1234 gives 0x34 at 0x0F and 0x12 at
            // 0x10.
            _program.WaitRegister(0x10, data => data == 0x12);
            _program.Send(new SetTAG_HCommand(0xA345));
            _program.WaitRegister(0x11, data => data == 0x45);
            // Only the lower bits of the high byte reach 0x12: 0xA3 is read back as 0x23.
            _program.WaitRegister(0x12, data => data == 0x23);

            _program.Send(new SetLoopGainCommand(3, 5, 2, 1, 1, 4));
            // The gains are packed two per register, the first of each pair in the high nibble:
            // (3, 5) gives 0x35, (2, 1) gives 0x21, and (1, 4) gives 0x14.
            _program.WaitRegister(0x09, data => data == 0x35);
            _program.WaitRegister(0x0A, data => data == 0x21);
            _program.WaitRegister(0x0B, data => data == 0x14);
        }

        [Fact]
        public void Demo_runs_the_motor_until_it_is_stopped()
        {
            var normal = _program.Expect<RegisterValueChangedEvent<SMOD>, byte>(mode => mode == (byte)SMOD.NormalwFG);
            _program.Send(new StartDemoCommand(0, 1, 0));
            normal.Wait();

            var standby = _program.Expect<RegisterValueChangedEvent<SMOD>, byte>(mode => mode == (byte)SMOD.Standby);
            _program.Send(new StopDemoCommand());
            standby.Wait();
        }

        [Fact]
        public void Import_writes_the_registers_behind_the_busy_indicator_then_recalculates_and_refreshes()
        {
            // 0x13 is cleared so that the recalculation after the import shows as a change to 1.
            _program.Send(new RegisterWriteCommand(0x13, 0));
            _program.WaitRegister(0x13, data => data == 0);
            var busy = _program.Expect<BusyIndicatorValueChangedEvent, BusyIndicatorData>(data => data.IsBusy);
            var idle = _program.Expect<BusyIndicatorValueChangedEvent, BusyIndicatorData>(data => !data.IsBusy);
            var refreshed = _program.Expect<PWMChangedEvent, PWMData>(_ => true);
            var fdti = _program.AddressOf(typeof(FDTI));

            // Only the FDTI register is imported, and its address is looked up from the field
            // rather than written out.
            _program.Send(new ImportRegistersCommand(new List<IRegisterItem> { new RegisterItem { Address = fdti, Data = 0x5A } }));

            busy.Wait();
            idle.Wait();
            _program.WaitRegister(fdti, data => data == 0x5A);
            _program.WaitRegister(0x13, data => data == 1);
            refreshed.Wait();
        }

        [Fact]
        public void NVM_save_runs_behind_the_busy_indicator_and_the_board_sums_the_main_registers()
        {
            // The main registers are the non-OTP ones outside 0x201 to 0x203; their current bytes
            // are summed, and the reported crc must equal that sum cut to a byte (a sum of 0x1F3
            // gives 0xF3).
            var main = _program.Configuration.Subplatform.Registers.Where(r => !r.IsOTPType && (r.Address < 0x201 || r.Address > 0x203))
                .Select(r => r.Address).ToList();
            var sum = _program.CurrentRegisters().Where(r => main.Contains(r.Address)).Sum(r => r.Data);
            var saved = _program.Expect<OTPStatusChangedEvent, OTPStatusData>(status => status.errorcode == 0 && status.crc == (byte)sum);
            var busy = _program.Expect<BusyIndicatorValueChangedEvent, BusyIndicatorData>(data => data.IsBusy);
            var idle = _program.Expect<BusyIndicatorValueChangedEvent, BusyIndicatorData>(data => !data.IsBusy);

            _program.Send(new WriteNVMCommand());

            busy.Wait();
            idle.Wait();
            saved.Wait();
        }

        [Fact]
        public void OTP_is_written_and_MR_to_OTP_reads_the_main_registers()
        {
            // Four OTP bytes, 1 to 4, are written at 0x1000 to 0x1003, so the reported crc must be
            // their sum, 10.
            var written = _program.Expect<OTPStatusChangedEvent, OTPStatusData>(status => status.errorcode == 0 && status.crc == 1 + 2 + 3 + 4);
            _program.Send(new WriteOTPDataCommand(Enumerable.Range(0, 4)
                .Select(i => (IRegisterItem)new RegisterItem { Address = 0x1000u + (uint)i, Data = (byte)(i + 1) }).ToList()));
            written.Wait();
            _program.WaitRegister(0x1003, data => data == 4);

            _program.Send(new RegisterWriteCommand(0x01, 0x0C));
            _program.WaitRegister(0x01, data => data == 0x0C);
            // With 0x0C in register 0x01, the MR-to-OTP read must publish that byte at 0x1000.
            var converted = _program.Expect<CurrentRegistersEvent, IEnumerable<IRegisterItem>>(items => items.Any(i => i.Address == 0x1000 && i.Data == 0x0C));
            _program.Send(new ReadMRTransOTPCommand());
            converted.Wait();
        }

        [Fact]
        public void A_running_motor_is_measured_and_a_stalled_rotor_is_reported_as_locked()
        {
            _program.Send(new SetPWMCommand(true, 1000, 50));
            var adc = _program.Expect<ADCChangedEvent, ADCRowEventData>(data => data.Rf > 0);
            var fg = _program.Expect<FGValueChangedEvent, int>(period => period > 0);
            _program.Send(new RunCommand());
            adc.Wait();
            fg.Wait();

            var locked = _program.Expect<DiagnosticItemFaultEvent, DiagnosticEventData>(data => data.Type == DiagnosticType.CPO && data.IsFault);
            var diagnosis = _program.Expect<RegisterValueChangedEvent<DIAGS>, byte>(value => value == 1);
            // Lines appended to this file reach the board's input; "stall" must raise a CPO fault
            // and set DIAGS to 1.
            File.AppendAllText(TestProgram.BoardInput, "stall\n");
            locked.Wait();
            diagnosis.Wait();

            var released = _program.Expect<DiagnosticItemFaultEvent, DiagnosticEventData>(data => data.Type == DiagnosticType.CPO && !data.IsFault);
            File.AppendAllText(TestProgram.BoardInput, "release\n");
            released.Wait();
            // The motor is stopped so that later tests do not start with it running.
            _program.Send(new StandbyCommand());
        }

        [Fact]
        public void A_value_too_wide_or_an_unknown_field_is_logged_as_an_error_and_nothing_is_written()
        {
            _program.Send(new ChangeEnumBasedRegisterValueCommand(typeof(SSCGEN), 0));
            _program.WaitField(typeof(SSCGEN), 0);
            var address = _program.AddressOf(typeof(SSCGEN));
            var before = _program.CurrentRegisters().Single(r => r.Address == address).Data;

            // The SSCGCN value flips the low bit of bits 1-2 of the byte read above (0b100 gives 2
            // ^ 1 = 3), so that a write which slipped through would show; SSCGEN = 2 is too wide,
            // which must reject the whole group.
            AssertLoggedAsError(new SetRegistersGroupValuesWithRECALCCommand(new List<TypedRegister>
            {
                new TypedRegister { Type = typeof(SSCGCN), Value = (byte)(((before >> 1) & 3) ^ 1) },
                new TypedRegister { Type = typeof(SSCGEN), Value = 2 }
            }), "Bit/byte register 'SSCGEN' has wrong length.");
            AssertLoggedAsError(new ChangeEnumBasedRegisterValueCommand(typeof(SSCGEN), 2), "Bit/byte register 'SSCGEN' has wrong length.");
            // SMOD is not found by this command, which produces an error instead of a write.
            AssertLoggedAsError(new ChangeEnumBasedRegisterValueCommand(typeof(SMOD), 1), "Cannot find register: SMOD");

            // The pause leaves time for a write that was wrongly queued to land before the byte is
            // compared.
            Thread.Sleep(1500);
            Assert.Equal(before, _program.CurrentRegisters().Single(r => r.Address == address).Data);
        }

        private void AssertLoggedAsError(IPlatformCommand command, string message)
        {
            // EndsWith is used because the logged error may carry text before the message.
            var logged = _program.Expect<LogEvent, LogEventData>(log => log.Status == LogEventStatus.Error && log.Content.EndsWith(message));
            _program.Send(command);
            logged.Wait();
        }
    }
}
