/*
 * Keeps one shared list of communication controllers so that all of them can be stopped with a
 * single call. GetInstance creates the manager on first use. The list is static, so every caller
 * sees the same list whichever instance it goes through.
 */
using System.Collections.Generic;
using Com.DrasaRen.SensorOneSet.Common;

namespace Com.DrasaRen.SensorOneSet.Common
{
    public class CommPortManager
    {
        private static CommPortManager _Singleton = null;

        private static List<ICommController> closeableWindows = new List<ICommController>();

        public static CommPortManager GetInstance()
        {
            if (_Singleton == null)
            {
                _Singleton = new CommPortManager();
            }
            return _Singleton;
        }

        public void AddCloseableWindow(ICommController commController)
        {
            closeableWindows.Add(commController);
        }

        public void StopAllCommController()
        {
            // Stops controllers in the order they were added. Nothing is removed, so a controller
            // that has already been stopped stays in the list and is stopped again on the next
            // call.
            for (int idx = 0; idx < closeableWindows.Count; idx++)
            {
                ICommController controller = closeableWindows[idx];
                controller.Stop();
            }
        }
    }
}
