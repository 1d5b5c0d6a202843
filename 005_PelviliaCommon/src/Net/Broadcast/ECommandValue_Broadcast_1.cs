/*
 * Broadcast command codes numbered from 0; None is the default.
 */
namespace Pelvilia.Common.Net.Broadcast
{
	public enum ECommandValue_Broadcast_1
	{
		None,
		ReceiveFileServerPort,
		NextStepAfterTransferOneFile,
		FolderFullPath,
		SendFileMillisecondTimeout
	}
}
