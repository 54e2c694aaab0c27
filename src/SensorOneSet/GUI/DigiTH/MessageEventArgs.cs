/*
 * Event payload that hands one CommResponse from the serial worker to its MessageSend listeners.
 */
using Com.DrasaRen.SensorOneSet.Common;
using System;

namespace Com.DrasaRen.SensorOneSet.GUI.DigiTH
{
    public class MessageEventArgs:EventArgs
    {
        public CommResponse commRespose;

        public MessageEventArgs(CommResponse commRespose)
        {
            this.commRespose = commRespose;
        }
    }
}
