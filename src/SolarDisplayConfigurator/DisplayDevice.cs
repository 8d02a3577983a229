/*
 * Holds what every discovered display shares: version, how it was detected, the ambient-sensor
 * flag, a CPU version and a size. It also gives subclasses a hook that builds a communication
 * channel for a given mode. The base hook returns null, so a mode that a subclass does not handle
 * yields no channel.
 */
using System;
using DALNOVAN.Config.Converter;
using DALNOVAN.IO;

namespace SolarDisplayConfigurator
{
    /// <summary>
    /// Abstract base class for discovered devices
    /// </summary>
    public abstract class DisplayDevice
    {
        #region Properties

        /// <summary>
        /// Display version
        /// </summary>
        public string Version { get; private set; }

        /// <summary>
        /// Detection method
        /// </summary>
        public DispDetectionType Detection { get; private set; }

        /// <summary>
        /// Ambient light sensor enabled
        /// </summary>
        public bool AmbientEnabled { get; private set; }
        /// <summary>
        /// Virtual so that a subclass can supply a fallback while no CPU version has been set.
        /// </summary>
        public virtual string VerCpu { get; set; }

        public DispSizeParam DispSize { get; set; }

        #endregion

        #region Public methods

        public DisplayDevice(string version, bool ambientEnabled, DispDetectionType detection)
        {
            Version = version;
            Detection = detection;
            AmbientEnabled = ambientEnabled;
            // A fresh default instance, so DispSize is non-null after construction unless a caller
            // replaces it.
            DispSize = new DispSizeParam();
        }

        public virtual IComChannel GetComChannel(ComMode comMode)
        {
            // No mode has a channel at this level; overrides return this for modes they don't
            // handle.
            return null;
        }

        #endregion
    }
}
