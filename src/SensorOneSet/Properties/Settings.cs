namespace Com.DrasaRen.SensorOneSet.Properties {
    
    internal sealed partial class Settings {

        /// <summary>
        /// Values of LANGUAGE_IDX: 0 Chinese, 1 English.
        /// </summary>
        public enum LANGUAGE
        {
            LANG_ZHCN = 0,
            LANG_ENUS = 1
        }
    }
}
