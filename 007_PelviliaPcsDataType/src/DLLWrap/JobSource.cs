/*
 * Names a job's origin; None is zero, ManualAdd 1, HotFolder 2.
 */
namespace Pelvilia.Pcs.DataType.DLLWrap
{
    public enum JobSource
    {
        None = 0,
        ManualAdd,
        HotFolder
    }
}
