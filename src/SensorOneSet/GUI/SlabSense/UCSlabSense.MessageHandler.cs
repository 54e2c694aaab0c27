/*
 * Adds to the control a nested delegate type for handlers that take a MessageEventArgs and return
 * nothing.
 */
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.Common;
namespace Com.DrasaRen.SensorOneSet.GUI.SlabSense
{
    public partial class UCSlabSense : UserControl, ICommController
    {
        public delegate void MessageHandler(MessageEventArgs e);
    }
}
