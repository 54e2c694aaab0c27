namespace Com.DrasaRen.SensorOneSet.Common
{
    /// <summary>
    /// Values of CommResponse.errorCode: 0 is success, -1 is failure.
    /// </summary>
    public static class ErrorCode
    {
        public const int OK = 0;
        public const int SUCCESS = 0;
        public const int ERROR_CODE_FAIL_CUSTOM = -1;
    }
}
