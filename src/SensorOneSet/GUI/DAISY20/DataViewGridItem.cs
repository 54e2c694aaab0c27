/*
 * One row of a grid that shows a device value with its register name, parameter type, text value,
 * unit and divisor. Setting ParamType looks up the unit and divisor in DAISY20DataModel's
 * mappings, so a row's unit and divisor always follow its type.
 */
using Com.DrasaRen.SensorOneSet.Common;
using System;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.Properties;
using System.IO.Ports;

namespace Com.DrasaRen.SensorOneSet.GUI.Daisy20
{
    class DataViewGridItem
    {
        private string modbusRegister;
        private int paramType;
        private String value;
        private String unit;
        private double divide;
        public String ModbusRegister
        {
            get { return modbusRegister; }
            set { modbusRegister = value; }
        }
        public int ParamType
        {
            get
            {
                return paramType;
            }
            set
            {
                paramType = value;
                // If either lookup fails for an unknown type, paramType has already changed but
                // Unit or Divide keeps the value of the earlier type.
                Unit = DAISY20.DAISY20DataModel.dictParamTypeUnitMapping[value];
                Divide = DAISY20.DAISY20DataModel.dictParamTypeDivideMapping[value];
            }
        }
        public String Value
        {
            get { return value; }
            set { this.value = value; }
        }
        public String Unit
        {
            get { return unit; }
            set { this.unit = value; }
        }
        public double Divide
        {
            get { return divide; }
            set { this.divide = value; }
        }
    }
}
