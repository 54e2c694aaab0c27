/*
 * Event arguments that carry one CommResponse, stored as given in a public field for handlers to
 * read.
 */
using System;
using Com.DrasaRen.MSOneSet.Common;

namespace Com.DrasaRen.MSOneSet.GUI.MT10NOEC
{
    public class MessageEventArgs : System.EventArgs
    {
        public CommResponse commRespose;

        public MessageEventArgs(CommResponse commRespose)
        {
            this.commRespose = commRespose;
        }
    }
}
