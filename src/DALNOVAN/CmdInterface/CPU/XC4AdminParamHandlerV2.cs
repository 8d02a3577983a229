namespace DALNOVAN.CmdInterface.CPU
{
    /// <summary>
    /// Admin parameters of a CPU with V2 firmware; the set is the same as V1's.
    /// </summary>
    public class XC4AdminParamHandlerV2 : XC4AdminParamHandlerV1
    {
    }
}
