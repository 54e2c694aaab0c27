/*
 * Carries one CommResponse as event data by subclassing EventArgs.
 */
using System;

using Com.DrasaRen.SensorOneSet.Common;
namespace Com.DrasaRen.SensorOneSet.GUI.MT10RB{
    public class MessageEventArgs : System.EventArgs {
        public CommResponse commRespose;

        /// <summary>
        /// Stores the given reference without checks, so a null response is kept.
        /// </summary>
        public MessageEventArgs(CommResponse commRespose)
        {
            this.commRespose = commRespose;
        }
    }
}
