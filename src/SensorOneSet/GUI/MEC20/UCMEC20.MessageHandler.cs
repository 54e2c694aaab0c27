/*
 * Declares, inside the panel's partial class, a callback type that takes one message event
 * argument and returns nothing.
 */
using System.Windows.Forms;

using Com.DrasaRen.SensorOneSet.Common;

namespace Com.DrasaRen.SensorOneSet.GUI.MEC20
{
    public partial class UCMEC20 : UserControl,ICommController 
    {
        public delegate void MessageHandler(MessageEventArgs e);
    }
}
