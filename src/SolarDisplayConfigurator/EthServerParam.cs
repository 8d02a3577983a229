/*
 * Immutable holder for one Ethernet server port, set at construction.
 */
namespace SolarDisplayConfigurator
{
    public class EthServerParam
    {
        public int Port { get; private set; }
        
        public EthServerParam(int port)
        {
            this.Port = port;
        }
    }
}
