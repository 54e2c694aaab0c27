/*
 * Wraps a CommResponse as event data, so handlers receive the response given to the constructor.
 */
using System;
using Com.DrasaRen.SensorOneSet.Common;

namespace Com.DrasaRen.SensorOneSet.GUI.DigiGasCDF
{
    public class MessageEventArgs : EventArgs
    {
        /// <summary>
        /// A public field, so any handler can read or replace it.
        /// </summary>
        public CommResponse commRespose;

        public MessageEventArgs(CommResponse commRespose)
        {
            this.commRespose = commRespose;
        }
    }
}
