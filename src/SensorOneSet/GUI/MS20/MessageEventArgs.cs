/*
 * Carries one CommResponse to event handlers as standard event arguments.
 */
using System;
using Com.DrasaRen.SensorOneSet.Common;

namespace Com.DrasaRen.SensorOneSet.GUI.MS20
{
    public class MessageEventArgs : EventArgs
    {
        /// <summary>
        /// Public, writable field; the constructor stores the given reference unchanged, even null.
        /// </summary>
        public CommResponse commRespose;
        public MessageEventArgs(CommResponse commRespose)
        {
            this.commRespose = commRespose;
        }
    }
}
