using System;

namespace DALNOVAN.Evaluation
{
    /// <summary>
    /// Finds the first configurator version in the given order (newest first) that supports a
    /// device's firmware; an empty Ethernet version is not checked.
    /// </summary>
    public class ConfiguratorVersionFinder
    {
        private ConfiguratorVersion[] _versions;

        public ConfiguratorVersionFinder(ConfiguratorVersion[] versions)
        {
            if (versions == null)
            {
                throw new ArgumentNullException("versions");
            }

            _versions = versions;
        }

        /// <summary>
        /// Returns null when no version supports the firmware.
        /// </summary>
        public ConfiguratorVersion Find(string verCpu, string verEth)
        {
            if (string.IsNullOrEmpty(verCpu))
            {
                return null;
            }

            foreach (ConfiguratorVersion version in _versions)
            {
                XC4VersionChecker checker = new XC4VersionChecker(version.VerDelimiter);
                if (!checker.Check(verCpu, version.MinVerCpu))
                {
                    continue;
                }

                if (!string.IsNullOrEmpty(verEth) && !checker.Check(verEth, version.MinVerEth))
                {
                    continue;
                }

                return version;
            }

            return null;
        }
    }
}
