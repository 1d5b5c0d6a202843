/*
 * Declares an internal class whose only member is an empty constructor.
 */
namespace Pelvilia.Pcs.DataType
{
    class BaseTypeWrap // 基础类型包装类
    {
        public BaseTypeWrap()
        {

        }
    }

}
