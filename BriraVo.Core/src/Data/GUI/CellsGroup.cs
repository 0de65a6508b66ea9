namespace BriraVo.Core.Data.GUI
{
    /// <summary>
    /// Joins the cells of one multi-bit range.
    /// </summary>
    public class CellsGroup
    {
        public GroupName Name { get; set; }
    }
}
