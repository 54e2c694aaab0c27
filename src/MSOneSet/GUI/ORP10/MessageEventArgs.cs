/*
 * Wraps one CommResponse in EventArgs so an event can hand an exchange's result to handlers.
 */
using System;
using Com.DrasaRen.MSOneSet.Common;

namespace Com.DrasaRen.MSOneSet.GUI.ORP10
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
