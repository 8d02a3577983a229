/*
 * Reads the file paths given after the /o and /s command-line switches and derives their
 * extensions. GetOpenFile and GetSettingsFile store their results in fields, and the extension
 * getters read those fields. Called before the matching file getter, an extension getter sees an
 * empty string and returns an empty extension.
 */
using System;
using System.Windows.Forms;
using System.IO;
using DALNOVAN.CmdInterface;
using System.IO.Compression;
using DALNOVAN.Evaluation;

namespace SolarDisplayConfigurator
{
  internal static class CmdLineParser
  {
    #region Fields

    private static string _openFile = "";
    private static string _settingsFile = "";
    private const string OPEN_SWITCH = "/o";
    private const string SETTINGS_SWITCH = "/s";

    #endregion Fields

    #region Operations

    /// <summary>
    /// Scans every argument, including the executable path, and takes the first one that begins
    /// with the switch; the text after the switch is trimmed, so "/oplant.cfg" yields "plant.cfg".
    /// Returns "" when no argument matches.
    /// </summary>
    private static string GetArg(string argSwitch)
    {
      if (argSwitch == null)
        throw new ArgumentNullException("argSwitch");
      string[] commandLineArgs = Environment.GetCommandLineArgs();
      if (commandLineArgs.Length <= 1)
        return "";
      string str = "";
      foreach (string o in commandLineArgs)
      {
        if (o.StartsWith(argSwitch))
        {
          str = o.Substring(argSwitch.Length, o.Length - argSwitch.Length);
          str = str.Trim();
          break;
        }
      }
      return str;
    }

    private static string GetFileExtension(string fileName)
    {
      if (fileName == null)
        throw new ArgumentNullException("fileName");
      // Path.GetExtension keeps the leading dot, so trimming dots turns "plant.cfg" into "cfg".
      return Path.GetExtension(fileName).Trim(new char[1] { '.' });
    }

    #endregion Operations

    #region Access

    public static string GetOpenFile()
    {
      CmdLineParser._openFile = CmdLineParser.GetArg("/o");
      return CmdLineParser._openFile;
    }

    public static string GetSettingsFile()
    {
      CmdLineParser._settingsFile = CmdLineParser.GetArg("/s");
      return CmdLineParser._settingsFile;
    }

    public static string GetOpenFileExtension()
    {
      return CmdLineParser.GetFileExtension(CmdLineParser._openFile);
    }

    public static string GetSettingsFileExtension()
    {
      return CmdLineParser.GetFileExtension(CmdLineParser._settingsFile);
    }

    #endregion Access
  }
}
