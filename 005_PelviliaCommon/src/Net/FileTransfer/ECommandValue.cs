/*
 * File-transfer command codes numbered implicitly from 0; inserting a member renumbers those after
 * it.
 */
using System.Windows.Forms;
using Pelvilia.Common.Tools;
namespace Pelvilia.Common.Net.FileTransfer
{
	public enum ECommandValue
	{
		None,
		Login_Request,
		Login_Reply,
		FileFullPath,
		FileSize,
		LastWriteTime_ticks,
		FileOffset,
		FileDataBlock,
		FileEndFlag,
		Quit_Request,
		Quit_Reply
	}
}
