/*
 * Contract for reporting an item total and fetching a contiguous slice by start index and count.
 */
using System.Collections.Generic;

namespace DataVirtualization
{
    public interface IItemsProvider<T>
    {
        int FetchCount();
        IList<T> FetchRange(int startIndex, int count);
    }
}
