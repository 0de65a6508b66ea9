// Stand-in for Telerik UI for WPF (Telerik.Windows.Diagrams.Core extensions): AddRange on any
// collection.
using System.Collections.Generic;

namespace Telerik.Windows.Diagrams.Core
{
    public static class CollectionExtensions
    {
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items)
                collection.Add(item);
        }
    }
}
