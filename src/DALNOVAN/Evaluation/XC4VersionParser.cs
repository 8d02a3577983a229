/*
 * Reads the CPU version reply into a version text and a date code. ParseCpuVer drops everything
 * before DISP_ID and then walks the space-separated words. The first word must be DISP_ID, the
 * following words up to the first month abbreviation form VersionCpu, and the month plus the next
 * two words form the date code, which becomes DateCodeCpuDT. ParseEthCpuVer reuses this and
 * appends the ETH version.
 */
using System;
using System.Dynamic;
using System.Globalization;

namespace DALNOVAN.Evaluation
{
	/// <summary>
	/// Reads CPU version text of the form "DALNOVAN &lt;version words&gt; &lt;Mon&gt; &lt;day&gt;
	/// &lt;year&gt;".
	/// </summary>
	internal class XC4VersionParser
	{
		private const string DELIMITER = " ";
		private const string MANUFACTURER = "Pelmeto";
		private const string DISP_ID = "DALNOVAN";

		private enum ParseCpuVerMode
		{
			Manufacturer,
			DispId,
			Version,
			DateCode
		};

		private string _versionCpuText;

		private string _versionCpu;
		public string VersionCpu { get { return _versionCpu; } }

	    private string _dateCodeCpu;
        public string DateCodeCpu { get { return _dateCodeCpu; } }

        private DateTime _dtDateCodeCpu;
        public DateTime DateCodeCpuDT { get { return _dtDateCodeCpu; } }

		private string _versionEthCpu;
		public string VersionEthCpu { get { return _versionEthCpu; } }

		public string VersionCpuText { get { return _versionCpuText; } }

		public XC4VersionParser()
		{
		}

		public bool ParseCpuVer(string versionText)
		{
			bool retValue = false;

			_versionCpuText = versionText.Trim(DELIMITER.ToCharArray());

			// delete text "Pelmeto"
			int dispIdPos = _versionCpuText.IndexOf(DISP_ID);
			if (dispIdPos >= 0)
			{
				_versionCpuText = _versionCpuText.Substring(dispIdPos);
			}

			// VersionCpu is reset on each call, but DateCodeCpu and DateCodeCpuDT keep their
			// earlier values when no complete date code is found.
			_versionCpu = "";

			string[] startLines = _versionCpuText.Split(DELIMITER.ToCharArray());

			string[] dateCodeElements = new string[3];
			int dateCodeIdx = 0;

			ParseCpuVerMode parseMode = ParseCpuVerMode.DispId;
			for (int lineCnt = 0; lineCnt < startLines.Length; lineCnt++)
			{
				if (startLines[lineCnt] == "")
				{
					continue;
				}

				if (parseMode == ParseCpuVerMode.DispId)
				{
					// the very first string has to be disp id "DALNOVAN"
					if (startLines[lineCnt] != DISP_ID)
					{
						break;
					}
					else
					{
						parseMode = ParseCpuVerMode.Version;
					}
				}
				else if (parseMode == ParseCpuVerMode.Version)
				{
					if (ToMonth(startLines[lineCnt]) < 0)
					{
						_versionCpu += startLines[lineCnt];
						_versionCpu += DELIMITER;
					}
					else
					{
						parseMode = ParseCpuVerMode.DateCode;
						// Steps back so that the month word is read again as the first date
						// element.
						lineCnt--;
					}
				}
				else if (parseMode == ParseCpuVerMode.DateCode)
				{
					// Words after the third date element are ignored.
					if (dateCodeIdx >= dateCodeElements.Length)
					{
						break;
					}

					dateCodeElements[dateCodeIdx++] = startLines[lineCnt];
				}
			}

			// Succeeds only with all three date elements and a date that parses. For example,
			// "DISP_ID V 1.2 Mar 5 <year>" gives VersionCpu "V 1.2" and month 3.
			if ((parseMode == ParseCpuVerMode.DateCode) && (dateCodeIdx == dateCodeElements.Length))
			{
				int month = ToMonth(dateCodeElements[0]);
				if (month > 0)
				{
                    // Built as month/day/year and parsed with the invariant culture, so the result
                    // does not depend on the PC's date settings.
                    retValue = DateTime.TryParse(month.ToString() + "/" + dateCodeElements[1] + "/" + dateCodeElements[2], CultureInfo.InvariantCulture, DateTimeStyles.None, out _dtDateCodeCpu);

					// The date code text keeps a trailing space after the year.
					_dateCodeCpu = "";
					foreach (string dataCodeElement in dateCodeElements)
					{
						_dateCodeCpu += dataCodeElement + DELIMITER;
					}
				}
			}

			_versionCpu = _versionCpu.Trim();
			return retValue;
		}

		/// <summary>
		/// Returns false, leaving VersionEthCpu unchanged, when the CPU text has no valid date
		/// code.
		/// </summary>
		public bool ParseEthCpuVer(string verCpu, string verEth)
		{
			if (!ParseCpuVer(verCpu))
			{
				return false;
			}

			// The CPU version "1.2" and the ETH version "7" give "1.2.7".
			_versionEthCpu = this.VersionCpu + "." + verEth;

			return true;
		}

		/// <summary>
		/// Matches case-sensitive English three-letter abbreviations; any other word, including
		/// "mar" or "March", gives -1.
		/// </summary>
		private int ToMonth(string monthName)
		{
			if (monthName != null)
			{
				switch (monthName)
				{
					case "Jan":
						return 1;
					case "Feb":
						return 2;
					case "Mar":
						return 3;
					case "Apr":
						return 4;
					case "May":
						return 5;
					case "Jun":
						return 6;
					case "Jul":
						return 7;
					case "Aug":
						return 8;
					case "Sep":
						return 9;
					case "Oct":
						return 10;
					case "Nov":
						return 11;
					case "Dec":
						return 12;
					default:
						break;
				}
			}

			return -1;
		}
	}
}
