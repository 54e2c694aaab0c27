/*
 * Event arguments that hand one CommResponse to event handlers through a public field set by the
 * constructor.
 */
using System;
using Com.DrasaRen.SensorOneSet.Common;

namespace Com.DrasaRen.SensorOneSet.GUI.MS10
{
    public class MessageEventArgs : EventArgs
    {

        public CommResponse commRespose;

        public MessageEventArgs(CommResponse commRespose)
        {
            // Stored as given without a null check, so handlers may receive null.
            this.commRespose = commRespose;
        }

    }
}
