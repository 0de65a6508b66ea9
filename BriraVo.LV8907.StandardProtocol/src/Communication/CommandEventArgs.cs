/*
 * Event argument that carries one value of type T, passed in at construction and replaceable
 * through its setter.
 */
using System;

namespace BriraVo.LV8907.StandardProtocol.Communication
{
    internal class CommandEventArgs<T> : EventArgs
    {
        public T Data { get; set; }

        public CommandEventArgs(T input)
        {
            this.Data = input;
        }
    }
}
