/*
 * Lists the error kinds of the settings file parser: missing sections, a meta command error and a
 * metadata version error.
 */
#pragma warning disable 1591


using DALNOVAN.IO;

namespace DALNOVAN.IO.Evaluation
{
    enum SettingsFileParserErr
    {
        NoCpuSection,
        NoEthSection,
        NoSection,
        MetaCmdErr,
        MetaDataVersionErr,
    }
}
