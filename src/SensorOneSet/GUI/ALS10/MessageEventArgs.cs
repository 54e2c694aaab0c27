/*
 * Wraps one CommResponse in EventArgs so an event can pass it to handlers.
 */
using Com.DrasaRen.SensorOneSet.Common;

namespace Com.DrasaRen.SensorOneSet.GUI.ALS10
{
    public class MessageEventArgs : System.EventArgs
    {
        public CommResponse commRespose;//自定义属性

        /// <summary>
        /// Stores the given reference unchecked, so null passes through.
        /// </summary>
        public MessageEventArgs(CommResponse commRespose)
        {
            this.commRespose = commRespose;
        }
    }
}
