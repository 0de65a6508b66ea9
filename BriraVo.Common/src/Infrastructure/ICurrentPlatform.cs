namespace BriraVo.Common.Infrastructure
{
    /// <summary>
    /// The connection to the board of the chosen profile.
    /// </summary>
    public interface ICurrentPlatform
    {
        void Initialize();

        void Uninitialize();

        void Send(IPlatformCommand command);
    }
}
