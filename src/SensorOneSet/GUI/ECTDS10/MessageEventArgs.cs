/*
 * Event arguments that carry a single CommResponse to handlers, stored in a public field set at
 * construction.
 */
using System;
using Com.DrasaRen.SensorOneSet.Common;

namespace Com.DrasaRen.SensorOneSet.GUI.ECTDS10 {

    public class MessageEventArgs : EventArgs {
        
        public CommResponse commRespose;

        public MessageEventArgs(CommResponse commRespose) {
            this.commRespose = commRespose;
        }

    }
    
}
