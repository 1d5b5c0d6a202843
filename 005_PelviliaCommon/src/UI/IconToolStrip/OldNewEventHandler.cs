/*
 * Generic delegate type for handlers receiving OldNewEventArgs of T.
 */
namespace Pelvilia.Common.UI.IconToolStrip
{
	public delegate void OldNewEventHandler<T>(object sender, OldNewEventArgs<T> e);
}
