namespace Com.DrasaRen.SensorOneSet.Common
{
    /// <summary>
    /// Success value of CommResponse.errorCode.
    /// </summary>
    public static class CommonEnum
    {
        public const int ERROR_COMM_NONE = 0;
    }
}
