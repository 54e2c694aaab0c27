/*
 * Carries one CommResponse to MessageSend handlers. The field keeps its spelling commRespose.
 */
using System;

namespace Com.DrasaRen.SensorOneSet.Common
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
