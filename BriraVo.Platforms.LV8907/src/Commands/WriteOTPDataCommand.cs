/*
 * Platform command holding register items for an OTP write; the list reference is stored as
 * passed, so the caller's later changes show through.
 */
using BriraVo.Common.Infrastructure;
using BriraVo.Common.Interfaces;
using System.Collections.Generic;

namespace BriraVo.Platforms.LV8907.Commands
{
    public class WriteOTPDataCommand : IPlatformCommand
    {
        public IList<IRegisterItem> Items { get; private set; }

        public WriteOTPDataCommand(IList<IRegisterItem> items)
        {
            Items = items;
        }
    }
}
