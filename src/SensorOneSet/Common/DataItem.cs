/*
 * Holds a display name with a numeric value, an id and a description. Each property reads and
 * writes the public field beside it, so a change made through either is seen through both.
 */
using System;

namespace Com.DrasaRen.SensorOneSet.Common
{
    public  class DataItem
    {
        public Int32 id;
        public Int32 value;
        public String name;
        public String description;

        public int Id { get => id; set => id = value; }
        public int Value { get => value; set => this.value = value; }
        public string Name { get => name; set => name = value; }
        public string Description { get => description; set => description = value; }
    }
}
