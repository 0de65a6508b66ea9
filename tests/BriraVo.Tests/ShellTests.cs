/*
 * Builds the shell from the program's container, checks that the current platform resolves to a
 * single shared instance, and checks that the log menu's clear and export commands publish their
 * events.
 */
using System.Threading;
using BriraVo.Common.Events;
using BriraVo.Common.Infrastructure;
using Prism.Events;
using Unity;
using Xunit;

namespace BriraVo.Tests
{
    public class ShellTests
    {
        [Fact]
        public void The_program_has_one_platform_and_the_log_menu_publishes()
        {
            var container = new Bootstrapper().CreateContainer();

            // Two resolves must yield the same object, so only one platform exists.
            Assert.Same(container.Resolve<ICurrentPlatform>(), container.Resolve<ICurrentPlatform>());

            var events = container.Resolve<IEventAggregator>();
            var cleared = new ManualResetEventSlim();
            var exported = new ManualResetEventSlim();
            events.GetEvent<ClearLogEvent>().Subscribe(_ => cleared.Set());
            events.GetEvent<ExportLogEvent>().Subscribe(_ => exported.Set());

            var shell = container.Resolve<ShellViewModel>();
            shell.ClearLogCommand.Execute(null);
            shell.ExportLogCommand.Execute(null);

            // The events may be delivered on another thread, so each flag is given up to five
            // seconds.
            Assert.True(cleared.Wait(5000));
            Assert.True(exported.Wait(5000));
        }
    }
}
