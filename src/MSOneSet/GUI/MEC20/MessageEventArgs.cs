/*
 * Wraps one CommResponse in EventArgs so event handlers can read it through a public field.
 */
using System;

using Com.DrasaRen.MSOneSet.Common;


namespace Com.DrasaRen.MSOneSet.GUI.MEC20
{
    public class MessageEventArgs : EventArgs
    {
        public CommResponse commRespose;

        public MessageEventArgs(CommResponse commRespose)
        {
            // Stores the reference as given, with no null check.
            this.commRespose = commRespose;
        }
    }
}
