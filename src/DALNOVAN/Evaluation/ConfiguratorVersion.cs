/*
 * Values are set only by the constructor and are read by ConfiguratorVersionFinder, which checks a
 * device's firmware against MinVerCpu and MinVerEth.
 */
namespace DALNOVAN.Evaluation
{
    /// <summary>
    /// A configurator version with the oldest CPU and Ethernet firmware it supports.
    /// </summary>
    public class ConfiguratorVersion
    {
        public string Version { get; private set; }
        public string MinVerCpu { get; private set; }
        /// <summary>
        /// Only checked when the device reports a non-empty Ethernet version.
        /// </summary>
        public string MinVerEth { get; private set; }
        public int VerParts { get; private set; }
        /// <summary>
        /// ConfiguratorVersionFinder passes this to the XC4VersionChecker that compares versions
        /// for this entry.
        /// </summary>
        public string VerDelimiter { get; private set; }

        public ConfiguratorVersion(string version, string minVerCpu, string minVerEth, int verParts, string verDelimiter)
        {
            Version = version;
            MinVerCpu = minVerCpu;
            MinVerEth = minVerEth;
            VerParts = verParts;
            VerDelimiter = verDelimiter;
        }
    }
}
