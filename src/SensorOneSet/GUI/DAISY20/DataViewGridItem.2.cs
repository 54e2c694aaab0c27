/*
 * Describes one display row: a register label, its value text, and the unit and divisor that
 * belong to its parameter type.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.Daisy20
{
    class DataViewGridItem
    {
        private string modbusRegister;
        private int paramType;
        private string value;
        private string unit;
        private double divide; 

        public string ModbusRegister
        {
            get { return modbusRegister; }
            set { modbusRegister = value; }
        }
        

        public int ParamType
        {
            get { return paramType; }
            // The field is assigned before the lookups, so if a lookup throws, paramType holds the
            // new value while Unit and Divide keep their old ones.
            set
            {
                paramType = value;               
                Unit = DAISY20.DAISY20DataModel.dictParamTypeUnitMapping[value];
                Divide = DAISY20.DAISY20DataModel.dictParamTypeDivideMapping[value];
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
