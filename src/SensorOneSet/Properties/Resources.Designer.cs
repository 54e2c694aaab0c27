namespace Com.DrasaRen.SensorOneSet.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ResourcesDAISY20
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ResourcesDAISY20()
        {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Com.DrasaRen.SensorOneSet.Properties.ResourcesDAISY20", typeof(ResourcesDAISY20).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        
        internal static string READ_CO2_WORKING_CONFIG_FAIL {
            get {
                return ResourceManager.GetString("READ_CO2_WORKING_CONFIG_FAIL", resourceCulture);
            }
        }

        internal static string READ_CO2_WORKING_CONFIG_OK {
            get {
                return ResourceManager.GetString("READ_CO2_WORKING_CONFIG_OK", resourceCulture);
            }
        }

        internal static string READ_DEVICE_WIRELESS_CONFIG_FAIL {
            get {
                return ResourceManager.GetString("READ_DEVICE_WIRELESS_CONFIG_FAIL", resourceCulture);
            }
        }

        internal static string READ_DEVICE_WIRELESS_CONFIG_OK {
            get {
                return ResourceManager.GetString("READ_DEVICE_WIRELESS_CONFIG_OK", resourceCulture);
            }
        }

        internal static string READ_DEVICE_WIRELESS_STATUS_FAIL {
            get {
                return ResourceManager.GetString("READ_DEVICE_WIRELESS_STATUS_FAIL", resourceCulture);
            }
        }

        internal static string READ_DEVICE_WIRELESS_STATUS_OK {
            get {
                return ResourceManager.GetString("READ_DEVICE_WIRELESS_STATUS_OK", resourceCulture);
            }
        }

        internal static string READ_MODBUS_REG_CONFIG_FAIL {
            get {
                return ResourceManager.GetString("READ_MODBUS_REG_CONFIG_FAIL", resourceCulture);
            }
        }

        internal static string READ_MODBUS_REG_CONFIG_OK {
            get {
                return ResourceManager.GetString("READ_MODBUS_REG_CONFIG_OK", resourceCulture);
            }
        }

        internal static string VALIDATE_CO2_WARMUP_TIME {
            get {
                return ResourceManager.GetString("VALIDATE_CO2_WARMUP_TIME", resourceCulture);
            }
        }

        internal static string VALIDATE_CO2_WORKING_INTERVAL {
            get {
                return ResourceManager.GetString("VALIDATE_CO2_WORKING_INTERVAL", resourceCulture);
            }
        }

        internal static string WRITE_CO2_WORKING_CONFIG_FAIL {
            get {
                return ResourceManager.GetString("WRITE_CO2_WORKING_CONFIG_FAIL", resourceCulture);
            }
        }

        internal static string WRITE_CO2_WORKING_CONFIG_OK {
            get {
                return ResourceManager.GetString("WRITE_CO2_WORKING_CONFIG_OK", resourceCulture);
            }
        }

        internal static string WRITE_DEVICE_WIRELESS_CONFIG_FAIL {
            get {
                return ResourceManager.GetString("WRITE_DEVICE_WIRELESS_CONFIG_FAIL", resourceCulture);
            }
        }

        internal static string WRITE_DEVICE_WIRELESS_CONFIG_OK {
            get {
                return ResourceManager.GetString("WRITE_DEVICE_WIRELESS_CONFIG_OK", resourceCulture);
            }
        }

        internal static string WRITE_MODBUS_REG_CONFIG_FAIL {
            get {
                return ResourceManager.GetString("WRITE_MODBUS_REG_CONFIG_FAIL", resourceCulture);
            }
        }

        internal static string WRITE_MODBUS_REG_CONFIG_OK {
            get {
                return ResourceManager.GetString("WRITE_MODBUS_REG_CONFIG_OK", resourceCulture);
            }
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ResourcesDAISY10
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ResourcesDAISY10()
        {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Com.DrasaRen.SensorOneSet.Properties.ResourcesDAISY10", typeof(ResourcesDAISY10).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        
        internal static string READ_DEVICE_WIRELESS_CONFIG_FAIL {
            get {
                return ResourceManager.GetString("READ_DEVICE_WIRELESS_CONFIG_FAIL", resourceCulture);
            }
        }

        internal static string READ_DEVICE_WIRELESS_CONFIG_OK {
            get {
                return ResourceManager.GetString("READ_DEVICE_WIRELESS_CONFIG_OK", resourceCulture);
            }
        }

        internal static string READ_DEVICE_WIRELESS_STATUS_FAIL {
            get {
                return ResourceManager.GetString("READ_DEVICE_WIRELESS_STATUS_FAIL", resourceCulture);
            }
        }

        internal static string READ_DEVICE_WIRELESS_STATUS_OK {
            get {
                return ResourceManager.GetString("READ_DEVICE_WIRELESS_STATUS_OK", resourceCulture);
            }
        }

        internal static string READ_MODBUS_REG_CONFIG_FAIL {
            get {
                return ResourceManager.GetString("READ_MODBUS_REG_CONFIG_FAIL", resourceCulture);
            }
        }

        internal static string READ_MODBUS_REG_CONFIG_OK {
            get {
                return ResourceManager.GetString("READ_MODBUS_REG_CONFIG_OK", resourceCulture);
            }
        }

        internal static string WRITE_DEVICE_WIRELESS_CONFIG_FAIL {
            get {
                return ResourceManager.GetString("WRITE_DEVICE_WIRELESS_CONFIG_FAIL", resourceCulture);
            }
        }

        internal static string WRITE_DEVICE_WIRELESS_CONFIG_OK {
            get {
                return ResourceManager.GetString("WRITE_DEVICE_WIRELESS_CONFIG_OK", resourceCulture);
            }
        }

        internal static string WRITE_MODBUS_REG_CONFIG_FAIL {
            get {
                return ResourceManager.GetString("WRITE_MODBUS_REG_CONFIG_FAIL", resourceCulture);
            }
        }

        internal static string WRITE_MODBUS_REG_CONFIG_OK {
            get {
                return ResourceManager.GetString("WRITE_MODBUS_REG_CONFIG_OK", resourceCulture);
            }
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ResourcesDigiTS
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ResourcesDigiTS()
        {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiTS", typeof(ResourcesDigiTS).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        
        internal static string INFO_ADIEN_VALUE_ERROR {
            get {
                return ResourceManager.GetString("INFO_ADIEN_VALUE_ERROR", resourceCulture);
            }
        }

        internal static string INFO_BUTTON_SEARCH {
            get {
                return ResourceManager.GetString("INFO_BUTTON_SEARCH", resourceCulture);
            }
        }

        internal static string INFO_BUTTON_STOPSEARCH {
            get {
                return ResourceManager.GetString("INFO_BUTTON_STOPSEARCH", resourceCulture);
            }
        }

        internal static string INFO_GET_AAI_ERROR {
            get {
                return ResourceManager.GetString("INFO_GET_AAI_ERROR", resourceCulture);
            }
        }

        internal static string INFO_GET_AAI_SUCCESS {
            get {
                return ResourceManager.GetString("INFO_GET_AAI_SUCCESS", resourceCulture);
            }
        }

        internal static string INFO_GET_ADIEN_ERROR {
            get {
                return ResourceManager.GetString("INFO_GET_ADIEN_ERROR", resourceCulture);
            }
        }

        internal static string INFO_GET_ADIEN_SUCCESS {
            get {
                return ResourceManager.GetString("INFO_GET_ADIEN_SUCCESS", resourceCulture);
            }
        }

        internal static string INFO_GET_R0_ERROR {
            get {
                return ResourceManager.GetString("INFO_GET_R0_ERROR", resourceCulture);
            }
        }

        internal static string INFO_GET_R0_SUCCESS {
            get {
                return ResourceManager.GetString("INFO_GET_R0_SUCCESS", resourceCulture);
            }
        }

        internal static string INFO_GET_R1_ERROR {
            get {
                return ResourceManager.GetString("INFO_GET_R1_ERROR", resourceCulture);
            }
        }

        internal static string INFO_GET_R1_SUCCESS {
            get {
                return ResourceManager.GetString("INFO_GET_R1_SUCCESS", resourceCulture);
            }
        }

        internal static string INFO_GET_R2_ERROR {
            get {
                return ResourceManager.GetString("INFO_GET_R2_ERROR", resourceCulture);
            }
        }

        internal static string INFO_GET_R2_SUCCESS {
            get {
                return ResourceManager.GetString("INFO_GET_R2_SUCCESS", resourceCulture);
            }
        }

        internal static string INFO_GET_R3_ERROR {
            get {
                return ResourceManager.GetString("INFO_GET_R3_ERROR", resourceCulture);
            }
        }

        internal static string INFO_GET_R3_SUCCESS {
            get {
                return ResourceManager.GetString("INFO_GET_R3_SUCCESS", resourceCulture);
            }
        }

        internal static string INFO_GET_R4_ERROR {
            get {
                return ResourceManager.GetString("INFO_GET_R4_ERROR", resourceCulture);
            }
        }

        internal static string INFO_GET_R4_SUCCESS {
            get {
                return ResourceManager.GetString("INFO_GET_R4_SUCCESS", resourceCulture);
            }
        }

        internal static string INFO_GET_R5_ERROR {
            get {
                return ResourceManager.GetString("INFO_GET_R5_ERROR", resourceCulture);
            }
        }

        internal static string INFO_GET_R5_SUCCESS {
            get {
                return ResourceManager.GetString("INFO_GET_R5_SUCCESS", resourceCulture);
            }
        }

        internal static string INFO_GET_R6_ERROR {
            get {
                return ResourceManager.GetString("INFO_GET_R6_ERROR", resourceCulture);
            }
        }

        internal static string INFO_GET_R6_SUCCESS {
            get {
                return ResourceManager.GetString("INFO_GET_R6_SUCCESS", resourceCulture);
            }
        }

        internal static string INFO_GET_R7_ERROR {
            get {
                return ResourceManager.GetString("INFO_GET_R7_ERROR", resourceCulture);
            }
        }

        internal static string INFO_GET_R7_SUCCESS {
            get {
                return ResourceManager.GetString("INFO_GET_R7_SUCCESS", resourceCulture);
            }
        }

        internal static string INFO_GET_R8_ERROR {
            get {
                return ResourceManager.GetString("INFO_GET_R8_ERROR", resourceCulture);
            }
        }

        internal static string INFO_GET_R8_SUCCESS {
            get {
                return ResourceManager.GetString("INFO_GET_R8_SUCCESS", resourceCulture);
            }
        }

        internal static string INFO_GET_SDI12ADDRESS_ERROR {
            get {
                return ResourceManager.GetString("INFO_GET_SDI12ADDRESS_ERROR", resourceCulture);
            }
        }

        internal static string INFO_GET_SDI12ADDRESS_SUCCESS {
            get {
                return ResourceManager.GetString("INFO_GET_SDI12ADDRESS_SUCCESS", resourceCulture);
            }
        }

        internal static string INFO_GET_SENSORINFO_ERROR {
            get {
                return ResourceManager.GetString("INFO_GET_SENSORINFO_ERROR", resourceCulture);
            }
        }

        internal static string INFO_GET_SENSORINFO_SUCCESS {
            get {
                return ResourceManager.GetString("INFO_GET_SENSORINFO_SUCCESS", resourceCulture);
            }
        }

        internal static string INFO_GET_TEMPOFFSET_ERROR {
            get {
                return ResourceManager.GetString("INFO_GET_TEMPOFFSET_ERROR", resourceCulture);
            }
        }

        internal static string INFO_GET_TEMPOFFSET_SUCCESS {
            get {
                return ResourceManager.GetString("INFO_GET_TEMPOFFSET_SUCCESS", resourceCulture);
            }
        }

        internal static string INFO_GET_TEMPUNIT_ERROR {
            get {
                return ResourceManager.GetString("INFO_GET_TEMPUNIT_ERROR", resourceCulture);
            }
        }

        internal static string INFO_GET_TEMPUNIT_SUCCESS {
            get {
                return ResourceManager.GetString("INFO_GET_TEMPUNIT_SUCCESS", resourceCulture);
            }
        }

        internal static string INFO_GET_USERCONFIG_FAIL {
            get {
                return ResourceManager.GetString("INFO_GET_USERCONFIG_FAIL", resourceCulture);
            }
        }

        internal static string INFO_GET_USERCONFIG_OK {
            get {
                return ResourceManager.GetString("INFO_GET_USERCONFIG_OK", resourceCulture);
            }
        }

        internal static string INFO_GET_USERSN_ERROR {
            get {
                return ResourceManager.GetString("INFO_GET_USERSN_ERROR", resourceCulture);
            }
        }

        internal static string INFO_GET_USERSN_SUCCESS {
            get {
                return ResourceManager.GetString("INFO_GET_USERSN_SUCCESS", resourceCulture);
            }
        }

        internal static string INFO_MSGBOX_CONFIRM_COMMWITHSDI12ADDRESS {
            get {
                return ResourceManager.GetString("INFO_MSGBOX_CONFIRM_COMMWITHSDI12ADDRESS", resourceCulture);
            }
        }

        internal static string INFO_MSGBOX_CONFIRM_SARCHSENSOR {
            get {
                return ResourceManager.GetString("INFO_MSGBOX_CONFIRM_SARCHSENSOR", resourceCulture);
            }
        }

        internal static string INFO_MSGBOX_CONFIRM_SDI12ADDRESSCONFLICT {
            get {
                return ResourceManager.GetString("INFO_MSGBOX_CONFIRM_SDI12ADDRESSCONFLICT", resourceCulture);
            }
        }

        internal static string INFO_MSGBOX_CONFIRM_STOPCURRENTANDSEARCH {
            get {
                return ResourceManager.GetString("INFO_MSGBOX_CONFIRM_STOPCURRENTANDSEARCH", resourceCulture);
            }
        }

        internal static string INFO_MSGBOX_CONFIRM_TITLE {
            get {
                return ResourceManager.GetString("INFO_MSGBOX_CONFIRM_TITLE", resourceCulture);
            }
        }

        internal static string INFO_MSGBOX_CONFIRM_WAITSEARCHSENSORCOMPLETE {
            get {
                return ResourceManager.GetString("INFO_MSGBOX_CONFIRM_WAITSEARCHSENSORCOMPLETE", resourceCulture);
            }
        }

        internal static string INFO_RESTOREDEFAULTSLAVEADDRESS_ERROR {
            get {
                return ResourceManager.GetString("INFO_RESTOREDEFAULTSLAVEADDRESS_ERROR", resourceCulture);
            }
        }

        internal static string INFO_RESTOREDEFAULTSLAVEADDRESS_SUCCESS {
            get {
                return ResourceManager.GetString("INFO_RESTOREDEFAULTSLAVEADDRESS_SUCCESS", resourceCulture);
            }
        }

        internal static string INFO_SEARCHSENSOR_FAIL {
            get {
                return ResourceManager.GetString("INFO_SEARCHSENSOR_FAIL", resourceCulture);
            }
        }

        internal static string INFO_SEARCHSENSOR_SEARCHDONE {
            get {
                return ResourceManager.GetString("INFO_SEARCHSENSOR_SEARCHDONE", resourceCulture);
            }
        }

        internal static string INFO_SEARCHSENSOR_STOPBYUSER {
            get {
                return ResourceManager.GetString("INFO_SEARCHSENSOR_STOPBYUSER", resourceCulture);
            }
        }

        internal static string INFO_SEARCHSENSOR_SUCCESS {
            get {
                return ResourceManager.GetString("INFO_SEARCHSENSOR_SUCCESS", resourceCulture);
            }
        }

        internal static string INFO_SENSORLIST_TITLE_DEPTHVALUE {
            get {
                return ResourceManager.GetString("INFO_SENSORLIST_TITLE_DEPTHVALUE", resourceCulture);
            }
        }

        internal static string INFO_SENSORLIST_TITLE_LOCATIONNUMBER {
            get {
                return ResourceManager.GetString("INFO_SENSORLIST_TITLE_LOCATIONNUMBER", resourceCulture);
            }
        }

        internal static string INFO_SENSORLIST_TITLE_SDI12ADDRESS {
            get {
                return ResourceManager.GetString("INFO_SENSORLIST_TITLE_SDI12ADDRESS", resourceCulture);
            }
        }

        internal static string INFO_SENSORLIST_TITLE_SERIALNUMBER {
            get {
                return ResourceManager.GetString("INFO_SENSORLIST_TITLE_SERIALNUMBER", resourceCulture);
            }
        }

        internal static string INFO_SENSORLIST_TITLE_TEMP {
            get {
                return ResourceManager.GetString("INFO_SENSORLIST_TITLE_TEMP", resourceCulture);
            }
        }

        internal static string INFO_SENSORLIST_TITLE_TEMPLIFETIMEMAX {
            get {
                return ResourceManager.GetString("INFO_SENSORLIST_TITLE_TEMPLIFETIMEMAX", resourceCulture);
            }
        }

        internal static string INFO_SENSORLIST_TITLE_TEMPLIFETIMEMIN {
            get {
                return ResourceManager.GetString("INFO_SENSORLIST_TITLE_TEMPLIFETIMEMIN", resourceCulture);
            }
        }

        internal static string INFO_SENSORLIST_TITLE_TEMPRESETTABLEMAX {
            get {
                return ResourceManager.GetString("INFO_SENSORLIST_TITLE_TEMPRESETTABLEMAX", resourceCulture);
            }
        }

        internal static string INFO_SENSORLIST_TITLE_TEMPRESETTABLEMIN {
            get {
                return ResourceManager.GetString("INFO_SENSORLIST_TITLE_TEMPRESETTABLEMIN", resourceCulture);
            }
        }

        internal static string INFO_SET_AAI_ERROR {
            get {
                return ResourceManager.GetString("INFO_SET_AAI_ERROR", resourceCulture);
            }
        }

        internal static string INFO_SET_AAI_SUCCESS {
            get {
                return ResourceManager.GetString("INFO_SET_AAI_SUCCESS", resourceCulture);
            }
        }

        internal static string INFO_SET_ADIEN_ERROR {
            get {
                return ResourceManager.GetString("INFO_SET_ADIEN_ERROR", resourceCulture);
            }
        }

        internal static string INFO_SET_ADIEN_SUCCESS {
            get {
                return ResourceManager.GetString("INFO_SET_ADIEN_SUCCESS", resourceCulture);
            }
        }

        internal static string INFO_SET_EPSILONOFFSET_ERROR {
            get {
                return ResourceManager.GetString("INFO_SET_EPSILONOFFSET_ERROR", resourceCulture);
            }
        }

        internal static string INFO_SET_EPSILONOFFSET_SUCCESS {
            get {
                return ResourceManager.GetString("INFO_SET_EPSILONOFFSET_SUCCESS", resourceCulture);
            }
        }

        internal static string INFO_SET_FACTORYRESET_FAIL {
            get {
                return ResourceManager.GetString("INFO_SET_FACTORYRESET_FAIL", resourceCulture);
            }
        }

        internal static string INFO_SET_FACTORYRESET_OK {
            get {
                return ResourceManager.GetString("INFO_SET_FACTORYRESET_OK", resourceCulture);
            }
        }

        internal static string INFO_SET_REGCLEAR_FAIL {
            get {
                return ResourceManager.GetString("INFO_SET_REGCLEAR_FAIL", resourceCulture);
            }
        }

        internal static string INFO_SET_REGCLEAR_OK {
            get {
                return ResourceManager.GetString("INFO_SET_REGCLEAR_OK", resourceCulture);
            }
        }

        internal static string INFO_SET_SDI12ADDRESS_ERROR {
            get {
                return ResourceManager.GetString("INFO_SET_SDI12ADDRESS_ERROR", resourceCulture);
            }
        }

        internal static string INFO_SET_SDI12ADDRESS_SUCCESS {
            get {
                return ResourceManager.GetString("INFO_SET_SDI12ADDRESS_SUCCESS", resourceCulture);
            }
        }

        internal static string INFO_SET_SYSTEMRESET_FAIL {
            get {
                return ResourceManager.GetString("INFO_SET_SYSTEMRESET_FAIL", resourceCulture);
            }
        }

        internal static string INFO_SET_SYSTEMRESET_OK {
            get {
                return ResourceManager.GetString("INFO_SET_SYSTEMRESET_OK", resourceCulture);
            }
        }

        internal static string INFO_SET_TEMPOFFSET_ERROR {
            get {
                return ResourceManager.GetString("INFO_SET_TEMPOFFSET_ERROR", resourceCulture);
            }
        }

        internal static string INFO_SET_TEMPOFFSET_SUCCESS {
            get {
                return ResourceManager.GetString("INFO_SET_TEMPOFFSET_SUCCESS", resourceCulture);
            }
        }

        internal static string INFO_SET_TEMPUNIT_ERROR {
            get {
                return ResourceManager.GetString("INFO_SET_TEMPUNIT_ERROR", resourceCulture);
            }
        }

        internal static string INFO_SET_TEMPUNIT_SUCCESS {
            get {
                return ResourceManager.GetString("INFO_SET_TEMPUNIT_SUCCESS", resourceCulture);
            }
        }

        internal static string INFO_SET_USERCONFIG_FAIL {
            get {
                return ResourceManager.GetString("INFO_SET_USERCONFIG_FAIL", resourceCulture);
            }
        }

        internal static string INFO_SET_USERCONFIG_OK {
            get {
                return ResourceManager.GetString("INFO_SET_USERCONFIG_OK", resourceCulture);
            }
        }

        internal static string INFO_SET_USERSN_ERROR {
            get {
                return ResourceManager.GetString("INFO_SET_USERSN_ERROR", resourceCulture);
            }
        }

        internal static string INFO_SET_USERSN_SUCCESS {
            get {
                return ResourceManager.GetString("INFO_SET_USERSN_SUCCESS", resourceCulture);
            }
        }

        internal static string INFO_UNKNOWN_SENSORINFO {
            get {
                return ResourceManager.GetString("INFO_UNKNOWN_SENSORINFO", resourceCulture);
            }
        }

        internal static string VALIDATE_DATAVALUE_INPUT_ERROR {
            get {
                return ResourceManager.GetString("VALIDATE_DATAVALUE_INPUT_ERROR", resourceCulture);
            }
        }

        internal static string VALIDATE_DATAVALUE_RANGE_ERROR {
            get {
                return ResourceManager.GetString("VALIDATE_DATAVALUE_RANGE_ERROR", resourceCulture);
            }
        }

        internal static string VALIDATE_TEMPCORRECTION_INPUT {
            get {
                return ResourceManager.GetString("VALIDATE_TEMPCORRECTION_INPUT", resourceCulture);
            }
        }

        internal static string VALIDATE_TEMPCORRECTION_RANGE {
            get {
                return ResourceManager.GetString("VALIDATE_TEMPCORRECTION_RANGE", resourceCulture);
            }
        }

        internal static string VALIDATE_TEMPOFFSET_ERROR {
            get {
                return ResourceManager.GetString("VALIDATE_TEMPOFFSET_ERROR", resourceCulture);
            }
        }

        internal static string VALIDATE_TEMPOFFSET_RANGE {
            get {
                return ResourceManager.GetString("VALIDATE_TEMPOFFSET_RANGE", resourceCulture);
            }
        }
    }
}
