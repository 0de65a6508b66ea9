namespace BriraVo.Core.MVVM
{
    /// <summary>
    /// Tab contract that lets a tab release its resources when it is closed, and lets a tab made
    /// while the device is online learn it.
    /// </summary>
    public interface ITab
    {
        void Unload();

        void DeviceOnlineChanged(bool isConnected);
    }
}
