namespace BriraVo.Common.Infrastructure
{
    /// <summary>
    /// A way of talking to a board; a profile names the one it needs by Id.
    /// </summary>
    public interface IProtocol
    {
        string Id { get; }

        string Name { get; }

        void Initialize();

        void Uninitialize();

        void Start();

        void Stop();

        void Send(IPlatformCommand platformCommand);
    }
}
