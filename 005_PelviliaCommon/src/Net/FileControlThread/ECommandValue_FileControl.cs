/*
 * File-control command codes with implicit numbering, so inserting a member shifts the value of
 * every later one.
 */
using Pelvilia.Common.Tools;
namespace Pelvilia.Common.Net.FileControlThread
{
	public enum ECommandValue_FileControl
	{
		None,
		Login_Request,
		Login_Reply,
		HostNameMatch_Requst,
		HostNameMatch_Reply,
		FolderName_Rquest,
		FolderName_Reply,
		FileSize,
		LastWriteTime_ticks,
		FileOffset,
		FileDataBlock,
		FileEndFlag,
		Quit_Request,
		Quit_Reply
	}
}
