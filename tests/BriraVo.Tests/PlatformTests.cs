/*
 * Checks how the platform loads and uses its data. It refuses an unsigned profile file and applies
 * a profile only once. It also maps PI presets back to themselves, and parses address/data CSV
 * lines, reporting the first bad line through a message box.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using BriraVo.Common.Data;
using BriraVo.Common.Events;
using BriraVo.Common.Interfaces;
using BriraVo.Common.RegisterReader;
using BriraVo.Core.MessageBox;
using BriraVo.Platforms.LV8907.Subplatforms;
using BriraVo.Platforms.LV8907.Windows.PIWindow;
using Prism.Events;
using Unity;
using Xunit;

namespace BriraVo.Tests
{
    public class PlatformTests
    {
        /// <summary>
        /// Records every message instead of showing it, and Confirm always answers no.
        /// </summary>
        private class RecordingMessageBox : IMessageBoxService
        {
            public List<string> Messages { get; } = new List<string>();
            public void Show(string message) { Messages.Add(message); }
            public void Show(string message, EMessageSign sign) { Messages.Add(message); }
            public bool Confirm(string message) { Messages.Add(message); return false; }
        }

        [Fact]
        public void An_unsigned_profile_file_is_refused_with_a_warning()
        {
            var container = new Bootstrapper().CreateContainer();
            var logs = new List<LogEventData>();
            container.Resolve<IEventAggregator>().GetEvent<LogEvent>().Subscribe(log => { lock (logs) logs.Add(log); });
            // The provider reads .osc files from Platforms/LV8907 beside the entry assembly, so
            // the unsigned profile is copied there under that extension.
            var dir = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "Platforms", "LV8907");
            Directory.CreateDirectory(dir);
            var file = Path.Combine(dir, "Test.osc");
            File.Copy(TestProgram.DataPath("TestProfile.xml"), file, true);
            try
            {
                Assert.Empty(container.Resolve<ISubplatformProvider>().GetSubplatformsData());
            }
            finally
            {
                // The file is removed even when the assertion fails, so other tests never see it.
                File.Delete(file);
            }

            // The warning is logged on another thread, so the list is read under the same lock and
            // polled.
            Wait.Until(() => { lock (logs) return logs.Any(l => l.Status == LogEventStatus.Warning && l.Content == $"Incorrect subplatform configuration: {file}"); });
        }

        [Fact]
        public void PrepareConfiguration_applies_a_profile_once()
        {
            var container = new Bootstrapper().CreateContainer();
            var provider = container.Resolve<ISubplatformProvider>();
            var profile = TestProgram.LoadTestProfile(container);

            Assert.True(provider.PrepareConfiguration(profile));

            var subplatform = container.Resolve<IPlatformConfiguration>().Subplatform;
            Assert.Equal("972EAE8C-BD51-4D5F-ABD7-A0833CB40370", subplatform.ProtocolId);
            Assert.Equal(4, subplatform.MotorParameters.NumberOfPoles);
            var pwm = subplatform.Registers.Single(r => r.Address == 0x302);
            Assert.Equal(new[] { "PWMDTIN1:0-1", "BRK:7-7" }, pwm.Ranges.Select(r => $"{r.Name}:{r.StartIndex}-{r.EndIndex}"));
            Assert.Equal(4, subplatform.Registers.Count(r => r.IsOTPType));

            // A second profile is refused, even though it is the same one.
            Assert.False(provider.PrepareConfiguration(TestProgram.LoadTestProfile(container)));
        }

        [Fact]
        public void PIItemsProvider_gives_each_preset_of_the_table_its_own_value()
        {
            var provider = new PIItemsProvider();
            var presets = new[] { 0.125, 0.875, 1.75, 3, 3.5, 7, 14, 28, 64 };

            // Every preset in the table maps to an item carrying that same preset, so none is
            // rounded to a neighbour.
            Assert.Equal(presets, presets.Select(p => provider.GetItemFromPreset(p).Preset));
        }

        [Fact]
        public void RegistersReader_reads_address_and_data_pairs_and_names_the_bad_line()
        {
            var container = new Bootstrapper().CreateContainer();
            var messageBox = new RecordingMessageBox();
            container.RegisterInstance<IMessageBoxService>(messageBox);
            var reader = container.Resolve<IRegistersReader>();

            // Hex and decimal are both accepted: "0x0010" gives 16 and "255" gives 255.
            var items = reader.GetItems(new[] { "Address,Data", "0x0010,0x05", "0x1000,255", "19,1" }).ToList();
            Assert.Equal(new[] { "16=5", "4096=255", "19=1" }, items.Select(i => $"{i.Address}={i.Data}"));

            Assert.Empty(reader.GetItems(null));
            Assert.Empty(reader.GetItems(new[] { "Address,Data" }));
            Assert.Empty(reader.GetItems(new[] { "Address,Data", "0x10 0x05" }));
            Assert.Empty(reader.GetItems(new[] { "Address,Data", "0x10,1", "256,1" }));
            Assert.Empty(reader.GetItems(new[] { "Address,Data", "0x10,0x100" }));
            // The messages appear in call order; a data value of 0x100 does not fit in a byte.
            Assert.Equal(new[] { "Invalid file", "File has no data", "Incorrect format in line 2", "Incorrect address in line 3", "Incorrect data in line 2" },
                messageBox.Messages);
        }
    }
}
