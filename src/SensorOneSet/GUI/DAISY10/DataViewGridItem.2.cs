/*
 * Holds one row of a register grid: the register label, parameter type, value text, unit and
 * divisor. Assigning ParamType also sets Unit and Divide from the DAISY10DataModel mappings, so
 * those two follow the type unless set afterwards.
 */
using Com.DrasaRen.SensorOneSet.GUI.DAISY10;
using System;

namespace Com.DrasaRen.SensorOneSet.GUI.Daisy10
{
    class DataViewGridItem
    {

        private String modbusRegister;

        public String ModbusRegister
        {
            get { return modbusRegister; }
            set { modbusRegister = value; }
        }

        private int paramType;

        public int ParamType
        {
            get { return paramType; }
            set
            {
                paramType = value;
                // The value must be a key in both mappings. paramType is stored first, so if a
                // lookup fails it is already changed while the later properties keep their old
                // values.
                Unit = DAISY10DataModel.dictParamTypeUnitMapping[value];
                Divide = DAISY10DataModel.dictParamTypeDivideMapping[value];
            }
        }

        private String value;

        public String Value
        {
            get { return value; }
            set { this.value = value; }
        }

        private String unit;

        public String Unit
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
