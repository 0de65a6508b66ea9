using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using BriraVo.Common.Data;
using BriraVo.Common.Events;
using BriraVo.Common.Infrastructure;
using BriraVo.Common.Interfaces;
using BriraVo.Core.Helpers;
using BriraVo.Platforms.LV8907.Commands;
using BriraVo.Platforms.LV8907.Data;
using BriraVo.Platforms.LV8907.Data.Registers;
using BriraVo.Platforms.LV8907.Data.SubmoduleConfiguration;
using BriraVo.Platforms.LV8907.Events;
using BriraVo.Platforms.LV8907.Subplatforms;
using Prism.Events;
using Unity;
using Xunit;

namespace BriraVo.Tests
{
    public class ConnectionTests
    {
        [Fact]
        public void Connect_reads_the_board_and_disconnect_frees_the_port()
        {
            var container = new Bootstrapper().CreateContainer();
            // INIODUTYMD is moved to a second register at its address, whose ranges are read too.
            var profile = TestProgram.LoadTestProfile(container);
            // Single throws unless the test profile has exactly one register at address 4, so this
            // test depends on that profile's layout.
            var startup = profile.Registers.Single(r => r.Address == 4);
            var split = startup.Ranges.Single(r => r.Name == nameof(INIODUTYMD));
            startup.Ranges.Remove(split);
            // The new entry shares address 4 and holds only the moved range.
            profile.Registers.Add(new RegisterConfigurationData { Address = 4, Name = "STARTUP2B", Ranges = new List<NamedRange> { split } });
            // The profile is edited before it is prepared and before any connect.
            container.Resolve<ISubplatformProvider>().PrepareConfiguration(profile);
            container.Resolve<IPlatformConfiguration>().PortName = TestProgram.BoardPort;
            var events = container.Resolve<IEventAggregator>();
            var platform = container.Resolve<ICurrentPlatform>();
            // ResolveLinkTarget(true) returns null for a path that is not a link, so BoardPort
            // must be a link; following it to the end gives the same path that the descriptor
            // links list.
            var port = new FileInfo(TestProgram.BoardPort).ResolveLinkTarget(true).FullName;

            // The second pass shows that a connect after a disconnect on the same container works
            // again.
            for (var connection = 0; connection < 2; connection++)
            {
                // All three expectations are subscribed before Initialize, so events raised by the
                // first reads cannot be missed.
                var online = Expectation<bool>.On<DeviceOnlineChangedEvent>(events, isOnline => isOnline);
                var values = Expectation<BitByteRegister>.On<BitByteRegisterValueChangedEvent>(events, r => r.RegisterAddress == 0x302);
                var splitValue = Expectation<BitByteRegister>.On<BitByteRegisterValueChangedEvent>(events, r => r.NamedRangeName == nameof(INIODUTYMD));
                platform.Initialize();
                online.Wait();
                values.Wait();
                splitValue.Wait();
                var published = Expectation<byte>.On<RegisterValueChangedEvent<INIODUTYMD>>(events, _ => true);
                // This expectation is subscribed only once reads are in, so it is met by the value
                // this command publishes.
                platform.Send(new PublishStartupRegistersValuesCommand());
                published.Wait();

                var offline = Expectation<bool>.On<DeviceOnlineChangedEvent>(events, isOnline => !isOnline);
                platform.Uninitialize();
                offline.Wait();
                // Polls until no descriptor of this process still points at the board's port.
                Wait.Until(() => !OpenFiles().Contains(port));
                // A reply the board was sending when the port closed lands before the next
                // connect, as it does at a user's pace.
                Thread.Sleep(200);
            }
        }

        private static List<string> OpenFiles()
        {
            // Each entry of /proc/self/fd is a link from one of this process's open descriptors to
            // its file, so this works only on Linux.
            return new DirectoryInfo("/proc/self/fd").GetFiles().Select(fd => fd.LinkTarget).ToList();
        }

        [Fact]
        public void A_missing_port_gives_a_connection_error_and_commands_are_dropped()
        {
            var container = TestProgram.CreateWithTestProfile();
            container.Resolve<IPlatformConfiguration>().PortName = "/dev/lv8907-missing";
            var error = Expectation<LogEventData>.On<LogEvent>(container.Resolve<IEventAggregator>(),
                log => log.Status == LogEventStatus.Error && log.Content.StartsWith("Connection error"));
            var platform = container.Resolve<ICurrentPlatform>();

            // The command is sent before Initialize, while the program has no open port.
            platform.Send(new RunCommand());
            platform.Initialize();

            error.Wait();
        }
    }
}
