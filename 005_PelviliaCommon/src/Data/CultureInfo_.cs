/*
 * Declares an internal class with no members in the Data namespace.
 */
namespace Pelvilia.Common.Data
{
    class CultureInfo_
    {
        
    }
}
