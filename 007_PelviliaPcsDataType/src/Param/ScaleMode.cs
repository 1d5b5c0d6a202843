/*
 * The values are set explicitly, 0 to 3, so reordering the members keeps their numbers.
 */
namespace Pelvilia.Pcs.DataType.Param
{
    public enum ScaleMode
    {
        Scale_None = 0,
        Scale_0_Dot_1 = 1,
        Scale_1 = 2,
        Scale_10 = 3,
    }
}
