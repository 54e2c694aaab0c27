/*
 * Carries one CommResponse to event handlers in the MS20 namespace, in the same shape as the
 * DigiTH MessageEventArgs.
 */
using Com.DrasaRen.MSOneSet.Common;
using System;
using System.IO.Ports;
using Modbus.Device;

namespace Com.DrasaRen.MSOneSet.GUI.MS20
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
