/*
 * Wraps one CommResponse so the communication loop can hand it to MessageSend event handlers.
 */
using Com.DrasaRen.SensorOneSet.Common;
using System;

namespace Com.DrasaRen.SensorOneSet.GUI.ORP10
{
   public class MessageEventArgs : EventArgs
    {
        public CommResponse commRespose; 
        public MessageEventArgs(CommResponse commRespose)
        {
            this.commRespose = commRespose;
        }

     
    }
}
