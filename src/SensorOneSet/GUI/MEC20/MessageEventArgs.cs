/*
 * Wraps one CommResponse in EventArgs so an event can pass it to its subscribers.
 */
using System;
using Com.DrasaRen.SensorOneSet.Common;

namespace Com.DrasaRen.SensorOneSet.GUI.MEC20
{
    public class MessageEventArgs:EventArgs
    {
        public CommResponse commRespose;
        public MessageEventArgs(CommResponse commRespose)
        {
            // Stores the reference as given, without checking for null.
            this.commRespose = commRespose;
        }

    }
}
