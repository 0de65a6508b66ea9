using BriraVo.Common.Infrastructure;

namespace BriraVo.Common.Events
{
    /// <summary>
    /// A command line typed into the console.
    /// </summary>
    public class ConsoleCommandEvent : AsyncPubSubEvent<string>
    {
    }
}
