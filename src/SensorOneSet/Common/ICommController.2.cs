/*
 * Lets a running communication task be checked and told to stop.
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
