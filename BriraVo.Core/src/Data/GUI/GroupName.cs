/*
 * Group labels: None, or one of the lettered groups A to G.
 */
namespace BriraVo.Core.Data.GUI
{
    public enum GroupName
    {
        None,
        A,
        B,
        C,
        D,
        E,
        F,
        G
    }
}
