/*
 * Data flag values; None is 0, the default of unset fields.
 */
namespace Pelvilia.Common.Net.FileTransfer
{
	public enum EnumDataFlag
	{
		None,
		Tags,
		Data
	}
}
