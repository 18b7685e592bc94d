using System.Collections.Generic;

namespace SOLRALOR.Q7.Base
{
    /// <summary>
    /// Ordered pairs kept as two parallel lists. Keys may repeat; Values is live and writable.
    /// </summary>
    public class DualList<K, V> : DualListBase
    {
        public List<K> Keys { get; } = new List<K>();

        public List<V> Values { get; } = new List<V>();

        public override int Count { get { return Keys.Count; } }

        public void Add(K key, V value)
        {
            Keys.Add(key);
            Values.Add(value);
        }

        public override void AddObjects(object key, object value)
        {
            Add((K)key, (V)value);
        }

        /// <summary>
        /// The value of the first pair with this key, or default(V) when there is none.
        /// </summary>
        public V GetValueByKey(K key)
        {
            int index = Keys.IndexOf(key);
            return index < 0 ? default(V) : Values[index];
        }

        public void Clear()
        {
            Keys.Clear();
            Values.Clear();
        }
    }
}
