namespace DALNOVAN.IO
{
    /// <summary>
    /// A device found by SerialXC4Scanner; Version is its full version reply.
    /// </summary>
    public class SerialXC4ScannerData
    {
        public SerialXC4ScannerData(string comPort, int baudrate, string version, bool ambientEnabled)
        {
            ComPort = comPort;
            Baudrate = baudrate;
            Version = version;
            AmbientEnabled = ambientEnabled;
        }

        public string ComPort { get; set; }
        public int Baudrate { get; set; }
        public string Version { get; private set; }
        public bool AmbientEnabled { get; set; }
    }
}
