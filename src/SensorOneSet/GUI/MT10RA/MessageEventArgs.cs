/*
 * Wraps one CommResponse in an EventArgs so event handlers can receive it.
 */
using Com.DrasaRen.SensorOneSet.Common;
using System;

namespace Com.DrasaRen.SensorOneSet.GUI.MT10RA
{
    public class MessageEventArgs : EventArgs
    {
        public CommResponse commRespose;
        public MessageEventArgs(CommResponse commRespose)
        {
            // The reference is stored as given, with no null check.
            this.commRespose = commRespose;
        }
    }
}
