/*
 * Event argument that hands one CommResponse object to event handlers through a public field.
 */
using System;
using System.Windows.Forms;
using Com.DrasaRen.MSOneSet.Common;

namespace Com.DrasaRen.MSOneSet.GUI.PH10
{
    public class MessageEventArgs : EventArgs
    {
        public CommResponse commRespose;

        public MessageEventArgs(CommResponse commRespose)
        {
            this.commRespose = commRespose;
        }
    }
}
