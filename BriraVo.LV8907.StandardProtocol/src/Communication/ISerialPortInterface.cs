using System;
using System.Collections.Generic;
using BriraVo.Common.Interfaces;

namespace BriraVo.LV8907.StandardProtocol.Communication
{
    /// <summary>
    /// Serial port interface
    /// </summary>
    internal interface ISerialPortInterface : IDisposable
    {
        /// <summary>
        /// Trigger raised when device is offline
        /// </summary>
        event EventHandler DeviceOffline;

        /// <summary>
        /// Puts command in a device queue
        /// </summary>
        /// <param name="cmd">Command</param>
        byte[] Send(byte[] cmd);

        /// <summary>
        /// Read bytes from device
        /// </summary>
        /// <param name="read">Buffer for read, note: link</param>
        /// <param name="offset">Buffer offset</param>
        /// <param name="size">Bytes expected</param>
        void ReadBytes(ref byte[] read, int offset, int size);

        /// <summary>
        /// Writes bytes ti device
        /// </summary>
        /// <param name="buffer">Buffer to write</param>
        void WriteBytes(byte[] buffer);

        /// <summary>
        /// Both methods block the caller for the whole sequence because of the fixed delays between
        /// commands.
        /// </summary>
        void OTPWrite(IList<IRegisterItem> items, uint mrodlAddress, uint mrorbAddress);
        void ImportRegisters(IList<IRegisterItem> items);
    }
}
