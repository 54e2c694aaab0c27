/*
 * Holds one DigiTS sensor's readings as public string fields, each starting as "N/A" until
 * assigned.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.DigiTS
{
    public class DigiTSSensorData
    {
        /// <summary>
        /// Every field is text, so numeric readings must be formatted before assignment.
        /// </summary>
        public string ModbusSlaveAddress = "N/A";
        public string R0TempValue = "N/A";
        public string R1TempSerialNumber = "N/A";
        public string R1TempLocationNumber = "N/A";
        public string R1TempDepthValue = "N/A";
        public string R2R6TempMinResettable = "N/A";
        public string R3R7TempMaxResettable = "N/A";
        public string R4TempMinLifetime = "N/A";
        public string R5TempMaxLifetime = "N/A";
    }
}
