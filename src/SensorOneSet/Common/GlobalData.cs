/*
 * Shares one selected DeviceCommParams across the application through a static property. It is
 * null until assigned. The singleton instance itself holds no data.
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

        public static DeviceCommParams SelectedDeviceCommParams { get => _selectedDeviceCommParams; set => _selectedDeviceCommParams = value; }
    }
}
