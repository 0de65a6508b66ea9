/*
 * Routes a weakly typed platform command to the strongly typed Handle overload that derived
 * handlers implement.
 */
using BriraVo.Common.Infrastructure;

namespace BriraVo.LV8907.StandardProtocol.CommandHandlers
{
    public abstract class PlatformCommandHandlerBase<TUserCommand> : IPlatformCommandHandler<TUserCommand>
        where TUserCommand : class, IPlatformCommand
    {
        protected abstract void Handle(TUserCommand command);

        public void Handle(IPlatformCommand command)
        {
            var currentCommand = command as TUserCommand;
            // The as-cast gives null both for a null command and for a command of another type, so
            // both are dropped silently.
            if (currentCommand == null)
                return;

            Handle(currentCommand);
        }
    }
}
