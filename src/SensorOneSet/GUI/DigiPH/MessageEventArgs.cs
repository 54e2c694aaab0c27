/*
 * Wraps one CommResponse in an EventArgs so event handlers receive it through a public field.
 */
using System;
namespace Com.DrasaRen.SensorOneSet.GUI.DigiPH {
    public class MessageEventArgs : EventArgs {
        public Com.DrasaRen.SensorOneSet.Common.CommResponse commRespose;


        public MessageEventArgs(Com.DrasaRen.SensorOneSet.Common.CommResponse commRespose) {
            // The reference is stored as given, so a null argument reaches handlers as null.
            this.commRespose = commRespose;
        }
    }
}
