/*
 * Lists decryption style options, numbered implicitly from zero through four.
 */
namespace Pelvilia.Pcs.DataType.DLLWrap
{
    public enum EDecryptStyle
    {
        EDecryptStyle_None,
        EDecryptStyle_All,
        EDecryptStyle_1,
        EDecryptStyle_2,
        EDecryptStyle_3
    }
}
