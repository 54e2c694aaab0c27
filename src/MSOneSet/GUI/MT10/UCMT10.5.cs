using System.Windows.Forms;
using Com.DrasaRen.MSOneSet.BLL;
using Com.DrasaRen.MSOneSet.DAL;
using Com.DrasaRen.MSOneSet.GUI.MT10.Enum;
using Com.DrasaRen.MSOneSet.Ultility;
using Com.DrasaRen.MSOneSet.GUI.MT10.Comm;
using Com.DrasaRen.MSOneSet.GUI.MT10.DataFile;

namespace Com.DrasaRen.MSOneSet.GUI.MT10
{
    public partial class UCMT10 : UserControl, ICommController
    {
        /// <summary>
        /// Callback signature for passing a message event to a handler; it takes the event args
        /// alone, with no sender parameter.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);
    }
}
