namespace DALNOVAN.CmdInterface.CPU
{
    /// <summary>
    /// Event that stores a result (V1 end-of-period module).
    /// </summary>
    public enum XC4ParameterResult
    {
        RESULT = 0,
    }

    /// <summary>
    /// Operation of a V1 S0 channel, sent as its number.
    /// </summary>
    public enum XC4S0OperationMode
    {
        PULSECNT = 1,
    }

    /// <summary>
    /// Response of a V1 S0 channel, sent as its number.
    /// </summary>
    public enum XC4S0ResponseMode
    {
        KEEP_HISTORY = 0,
    }
}
