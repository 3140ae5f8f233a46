namespace CYVIREN.FrameWork.GridControl
{
    /// <summary>
    /// The framework's grid: the DevExpress grid that the views of this library are created for
    /// (their constructors take it). It adds nothing of its own.
    /// </summary>
    public class GridControl : DevExpress.XtraGrid.GridControl
    {
    }
}
