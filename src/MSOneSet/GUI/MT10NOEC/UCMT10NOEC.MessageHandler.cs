/*
 * Declares the MessageHandler delegate, taking a MessageEventArgs, nested inside the UCMT10NOEC
 * user control.
 */
using System.Windows.Forms;
using Com.DrasaRen.MSOneSet.Common;

namespace Com.DrasaRen.MSOneSet.GUI.MT10NOEC
{
    public partial class UCMT10NOEC : System.Windows.Forms.UserControl, ICommController
    {
        public delegate void MessageHandler (MessageEventArgs e);
    }
}
