namespace DALNOVAN.Config.ExtConfig
{
    #region Error Codes

    /// <summary>
    /// Reasons a settings file is rejected during parsing.
    /// </summary>
    enum SettingsFileParserErr
    {
        /// <summary>
        /// Settings file don't contain a CPU settings section
        /// </summary>
        NoCpuSection,

        /// <summary>
        /// Settings file don't contain a ethernet settings section
        /// </summary>
        NoEthSection,

        /// <summary>
        /// Settings file don't contain a required section
        /// </summary>
        NoSection,

        /// <summary>
        /// Meta command of settings file can't be decoded
        /// </summary>
        MetaCmdErr,

        /// <summary>
        /// Meta command of settings file doesn't contain a valid data structure version
        /// </summary>
        MetaDataVersionErr,
    }
    #endregion
}
