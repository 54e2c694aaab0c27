/*
 * Carries one CommResponse to MessageSend handlers. The constructor stores the given reference in
 * a public field.
 */
using Com.DrasaRen.SensorOneSet.Common;
using System;
namespace Com.DrasaRen.SensorOneSet.GUI.PYR20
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
