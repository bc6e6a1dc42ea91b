/*
 * Adds each item from a sequence to a Collection<T> one by one, in enumeration order, through its
 * Add method.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Unity.Licensing.EntitlementResolver.Xml
{
    public static class CollectionExtensions
    {
        public static void AddRange<T>(this Collection<T> collection, IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                collection.Add(item);
            }
        }
    }
}
