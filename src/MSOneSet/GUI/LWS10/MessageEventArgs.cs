/*
 * Event argument that carries one CommResponse to handlers; the constructor stores it in the
 * public field.
 */
using System;

using Com.DrasaRen.MSOneSet.Common;

namespace Com.DrasaRen.MSOneSet.GUI.LWS10
{
    public class MessageEventArgs : EventArgs
    {
        public CommResponse commRespose;

        /// <summary>
        /// Constructor
        /// </summary>
        public MessageEventArgs(CommResponse commRespose)
        {
            this.commRespose = commRespose;
        }
    }
}
