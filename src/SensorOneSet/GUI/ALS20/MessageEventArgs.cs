/*
 * Carries one CommResponse to event handlers as standard EventArgs, through a public field.
 */
using System;
using Com.DrasaRen.SensorOneSet.Common;

namespace Com.DrasaRen.SensorOneSet.GUI.ALS20
{
    public class MessageEventArgs : EventArgs
    {
        public CommResponse commRespose;
        public MessageEventArgs(CommResponse commRespose)
        {
            // Keeps the given reference without checking it, so null passes through.
            this.commRespose = commRespose;
        }
    }
}
