/*
 * Holds one grid row for a device reading: the register label, the value text, and the unit and
 * divisor that belong to its parameter type. Setting ParamType looks both up in the
 * DAISY10DataModel mappings, so they always follow the type.
 */
using System;
using Com.DrasaRen.SensorOneSet.GUI.DAISY10;

namespace Com.DrasaRen.SensorOneSet.GUI.Daisy10
{
    class DataViewGridItem
    {
        private String modbusRegister;

        public string ModbusRegister
        {
            get { return modbusRegister; }
            set { modbusRegister = value; }
        }

        private int paramType;

        public int ParamType
        {
            get { return paramType; }
            // The type must be a key in both mappings; a Unit or Divide set directly is
            // overwritten at the next ParamType set.
            set {
                this.paramType = value;
                this.Unit = DAISY10DataModel.dictParamTypeUnitMapping[value];
                this.Divide = DAISY10DataModel.dictParamTypeDivideMapping[value];
            }
        }

        private String value;

        public string Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        private String unit;   

        public string Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        private double divide;
        
        public double Divide
        {
            get { return divide; }
            set { divide = value; }
        }
    }
}
