/*
 * Wraps one CommResponse in an EventArgs so that event handlers can receive a response message.
 */
using System.Windows.Forms;
using System;

using Com.DrasaRen.MSOneSet.Common;

namespace Com.DrasaRen.MSOneSet.GUI.MS10
{
    /// <summary>
    /// 消息事件参数类，用来将响应消息传出
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        public CommResponse commRespose;

        public MessageEventArgs(CommResponse commRespose)
        {
            // The reference is stored unchanged, and a null response is not rejected.
            this.commRespose = commRespose;
        }
    }
}
