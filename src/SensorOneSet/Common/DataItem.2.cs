/*
 * Holds one selectable option: a display name, an integer value, an id and a description. Each
 * public field has a matching property that reads and writes that same field, so binding through a
 * property and direct field access see the same data.
 */
using System;

namespace Com.DrasaRen.SensorOneSet.Common
{
    public class DataItem
    {
        public int id;
        public int value;
        public String name;
        public String description;

        public int Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        public int Value
        {
            get
            {
                return value;
            }
            set
            {
                // this. is required here because the setter's implicit parameter is also named
                // value and would otherwise hide the field.
                this.value = value;
            }
        }

        public String Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public String Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }
    }
}
