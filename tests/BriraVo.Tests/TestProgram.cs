using System;
using System.IO;
using BriraVo.Core.Serialization;
using BriraVo.Platforms.LV8907.Data.SubmoduleConfiguration;
using BriraVo.Platforms.LV8907.Subplatforms;
using Unity;
using Xunit;

// One board on one serial line, and the program's static service locator and mapper: the tests
// run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BriraVo.Tests
{
    /// <summary>
    /// Builds the program the way it starts.
    /// </summary>
    internal static class TestProgram
    {
        /// <summary>
        /// The serial port of the board stand-in (stubs/Board/with-board sets it).
        /// </summary>
        public static string BoardPort
        {
            get { return Environment.GetEnvironmentVariable("LV8907_PORT"); }
        }

        /// <summary>
        /// Lines written here reach the board stand-in's standard input (e.g. "stall").
        /// </summary>
        public static string BoardInput
        {
            get { return Environment.GetEnvironmentVariable("LV8907_BOARD_INPUT"); }
        }

        public static string DataPath(string name)
        {
            return Path.Combine(AppContext.BaseDirectory, "Data", name);
        }

        public static SubplatformConfigurationData LoadTestProfile(IUnityContainer container)
        {
            return container.Resolve<ISerializator>().Deserialize<SubplatformConfigurationData>(File.ReadAllText(DataPath("TestProfile.xml")));
        }

        /// <summary>
        /// The test profile is unsigned, so it is applied the way the shell applies a profile
        /// that passed the signature check.
        /// </summary>
        public static IUnityContainer CreateWithTestProfile()
        {
            var container = new Bootstrapper().CreateContainer();
            container.Resolve<ISubplatformProvider>().PrepareConfiguration(LoadTestProfile(container));
            return container;
        }
    }
}
