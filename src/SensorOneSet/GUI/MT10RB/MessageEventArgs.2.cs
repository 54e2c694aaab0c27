/*
 * Wraps a single CommResponse in an EventArgs so that event handlers can receive it.
 */
using System;

using Com.DrasaRen.SensorOneSet.Common;

namespace Com.DrasaRen.SensorOneSet.GUI.MT10RB
{
    public class MessageEventArgs : EventArgs
    {
        public CommResponse commRespose;

        /// <summary>
        /// Stores the given response reference unchanged, with no null check.
        /// </summary>
        public MessageEventArgs(CommResponse commRespose)
        {
            this.commRespose = commRespose;
        }
    }
}
