/*
 * Lazily created singleton that keeps a static list of ICommController instances so that
 * StopAllCommController can call Stop on each one, in registration order.
 */
using System.Collections.Generic;

using System.Net.Sockets; 

using System.Windows.Forms; 
using System.IO.Ports;
using Com.DrasaRen.SensorOneSet.Utils;

namespace Com.DrasaRen.SensorOneSet.Common
{
    public class CommPortManager
    {
        static List<ICommController> closeableWindows = new List<ICommController>();
        private static CommPortManager _Singleton = null;


        public static CommPortManager GetInstance()
        {
            if (_Singleton == null)
            {
                _Singleton = new CommPortManager ();

            }
            return _Singleton;
        } 

        /// <summary>
        /// No duplicate check is made, so a controller registered twice receives Stop twice.
        /// </summary>
        public void AddCloseableWindow(ICommController commController)
        {
            closeableWindows.Add(commController);
        } 

        public void StopAllCommController()
        {
            for (int loop = 0; loop < closeableWindows.Count; loop++)
            {
                ICommController commController = closeableWindows[loop];
                commController.Stop();
            }
        } 

    }
}
