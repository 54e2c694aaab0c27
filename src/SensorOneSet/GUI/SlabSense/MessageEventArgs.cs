/*
 * Event data that carries a single CommResponse to handlers through a public field.
 */
using Com.DrasaRen.SensorOneSet.Common;
using System;

namespace Com.DrasaRen.SensorOneSet.GUI.SlabSense
{
    public class MessageEventArgs : EventArgs
    {
        public CommResponse commRespose = null;

        public MessageEventArgs(CommResponse commRespose)
        {
            // Stored as passed, so it is null if the caller passes null.
            this.commRespose = commRespose;
        }
    }
}
