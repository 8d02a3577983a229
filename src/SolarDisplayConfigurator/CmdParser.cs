/*
 * Validation helpers that report success as a bool and turn any parse exception into false; out
 * values are given defaults before parsing, so callers get the default on failure.
 */
using System;

namespace SolarDisplayConfigurator
{
  internal static class CmdParser
  {
    #region Operations

    /// <summary>
    /// IPAddress.Parse also accepts IPv6 and short forms such as "10.1"; the extra check rejects
    /// both by requiring four dot-separated numeric parts.
    /// </summary>
    public static bool ParseIpAddress(string ipAdr)
    {
      try
      {
        System.Net.IPAddress.Parse(ipAdr);
        return CmdParser.ParseIpV4Adr(ipAdr);
      }
      catch (Exception)
      {
        return false;
      }
    }

    private static bool ParseIpV4Adr(string ipAdr)
    {
      string[] strArray = ipAdr.Split('.');
      if (strArray.Length != 4)
        return false;
      try
      {
        for (int index = 0; index < strArray.Length; ++index)
        {
          // A part containing a minus sign is rejected before conversion, and a non-numeric part
          // fails inside Convert.ToInt32.
          if (strArray[index].IndexOf('-') != -1)
            return false;
          Convert.ToInt32(strArray[index]);
        }
      }
      catch (Exception)
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Convert.ToInt32 maps a null string to 0, so null input returns true with value 0.
    /// </summary>
    public static bool ParseInteger(string integer, out int value)
    {
      value = 0;
      try
      {
        value = Convert.ToInt32(integer);
        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }

    /// <summary>
    /// Takes only the date part from the first string and the hour, minute and second from the
    /// second, dropping milliseconds; on failure dt keeps DateTime.Now.
    /// </summary>
    public static bool ParseDateTime(string date, string time, out DateTime dt)
    {
      dt = DateTime.Now;
      try
      {
        DateTime dateTime1 = DateTime.Parse(date);
        DateTime dateTime2 = DateTime.Parse(time);
        dt = new DateTime(dateTime1.Year, dateTime1.Month, dateTime1.Day, dateTime2.Hour, dateTime2.Minute, dateTime2.Second);
        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }

    #endregion Operations
  }
}
