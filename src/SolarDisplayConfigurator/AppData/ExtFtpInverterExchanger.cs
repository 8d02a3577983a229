/*
 * Extends the Ethernet line format with FTP user, password and file path fields for ExtFtpInverter
 * objects. Import reuses ToExtEthInverter for the leading fields and then reads indexes 6 to 8.
 * Export writes the Ethernet part through the base ToData and appends the three FTP fields.
 * Exported objects are kept in this class's own list, so only ExtFtpInverter instances can be
 * exported.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SolarDisplayConfigurator.AppData
{
    internal class ExtFtpInverterExchanger : ExtEthInverterExchanger
    {
        #region const Fields
        /// <summary>
        /// A line needs all nine fields, so here the sensor flag at index 5 is mandatory rather
        /// than optional.
        /// </summary>
        protected const int MIN_LENGTH_FTP_DATA = 9;

        protected const int USER_POS = EXT_SENSOR_POS + 1;
        protected const int PASSWORD_POS = USER_POS + 1;
        protected const int PATH_POS = PASSWORD_POS + 1;

        #endregion const Fields
        private List<ExtFtpInverter> _exportedFtpInverter = new List<ExtFtpInverter>();

        protected override Int32 MinPort
        {
            get
            {
                return MIN_PORT;
            }
        }

        public override List<ExtEthInverter> ParseImportedInverter()
        {
            List<ExtEthInverter> impotedInv = new List<ExtEthInverter>();
            foreach (string data in _importedInverter) {
                impotedInv.Add(ToExtFtpInverter(data));
            }
            return impotedInv;
        }

        /// <summary>
        /// Any ExtEthInverter that is not an ExtFtpInverter is rejected, because export needs its
        /// FTP fields.
        /// </summary>
        public override void ExportInverter(ExtEthInverter extInv)
        {
            #region Check for null/type
            if (extInv == null) {
                throw new ArgumentNullException("extInv");
            }
            ExtFtpInverter extFtpInv = extInv as ExtFtpInverter;
            if (extFtpInv == null) {
                throw new ArgumentException("extInv not a ExtFtpInverter");
            }
            #endregion Check for null/type    
            _exportedFtpInverter.Add(extFtpInv);
        }

        public override List<string> GetExportData()
        {
            var result = new List<string>();
            foreach (ExtFtpInverter extInv in _exportedFtpInverter) {
                result.Add(ToData(extInv));
            }
            return result;
        }

        /// <summary>
        /// The Ethernet part is parsed first, so address or port errors are reported before a
        /// too-short line is. Example: "10;0;0;5;21;false;admin;;logs/data.csv" yields user
        /// "admin", an empty password and path "logs/data.csv".
        /// </summary>
        protected ExtFtpInverter ToExtFtpInverter(String data)
        {
            ExtEthInverter extEthInv = ToExtEthInverter(data);

            var tokens = data.Split(DELIMITER);
            if (tokens.Length < MIN_LENGTH_FTP_DATA) {
                throw new InvalidOperationException("insufficient data for ftp inverter");
            }

            var user = ParseUser(tokens[USER_POS]);
            var password = ParsePassword(tokens[PASSWORD_POS]);
            var path = ParsePath(tokens[PATH_POS]);

            return new ExtFtpInverter(extEthInv.IpAdr, extEthInv.Port, extEthInv.ExtSensor, user, password, path);
        }

        private string ParseUser(string data)
        {
            if (data == string.Empty) {
                throw new InvalidOperationException("User can not be empty");
            }
            return data;
        }

        private string ParsePassword(string data)
        {
            return data;
        }

        /// <summary>
        /// Path.GetFileName serves only as a check. An ArgumentException from it becomes
        /// InvalidOperationException, and a path that yields an empty file name, such as one ending
        /// in a directory separator, is rejected. The path itself is returned unchanged.
        /// </summary>
        private string ParsePath(string data)
        {
            String fileName = "";
            try
            {
                fileName = Path.GetFileName(data);
            }catch(ArgumentException)
            {
                throw new InvalidOperationException("invalid file path");
            }
            if (fileName == "")
            {
                throw new InvalidOperationException("path contains no valid file name");
            }
            return data;
        }

        /// <summary>
        /// Output is the base line followed by ";user;password;path", for example
        /// "10;0;0;5;21;False;admin;;logs/data.csv".
        /// </summary>
        protected string ToData(ExtFtpInverter extFtpInv)
        {
            StringBuilder builder = new StringBuilder();
            ExtEthInverter extInv = extFtpInv;
            builder.Append(base.ToData(extInv));
            builder.Append(DELIMITER);
            builder.Append(extFtpInv.User);
            builder.Append(DELIMITER);
            builder.Append(extFtpInv.Password);
            builder.Append(DELIMITER);
            builder.Append(extFtpInv.Path);

            return builder.ToString();
        }


    }
}
