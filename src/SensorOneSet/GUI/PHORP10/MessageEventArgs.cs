/*
 * Wraps a CommResponse in EventArgs, so event handlers receive the response object the constructor
 * was given.
 */
using System;
using Com.DrasaRen.SensorOneSet.Common;

namespace Com.DrasaRen.SensorOneSet.GUI.PHORP10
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
