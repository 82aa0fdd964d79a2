/*
 * Declares an empty class whose only member is a parameterless constructor.
 */
namespace dorralor.fpdealer.b2b.master.service
{
    public class DataSetTest
    {
        public DataSetTest()
        {
        }
    }
}
