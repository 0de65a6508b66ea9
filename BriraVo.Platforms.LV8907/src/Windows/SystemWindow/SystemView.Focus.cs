/*
 * Makes SystemView an INotifyFocus, with its event aggregator filled by Unity property injection
 * when the view is resolved through the container.
 */
using Unity;
using BriraVo.Common.Behaviors;
using Prism.Events;

namespace BriraVo.Platforms.LV8907.Windows.SystemWindow
{
    /// <summary>
    ///     Interaction logic for SystemView.xaml
    /// </summary>
    public partial class SystemView : INotifyFocus
    {
        [Dependency]
        public IEventAggregator EventAggregator { get; set; }

        public new void Focus()
        {
        }
    }
}
