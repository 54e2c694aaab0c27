namespace Com.DrasaRen.MSOneSet.GUI.MEC10
{
    public partial class UCMEC10 : System.Windows.Forms.UserControl, ICommController
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button buttonStartComm;
        private System.Windows.Forms.Button buttonStopComm;
        private System.Windows.Forms.TextBox textBoxCommParams;
        private System.Windows.Forms.TextBox textBoxCurrentStatus;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button buttonGetDeviceInfo;
        private System.Windows.Forms.Button buttonGetModInfo;
        private System.Windows.Forms.Button buttonSetModInfo;
        private System.Windows.Forms.Button buttonFillModInfo;
        private System.Windows.Forms.TextBox textBoxDeviceInfo;
        private System.Windows.Forms.TextBox textBoxDeviceManuDate;
        private System.Windows.Forms.TextBox textBoxDeviceManuTime;
        private System.Windows.Forms.TextBox textBoxDeviceSerNo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textBoxUsartAddress;
        private System.Windows.Forms.ComboBox comboBoxUsartProtocol;
        private System.Windows.Forms.ComboBox comboBoxUsartBaudrate;
        private System.Windows.Forms.ComboBox comboBoxUsartDataBits;
        private System.Windows.Forms.ComboBox comboBoxUsartStopBits;
        private System.Windows.Forms.ComboBox comboBoxUsartParity;
        private System.Windows.Forms.TextBox textBoxUsartResponseDelay;
        private System.Windows.Forms.TextBox textBoxUsartActiveOutputInterval;
        private System.Windows.Forms.Button buttonSetUsart;
        private System.Windows.Forms.Button buttonGetUsart;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Button buttonRefreshAllParams;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox textBoxMSVTemp;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBoxFactoryConfig;
        private System.Windows.Forms.Button buttonUnlock;
        private System.Windows.Forms.Button buttonSetSensorType;
        private System.Windows.Forms.Button buttonGetSensorType;
        private System.Windows.Forms.ComboBox comboBoxSensorType;
        private System.Windows.Forms.ComboBox comboBoxOutputType;
        private System.Windows.Forms.Button buttonSetOutputType;
        private System.Windows.Forms.Button buttonGetOutputType;
        private System.Windows.Forms.ComboBox comboBoxECUpperRange;
        private System.Windows.Forms.Button buttonSetECUpperRange;
        private System.Windows.Forms.Button buttonGetECUpperRange;
        private System.Windows.Forms.Button buttonSetAll1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.NumericUpDown nudVLOT;
        private System.Windows.Forms.NumericUpDown nudVHIT;
        private System.Windows.Forms.NumericUpDown nudVLOM;
        private System.Windows.Forms.NumericUpDown nudVHIM;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.NumericUpDown nudIHIM;
        private System.Windows.Forms.NumericUpDown nudILOM;
        private System.Windows.Forms.NumericUpDown nudIHIT;
        private System.Windows.Forms.NumericUpDown nudILOT;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Button buttonDacModeMax;
        private System.Windows.Forms.Button buttonDacModeMin;
        private System.Windows.Forms.Button buttonDacModeNormal;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.TextBox textBoxEpsilon;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBoxECTempCalibed;
        private System.Windows.Forms.ComboBox comboBoxMSUpperRange;
        private System.Windows.Forms.Button buttonSetMSUpperRange;
        private System.Windows.Forms.Button buttonGetMSUpperRange;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox comboBoxAQParam1;
        private System.Windows.Forms.ComboBox comboBoxAQParam0;
        private System.Windows.Forms.Button buttonSetAQParamType;
        private System.Windows.Forms.Button buttonGetAQParamType;
        private System.Windows.Forms.Button buttonSetSoilType;
        private System.Windows.Forms.Button buttonGetSoilType;
        private System.Windows.Forms.ComboBox comboBoxSoilType;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox textBoxVWC;
        private System.Windows.Forms.ComboBox comboBoxTempUnit;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox textBoxTDS;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox textBoxSalt;
        private System.Windows.Forms.TextBox textBoxECTempCoff;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox textBoxTdsCoff;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.TextBox textBoxSaltCoff;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label labelECUnit;
        private System.Windows.Forms.Label labelTDSUnit;
        private System.Windows.Forms.Label labelSaltUnit;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.ComboBox comboBoxECMeasMethod;
        private System.Windows.Forms.GroupBox groupBoxVWCUDF;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.TextBox textBoxEpCalibSeg34Coff3;
        private System.Windows.Forms.TextBox textBoxEpCalibSeg34Coff2;
        private System.Windows.Forms.TextBox textBoxEpCalibSeg34Coff1;
        private System.Windows.Forms.TextBox textBoxEpCalibSeg34Coff0;
        private System.Windows.Forms.TextBox textBoxEpCalibSeg23Coff3;
        private System.Windows.Forms.TextBox textBoxEpCalibSeg23Coff2;
        private System.Windows.Forms.TextBox textBoxEpCalibSeg23Coff1;
        private System.Windows.Forms.TextBox textBoxEpCalibSeg23Coff0;
        private System.Windows.Forms.TextBox textBoxEpCalibSeg12Coff3;
        private System.Windows.Forms.TextBox textBoxEpCalibSeg12Coff2;
        private System.Windows.Forms.TextBox textBoxEpCalibSeg12Coff1;
        private System.Windows.Forms.TextBox textBoxEpCalibSeg12Coff0;
        private System.Windows.Forms.TextBox textBoxEpCalibSeg01Coff3;
        private System.Windows.Forms.TextBox textBoxEpCalibSeg01Coff2;
        private System.Windows.Forms.TextBox textBoxEpCalibSeg01Coff1;
        private System.Windows.Forms.TextBox textBoxEpCalibSeg01Coff0;
        private System.Windows.Forms.TextBox textBoxEpsilonCalibSeg4;
        private System.Windows.Forms.TextBox textBoxEpsilonCalibSeg3;
        private System.Windows.Forms.TextBox textBoxEpsilonCalibSeg2;
        private System.Windows.Forms.TextBox textBoxEpsilonCalibSeg1;
        private System.Windows.Forms.TextBox textBoxEpsilonCalibSeg0;
        private System.Windows.Forms.Button buttonSetVWCUDF;
        private System.Windows.Forms.Button buttonGetVWCUDF;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label89;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label label93;
        private System.Windows.Forms.Label label92;
        private System.Windows.Forms.Label label91;
        private System.Windows.Forms.Label label90;
        private System.Windows.Forms.Label label94;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.Label label72;
        private System.Windows.Forms.TextBox textBoxRawADC;
        private System.Windows.Forms.ComboBox comboBoxVwcEcCompensate;
        private System.Windows.Forms.Button buttonSetVwcEcCompensate;
        private System.Windows.Forms.Button buttonGetVwcEcCompensate;
        private System.Windows.Forms.ComboBox comboBoxTempSensorSel;
        private System.Windows.Forms.Button buttonSetTempSensorSel;
        private System.Windows.Forms.Button buttonGetTempSensorSel;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.Button buttonGetVWCCalib;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.Button buttonSetCalibWater;
        private System.Windows.Forms.TextBox textBoxCalibWater;
        private System.Windows.Forms.Button buttonSetCalibAir;
        private System.Windows.Forms.TextBox textBoxCalibAir;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox textBoxFactoryRawAD;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Button buttonGetTempCalib;
        private System.Windows.Forms.TextBox textBoxTempCalib;
        private System.Windows.Forms.Button buttonSetTempCalib;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Button buttonSetECCalib3;
        private System.Windows.Forms.Button buttonGetECCalib;
        private System.Windows.Forms.TextBox textBoxECCalib3;
        private System.Windows.Forms.Button buttonSetECCalib0;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.TextBox textBoxECFactoryRawAD;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.TextBox textBoxECCalib0;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.Button buttonSetEC3;
        private System.Windows.Forms.Button buttonSetEC0;
        private System.Windows.Forms.Button buttonSetWater;
        private System.Windows.Forms.Button buttonSetAir;
        private System.Windows.Forms.CheckBox checkBoxKeepCoffs;

        public Com.DrasaRen.MSOneSet.Common.DeviceCommParams deviceCommParams;
        private CommSrviceMEC10 commService;
        private System.Windows.Forms.NumericUpDown[] arrayNudDacCalib;
        private System.Windows.Forms.TextBox[] arrayEpCalibSeg;
        private System.Windows.Forms.TextBox[][] arrayEpCalibSegCoff;

        [global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        internal static extern global::System.IntPtr GetFocus();

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
