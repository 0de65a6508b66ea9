namespace BriraVo.Core.MVVM
{
    /// <summary>
    /// Tab contract that lets a tab release its resources when it is closed.
    /// </summary>
    public interface ITab
    {
        void Unload();
    }
}
