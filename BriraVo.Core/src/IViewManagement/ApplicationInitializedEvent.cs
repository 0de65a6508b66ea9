/*
 * Event type published and subscribed through the aggregator once the application has initialized.
 */
using BriraVo.Common.Infrastructure;

namespace BriraVo.Core.IViewManagement
{
    public class ApplicationInitializedEvent : AsyncPubSubEvent<object>
    {
    }
}
