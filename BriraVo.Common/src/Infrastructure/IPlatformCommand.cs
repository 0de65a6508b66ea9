namespace BriraVo.Common.Infrastructure
{
    /// <summary>
    /// A command for the board, sent through ICurrentPlatform.
    /// </summary>
    public interface IPlatformCommand
    {
    }
}
