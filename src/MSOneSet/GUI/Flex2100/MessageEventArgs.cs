/*
 * Wraps one CommResponse in EventArgs so an event can hand it to its handlers.
 */
using Com.DrasaRen.MSOneSet.Common;
using System;

namespace Com.DrasaRen.MSOneSet.GUI.Flex2100
{
    public class MessageEventArgs : EventArgs
    {
        /// <summary>
        /// Public and writable; the constructor stores the passed reference as is, null included.
        /// </summary>
        public CommResponse commRespose;

        public MessageEventArgs(CommResponse commRespose)
        {
            this.commRespose = commRespose;
        }
    }
}
