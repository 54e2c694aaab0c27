/*
 * Keeps one device's serial settings and two request lists keyed by command number. The user list
 * takes every request it is given. The common list holds at most one request per command when
 * filled through AddCommonRequest. Each list is locked on its own SyncRoot, so other threads can
 * add or remove while a worker reads it. Volatile stop flags and the MessageSend event pass
 * control and responses between the UI and a communication thread. The constructor stores the
 * shared DeviceCommParams, and the SDI-12 address is set separately through SetSDI12Address.
 */
using System;
using System.Collections;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using System.Linq;

namespace Com.DrasaRen.SensorOneSet.Common
{
	public class BaseCommService
	{
      
        protected String sdi12Address;         
        protected DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// Every read and write goes through a lock on SyncRoot. Duplicates are allowed, so the
        /// same command added twice gives two entries.
        /// </summary>
        protected ArrayList listUserRequest =new ArrayList();  
        /// <summary>
        /// Guarded the same way as listUserRequest, but AddCommonRequest refuses a second entry
        /// with an equal command value.
        /// </summary>
        protected ArrayList listCommonRequest = new ArrayList();

        /// <summary>
        /// The value is in milliseconds. Volatile makes a write from one thread visible to reads on
        /// another without a lock.
        /// </summary>
        protected volatile int sdi12CommTimeoutDefault = 5000;  
        /// <summary>
        /// Only set to true in this class, by RequestStop. Readers on other threads see the change
        /// because the field is volatile.
        /// </summary>
        protected volatile bool isUserRequestStop = false;  
        /// <summary>
        /// Only set to true in this class, by RequestStopCurrent. It is separate from
        /// isUserRequestStop, so a scan can be cut short without stopping all communication.
        /// </summary>
        protected volatile bool isUserRequestStopCurrent = false;  
        public event MessageEventHandler MessageSend;

        public Thread sendthread;

        public BaseCommService(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }  
       
        /// <summary>
        /// The null check skips raising the event when no handler has subscribed, which would
        /// otherwise throw.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                MessageSend(sender, e);
        } 

        /**
     * public Operation
     */

        /**
         * Add command to user request queue
         */
        public void AddUserRequest(CommRequest commRequest)
        {


            // No duplicate check is made: adding two requests with command 5 leaves both queued.
            lock (listUserRequest.SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        } 
        
        /**
         * Remove command from user request queue
         */
        public void RemoveUserRequest(CommRequest commRequest)
        {
            lock (listUserRequest.SyncRoot)
            {
                CommRequest removeRequest = null;
                CommRequest nextRequest=null ;
                // Requests match by command number, not by reference, and the loop stops at the
                // first hit. With two queued requests for command 5, one call removes only the
                // earlier one.
                for (Int32 loop = 0; loop < listUserRequest.Count; loop++)
                {
                    nextRequest = (CommRequest)listUserRequest[loop];
                    if (nextRequest.command == commRequest.command)
                    {
                        removeRequest = nextRequest;
                        break;
                    }
                }

                // If nothing matched, the list is left unchanged and no error is raised.
                if (removeRequest != null)
                {
                    listUserRequest.Remove(removeRequest);
                }
            }
        } 

        /**
         * Remove all user request.
         */
        public void RemoveAllUserRequest()
        {
            lock (listUserRequest.SyncRoot)
            {
                listUserRequest.Clear();
            }
        } 

        /**
         * Add common request for common task on system schedule.
         */
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (listCommonRequest.SyncRoot)
            {
                CommRequest existingCommRequest = null;
                // If a request for the same command already exists, the new one is dropped even if
                // its channel or data differ. The first registration wins.
                for (Int32 loop = 0; loop < listCommonRequest.Count; loop++)
                {
                    if (((CommRequest)listCommonRequest[loop]).command == commRequest.command)
                    {
                        existingCommRequest = (CommRequest)listCommonRequest[loop];   
                        break;
                    }
                }

                //If command is not registered yet, then add it to common request queue
                if (existingCommRequest == null)
                {
                    listCommonRequest.Add(commRequest);
                }  
            }
        }

        public void UpdateCommonRequestSdi12CommTimeout(int sdi12CommTimeout)
        {
            lock (listCommonRequest.SyncRoot)
            {
                CommRequest existingCommRequest = null;
                for (Int32 loop = 0; loop < listCommonRequest.Count; loop++)
                {
                    existingCommRequest = (CommRequest)listCommonRequest[loop];
               
                }

 
            }
        }

        /**
         * Remove command from common request queue
         */
        public void RemoveCommonRequest(CommRequest commRequest)
        {
            lock (listCommonRequest.SyncRoot)
            {
                CommRequest removeRequest = null;
                CommRequest nextRequest=null ;
                // Same rule as user removal: the first entry with an equal command is removed, and
                // a miss is silently ignored.
                for (Int32 loop = 0; loop < listCommonRequest.Count; loop++)
                {
                    nextRequest = (CommRequest)listCommonRequest[loop];
                    if (nextRequest.command == commRequest.command)
                    {
                        removeRequest = nextRequest;
                        break;
                    }
                }

                if (removeRequest != null)
                {
                    listCommonRequest.Remove(removeRequest);
                }
            }
          
        } 

        /**
         * Remove all common request.
         */
        public void RemoveAllCommonRequest()
        {
            lock (listCommonRequest.SyncRoot)
            {
                listCommonRequest.Clear();
            }

        }

        public void TxRx(SerialPort port, CommRequest commRequest, CommResponse commResponse, String requestString, DeviceCommParams deviceCommParams)
        {

            Thread.Sleep(300);

        } 
       
        /**
          *  Stop communication
          */
        public void RequestStop()
        {
            // This only raises a flag. Communication stops when a worker thread reads it.
            this.isUserRequestStop = true;
        }

        /**
          *  Stop current scanning 
          */
        public void RequestStopCurrent()
        {
            this.isUserRequestStopCurrent = true;
        }

        //SDI12  addr
        public void SetSDI12Address(string sdi12Address)
        {
            // The address is stored as given, with no format check.
            this.sdi12Address = sdi12Address;
        }

        public string GetSDI12Address()
        {
            return sdi12Address;
            
        }

        //------ Event-related -------//
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
    }
}
