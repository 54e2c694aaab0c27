/*
 * Lets CommPortManager stop any registered controller and query whether it is running.
 */
using System;

namespace Com.DrasaRen.SensorOneSet.Common
{
    public interface ICommController
    {
        void Stop();
        Boolean IsRunning();
    }
}
