namespace KeyValueStore
{
    using System.Collections.Generic;

    /// <summary>
    /// Two parallel lists where keys[i] pairs with values[i]. Duplicate keys are allowed, and
    /// lookups use the first match.
    /// </summary>
    internal class StringMap
    {
        private List<string> keys = new List<string>();
        private List<string> values = new List<string>();

        public string GetValueByKey(string key)
        {
            // A missing key gives -1, and the indexer then throws ArgumentOutOfRangeException.
            int index = this.keys.IndexOf(key);
            return this.values[index];
        }

        public void Add(string key, string value)
        {
            this.keys.Add(key);
            this.values.Add(value);
        }

        public void Remove(string key)
        {
            // List.Remove drops the first match, the same index IndexOf found, so both lists stay
            // aligned. A missing key removes nothing.
            int index = this.keys.IndexOf(key);
            if (index < 0) return;
            this.keys.Remove(key);
            this.values.RemoveAt(index);
        }
    }
}
