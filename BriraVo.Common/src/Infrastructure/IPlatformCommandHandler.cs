namespace BriraVo.Common.Infrastructure
{
    /// <summary>
    /// Carries out platform commands for a protocol.
    /// </summary>
    public interface IPlatformCommandHandler
    {
        void Handle(IPlatformCommand command);
    }

    /// <summary>
    /// A handler of one command type; the protocol finds a command's handler by this type.
    /// </summary>
    public interface IPlatformCommandHandler<TCommand> : IPlatformCommandHandler
        where TCommand : class, IPlatformCommand
    {
    }
}
