/*
 * Holds the communication settings of the currently selected device in static storage for the
 * whole program. The property is static, so it works without calling GetInstance. It stays null
 * until something assigns it.
 */
namespace Com.DrasaRen.SensorOneSet.Common
{
    class GlobalData
    {
        private static GlobalData _Singleton = null;
        private static DeviceCommParams _selectedDeviceCommParams = null;

        public static GlobalData GetInstance()
        {
            if (_Singleton == null)
            {
                _Singleton = new GlobalData();
            }
            return _Singleton;
        }

        public static DeviceCommParams SelectedDeviceCommParams
        {
            get { return _selectedDeviceCommParams; }
            set { _selectedDeviceCommParams = value; }
        }

    
    }
}
