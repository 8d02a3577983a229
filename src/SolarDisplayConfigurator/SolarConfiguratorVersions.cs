/*
 * Builds a newest-first table of configurator versions once, when the class is first used, and
 * exposes it together with the current version. Each entry is a ConfiguratorVersion built from its
 * own version string, two further version strings, and the shared part count and delimiter. Every
 * entry is inserted at index 0, so the last one inserted, the current version, ends up first.
 * Versions hands out a copy of the table, while CurrentVersion returns the same instance that
 * heads it.
 */
using System.Collections.Generic;
using DALNOVAN.Evaluation;

namespace SolarDisplayConfigurator
{
    internal static class SolarConfiguratorVersions
    {
        /// <summary>
        /// Newest first, because every entry is inserted at index 0 instead of appended.
        /// </summary>
        private static readonly List<ConfiguratorVersion> _versions;
        /// <summary>
        /// The same object is also placed at index 0 of _versions, so CurrentVersion and
        /// Versions[0] refer to one instance.
        /// </summary>
        private static readonly ConfiguratorVersion _currentVersion;

        private const string CURRENT_VER = "2.03.000";
        /// <summary>
        /// Shared by the current entry and every entry from 1.02.001 onward, so changing it changes
        /// all of them.
        /// </summary>
        private const string MIN_VER_CPU = "1.03.15";
        /// <summary>
        /// Shared by the current entry and every entry from 1.03.001 onward.
        /// </summary>
        private const string MIN_VER_ETH = "1.2.3";

        public const string VER_DELIMITER = ".";
        /// <summary>
        /// Every version string passed below has three "."-separated parts, for example "1.2.3".
        /// </summary>
        private const int VER_PARTS = 3;

        static SolarConfiguratorVersions()
        {
            _versions = new List<ConfiguratorVersion>();


            _currentVersion = new ConfiguratorVersion(CURRENT_VER, MIN_VER_CPU, MIN_VER_ETH, VER_PARTS, VER_DELIMITER);

            // 1.01.001
            ConfiguratorVersion vers = new ConfiguratorVersion("1.01.001", "1.00.12", "1.0.1", VER_PARTS, VER_DELIMITER);
            // Each later insert pushes this entry back one place, so it ends up last in the table.
            _versions.Insert(0, vers);

            // 1.1.002
            vers = new ConfiguratorVersion("1.01.002", "1.00.12", "1.1.3", VER_PARTS, VER_DELIMITER);
            _versions.Insert(0, vers);

            // 1.02.000
            vers = new ConfiguratorVersion("1.02.000", "1.03.04", "1.1.3", VER_PARTS, VER_DELIMITER);
            _versions.Insert(0, vers);

            // 1.02.001
            vers = new ConfiguratorVersion("1.02.001", MIN_VER_CPU, "1.1.3", VER_PARTS, VER_DELIMITER);
            _versions.Insert(0, vers);

            // 1.02.002
            vers = new ConfiguratorVersion("1.02.002", MIN_VER_CPU, "1.1.3", VER_PARTS, VER_DELIMITER);
            _versions.Insert(0, vers);

            // 1.03.000
            vers = new ConfiguratorVersion("1.03.000", MIN_VER_CPU, "1.1.3", VER_PARTS, VER_DELIMITER);
            _versions.Insert(0, vers);

            // 1.03.001
            vers = new ConfiguratorVersion("1.03.001", MIN_VER_CPU, MIN_VER_ETH, VER_PARTS, VER_DELIMITER);
            _versions.Insert(0, vers);

            // 1.04.000
            vers = new ConfiguratorVersion("1.04.000", MIN_VER_CPU, MIN_VER_ETH, VER_PARTS, VER_DELIMITER);
            _versions.Insert(0, vers);

            // 1.05.000
            vers = new ConfiguratorVersion("1.05.000", MIN_VER_CPU, MIN_VER_ETH, VER_PARTS, VER_DELIMITER);
            _versions.Insert(0, vers);

            // 1.07.000
            vers = new ConfiguratorVersion("1.07.000", MIN_VER_CPU, MIN_VER_ETH, VER_PARTS, VER_DELIMITER);
            _versions.Insert(0, vers);

            // 2.00.000
            vers = new ConfiguratorVersion("2.00.000", MIN_VER_CPU, MIN_VER_ETH, VER_PARTS, VER_DELIMITER);
            _versions.Insert(0, vers);

            // 2.00.001
            vers = new ConfiguratorVersion("2.00.001", MIN_VER_CPU, MIN_VER_ETH, VER_PARTS, VER_DELIMITER);
            _versions.Insert(0, vers);

            // 2.01.002
            vers = new ConfiguratorVersion("2.01.002", MIN_VER_CPU, MIN_VER_ETH, VER_PARTS, VER_DELIMITER);
            _versions.Insert(0, vers);

            // Inserted last so that it heads the table; a new release entry has to be inserted
            // before this line to keep the order.
            _versions.Insert(0, _currentVersion);
        }

        public static ConfiguratorVersion[] Versions
        {
            get
            {
                // ToArray builds a new array on each call, so callers cannot add to or reorder the
                // internal list, though the elements are the same objects.
                return _versions.ToArray();
            }
        }

        public static ConfiguratorVersion CurrentVersion
        {
            get
            {
                return _currentVersion;
            }
        }   
    }
}
