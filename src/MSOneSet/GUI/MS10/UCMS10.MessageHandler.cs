
/*
 * Nests a delegate type for message callbacks inside the UCMS10 control.
 */
namespace Com.DrasaRen.MSOneSet.GUI.MS10
{
    public partial class UCMS10 : System.Windows.Forms.UserControl, ICommController
    {
        /// <summary>
        /// Handlers receive only the event data, with no sender argument.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);
    }
}
