/*
 * Wraps one CommResponse as event data so event handlers can read it from a public field.
 */
using System;
using Com.DrasaRen.SensorOneSet.Common;

namespace Com.DrasaRen.SensorOneSet.GUI.SIS10
{
    public class MessageEventArgs : EventArgs
    {
        public CommResponse commRespose;
        public MessageEventArgs(CommResponse commRespose)
        {
            // Stored as passed, with no check, so a null response reaches handlers as null.
            this.commRespose = commRespose;
        }
    }
    
}
