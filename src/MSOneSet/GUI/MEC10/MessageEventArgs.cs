/*
 * Wraps a CommResponse in EventArgs so event handlers receive it; the constructor stores it as
 * given, even null.
 */
using Com.DrasaRen.MSOneSet.Common;
using System;

namespace Com.DrasaRen.MSOneSet.GUI.MEC10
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
