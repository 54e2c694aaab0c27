/*
 * Declares, inside the UCMEC20 control, a void delegate type that takes one MessageEventArgs.
 */
using System.Windows.Forms;
using Modbus.Device;
using Com.DrasaRen.MSOneSet.Common;

namespace Com.DrasaRen.MSOneSet.GUI.MEC20 {
	public partial class UCMEC20 : UserControl, ICommController {
		public delegate void MessageHandler(MessageEventArgs e);
	}

}
