using System.Collections.Generic;

namespace SOLRALOR.Q7.Base
{
    /// <summary>
    /// Set of items compared by Equals/GetHashCode that hands back the stored instance for an
    /// equal item.
    /// </summary>
    internal class FastHash<T>
    {
        private readonly Dictionary<T, T> items = new Dictionary<T, T>();

        /// <summary>
        /// Returns true when the item was added. Otherwise existingItem is the stored instance,
        /// which replaceExisting swaps for the new one.
        /// </summary>
        public bool Add(T item, bool replaceExisting, out T existingItem)
        {
            if (items.TryGetValue(item, out existingItem))
            {
                if (replaceExisting)
                {
                    items[item] = item;
                }
                return false;
            }

            items.Add(item, item);
            return true;
        }
    }
}
