/*
 * Carries one CommResponse to event handlers as an EventArgs.
 */
using System;
using Com.DrasaRen.SensorOneSet.Common;

namespace Com.DrasaRen.SensorOneSet.GUI.WPS21
{
    public class MessageEventArgs : EventArgs
    {
        /// <summary>
        /// Public and not readonly, so any receiver can replace it after the constructor sets it.
        /// </summary>
        public CommResponse commRespose;
        public MessageEventArgs(CommResponse commRespose)
        {
            this.commRespose = commRespose;
        }
    }
}
