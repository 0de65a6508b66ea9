/*
 * Platform command that pairs a Type with a byte Value; both are set only by the constructor
 * because the setters are private.
 */
using BriraVo.Common.Infrastructure;
using System;

namespace BriraVo.Platforms.LV8907.Commands
{
    public class ChangeEnumBasedRegisterValueCommand : IPlatformCommand
    {
        public Type Type { get; private set; }
        public byte Value { get; private set; }

        public ChangeEnumBasedRegisterValueCommand(Type type, byte value)
        {
            Type = type;
            Value = value;
        }
    }
}
