/*
 * Event type published through the aggregator to ask for a view to close.
 */
using BriraVo.Common.Infrastructure;

namespace BriraVo.Core.MVVM
{
    public class CloseViewEvent : AsyncPubSubEvent<object>
    {
    }
}
