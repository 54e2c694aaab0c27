/*
 * Declares, inside the partial UCMT10 control, a delegate type for callbacks taking
 * MessageEventArgs and returning nothing.
 */
using System.Windows.Forms;

namespace Com.DrasaRen.MSOneSet.GUI.MT10
{
    public partial class UCMT10 : UserControl, ICommController
    {
        public delegate void MessageHandler(MessageEventArgs e);
    }
}
