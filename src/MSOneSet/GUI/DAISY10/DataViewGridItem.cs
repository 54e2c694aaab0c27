/*
 * Holds one row of a data grid: register, parameter type, value text, unit and divisor. Setting
 * ParamType also fills Unit and Divide from two lookup tables on DAISY10DataModel, so those two
 * always follow the last type set.
 */
using Com.DrasaRen.MSOneSet.GUI.DAISY10;

namespace Com.DrasaRen.MSOneSet.GUI.Daisy10
{
    class DataViewGridItem
    {
        string modbusRegister;
        int paramType;
        string value;
        string unit;
        double divide;

        public string ModbusRegister
        {
            get { return modbusRegister; }
            set { modbusRegister = value; }
        }

        public int ParamType
        {
            get { return paramType; }
            set
            {
                paramType = value;
                // paramType is stored before either lookup runs, so it keeps the new value even if
                // a lookup fails and leaves Unit or Divide from the previous type.
                this.Unit = DAISY10DataModel.dictParamTypeUnitMapping[value];
                this.Divide = DAISY10DataModel.dictParamTypeDivideMapping[value];
            }
        }

        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public string Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        public double Divide
        {
            get { return divide; }
            set { divide = value; }
        }
    }
}
