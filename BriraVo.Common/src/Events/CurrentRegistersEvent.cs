using System.Collections.Generic;
using BriraVo.Common.Infrastructure;
using BriraVo.Common.Interfaces;

namespace BriraVo.Common.Events
{
    /// <summary>
    /// The registers the board holds now, as address and data items.
    /// </summary>
    public class CurrentRegistersEvent : AsyncPubSubEvent<IEnumerable<IRegisterItem>>
    {
    }
}
