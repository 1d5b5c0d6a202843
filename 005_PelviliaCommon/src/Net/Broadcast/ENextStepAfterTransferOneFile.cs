/*
 * Choices for the step after one file transfer; None is 0, the default.
 */
namespace Pelvilia.Common.Net.Broadcast
{
	public enum ENextStepAfterTransferOneFile
	{
		None,
		Continue,
		JumpOutOfCurrentFolder,
		ClearAllFolderList,
		ExitProcess,
		RemoveFileOrFolder
	}
}
