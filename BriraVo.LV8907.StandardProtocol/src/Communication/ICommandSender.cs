using System;
using System.Collections.Generic;
using BriraVo.Common.Interfaces;
using BriraVo.LV8907.StandardProtocol.Data;

namespace BriraVo.LV8907.StandardProtocol.Communication
{
    /// <summary>
    /// Provides commands sending
    /// </summary>
    internal interface ICommandSender
    {
        /// <summary>
        /// Triggers when frame recieved
        /// </summary>
        event EventHandler<CommandEventArgs<byte[]>> DataRecieved;

        /// <summary>
        /// Trigers when device was disabled
        /// </summary>
        event EventHandler<EventArgs> Offline;

        /// <summary>
        /// Sends command frame
        /// </summary>
        /// <param name="item">Frame</param>
        void Send(CommandFrame item);

        /// <summary>
        /// Items are changed in place during verification, so callers should not reuse their
        /// addresses afterwards.
        /// </summary>
        void OTPWrite(IList<IRegisterItem> items, uint mrodlAddress, uint mrorbAddress);
        void ImportRegisters(IList<IRegisterItem> items);
    }
}
