/*
 * Compares dotted version strings part by part as integers, using the delimiter given to the
 * constructor. Check is true when the current version is equal to or newer than the minimum.
 */
using System;

namespace DALNOVAN.Evaluation
{
	internal class XC4VersionChecker
	{
		private string _delimiter;

		public XC4VersionChecker(string Delimiter)
		{
			_delimiter = Delimiter;
		}

		/// <summary>
		/// Versioncheck. zwei Versionsnummern muessen das gleiche Format haben (bspw. xx.yy.zz)
		/// </summary>
		/// <returns>false: Aktuelle Version kleiner als mindestens geforderte Version; true: Aktuelle Version groesser oder gleich geforderter Version;</returns>
		public bool Check(string version, string minVersion)
		{
			if (Compare(version, minVersion) < 0)
			{
				return false;
			}

			return true;
		}

		private int Compare(string version, string minVersion)
		{
			if (_delimiter == null)
			{
				throw new ArgumentNullException("Delimiter");
			}

			if (version == null)
			{
				throw new ArgumentNullException("Version");
			}

			if (minVersion == null)
			{
				throw new ArgumentNullException("MinVersion");
			}

			string[] siccuVer = version.Split(_delimiter.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			string[] minVer = minVersion.Split(_delimiter.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

			if (siccuVer.Length == 0)
			{
				return -1;
			}

			// Only the first word of the last part counts, so "2.10.3 beta" is read as 2, 10, 3.
			siccuVer[siccuVer.Length - 1] = siccuVer[siccuVer.Length - 1].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[0];

			// Versions with a different number of parts count as older, so "2.1" against "2.1.0"
			// fails.
			if (siccuVer.Length != minVer.Length)
			{
				return -1;
			}

			int cntEnd = minVer.Length;
			for (int cnt = 0; cnt < cntEnd; cnt++)
			{
				int deviceVer;
				if (!Int32.TryParse(siccuVer[cnt], out deviceVer))
				{
					return -1;
				}

				// A non-numeric current part counts as older, but a non-numeric minimum part
				// throws FormatException, which MetaVersionParser reports as an invalid version
				// number.
				int minDeviceVer = Int32.Parse(minVer[cnt]);

				if (deviceVer < minDeviceVer)
				{
					return -1;
				}
				else if (deviceVer > minDeviceVer)
				{
					return 1;
				}
				else
				{
					// same versions - compare next subnumbers
					continue;
				}
			}

			if (minVer.Length > siccuVer.Length)
			{
				return -1;
			}
			else if (minVer.Length < siccuVer.Length)
			{
				return 1;
			}

			return 0;
		}
	}
}
