/*
 * Maps an XC4DeviceType to the device id string it answers to, and tests whether a given id
 * belongs to that type. Check compares against GetDeviceId, except that the All type accepts any
 * id.
 */
using System;

namespace DALNOVAN.Evaluation
{
	internal class XC4DeviceTypeChecker
	{
		public const string DeviceIdAll = "-1";
		public const string DeviceIdSolar_0 = "0";
		public const string DeviceIdXCA = "1";
		public const string DeviceIdSolar_1 = "3";
		public const string DeviceIdS0Gty = "GTY_S0";
		public const string DeviceIdDisp = "";

		public XC4DeviceType DeviceType { get; private set; }

		public XC4DeviceTypeChecker(XC4DeviceType devType)
		{
			this.DeviceType = devType;
		}

		public bool Check(string deviceId)
		{
			int devId;
			// Numeric ids are normalized first, so "03" or " 3 " match the id "3"; the comparison
			// below also ignores case.
			if (Int32.TryParse(deviceId, out devId))
			{
				deviceId = devId.ToString();
			}

			if (DeviceType == XC4DeviceType.All)
			{
				return true;
			}

			return deviceId.ToLower() == GetDeviceId().ToLower();
		}

		public string GetDeviceId()
		{
			string currId;
			switch (DeviceType)
			{
				case XC4DeviceType.Solar_0:
					currId = XC4DeviceTypeChecker.DeviceIdSolar_0;
					break;

				case XC4DeviceType.Solar_1:
					currId = XC4DeviceTypeChecker.DeviceIdSolar_1;
					break;

				case XC4DeviceType.XCA_0:
					currId = XC4DeviceTypeChecker.DeviceIdXCA;
					break;

				case XC4DeviceType.All:
					currId = XC4DeviceTypeChecker.DeviceIdAll;
					break;

				case XC4DeviceType.S0_GTY:
					currId = XC4DeviceTypeChecker.DeviceIdS0Gty;
					break;

				case XC4DeviceType.Display:
					currId = XC4DeviceTypeChecker.DeviceIdDisp;
					break;

				// A new XC4DeviceType value needs a case here, or GetDeviceId and Check throw for
				// it.
				default:
					throw new NotImplementedException("XC4DeviceType");
			}

			return currId;
		}
	}
}
