using System;

namespace Com.DrasaRen.MSOneSet.Common
{
    /// <summary>
    /// Name/value pair for option lists. The properties wrap the public fields (combo boxes bind
    /// to Name and Value).
    /// </summary>
    public class DataItem
    {
        public Int32 value;
        public String name;

        public int Value { get => value; set => this.value = value; }
        public string Name { get => name; set => name = value; }
    }
}
