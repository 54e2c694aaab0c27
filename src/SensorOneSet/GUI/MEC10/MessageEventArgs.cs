/*
 * Carries one CommResponse as payload for a standard EventArgs-based event handler.
 */
using System;
using Com.DrasaRen.SensorOneSet.Common;
using System.Windows.Forms;

namespace Com.DrasaRen.SensorOneSet.GUI.MEC10
{
    public class MessageEventArgs : EventArgs
    {
        /// <summary>
        /// Public field set by the constructor; a null argument is stored unchanged.
        /// </summary>
        public CommResponse commRespose;

        public MessageEventArgs(CommResponse commRespose)
        {
            this.commRespose = commRespose;
        }
    }
}
