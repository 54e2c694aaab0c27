/*
 * Event argument that hands one CommResponse to subscribers, which is stored in the public
 * commRespose field.
 */
using Com.DrasaRen.MSOneSet.Common;
using Modbus.Device;
using System;
using System.IO.Ports;

namespace Com.DrasaRen.MSOneSet.GUI.DigiTHP
{
    //消息传递事件参数
    public class MessageEventArgs : EventArgs
    {
        //通讯响应
        public CommResponse commRespose;

        public MessageEventArgs(CommResponse commRespose)
        {
            this.commRespose = commRespose;
        }
    }
}
