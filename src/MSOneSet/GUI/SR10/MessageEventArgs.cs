/*
 * Wraps one CommResponse in an EventArgs subclass so that event handlers can receive it.
 */
using System;
using Com.DrasaRen.MSOneSet.Common;

namespace Com.DrasaRen.MSOneSet.GUI.SR10
{
    public class MessageEventArgs : EventArgs {
        public CommResponse commRespose;

        public MessageEventArgs(CommResponse commRespose) {
            this.commRespose = commRespose;
        }
    }
}
