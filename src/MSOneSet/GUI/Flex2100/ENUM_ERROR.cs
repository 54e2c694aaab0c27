namespace Com.DrasaRen.MSOneSet.GUI.Flex2100
{
    /// <summary>
    /// Error codes of a CommResponse: the worker sets 0 on success.
    /// </summary>
    public enum ENUM_ERROR
    {
        ERROR_NO = 0
    }
}
