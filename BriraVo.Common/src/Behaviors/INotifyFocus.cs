namespace BriraVo.Common.Behaviors
{
    /// <summary>
    /// Marks a view that takes the focus when it is shown.
    /// </summary>
    public interface INotifyFocus
    {
    }
}
