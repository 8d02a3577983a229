namespace DALNOVAN.CmdInterface.ETH
{
    /// <summary>
    /// The command words of the Ethernet module; replies as on the CPU module.
    /// </summary>
    public static class XC4EthCmdList
    {
        public static XC4Command cmdGet = new XC4Command("get", 1);
        public static XC4Command cmdSet = new XC4Command("set", 2);
        public static XC4Command cmdVersion = new XC4Command("ver", 0);
    }
}
