/*
 * Declares a generator that fills its list of command items when Generate is called.
 */
#pragma warning disable 1591

using System.Collections.Generic;

namespace DALNOVAN.Settings.Builder
{
    public interface IXC4SettingsGenerator
    {
        List<IO.ComSourceItem> CmdList { get; }
        void Generate();
    }
}
