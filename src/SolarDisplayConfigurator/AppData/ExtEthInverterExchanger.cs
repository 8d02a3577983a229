/*
 * Converts external Ethernet inverter settings between semicolon-separated text lines and
 * ExtEthInverter objects. Import has two steps: ImportInverter queues raw lines, and
 * ParseImportedInverter turns each queued line into an object through ToExtEthInverter and the
 * Parse helpers. Export works the same way in reverse: ExportInverter queues objects, and
 * GetExportData writes each one back through ToData in the same field layout, so exported lines
 * can be imported again. Queued lines and objects build up across calls, and nothing in this class
 * removes them.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace SolarDisplayConfigurator.AppData
{
    internal class ExtEthInverterExchanger
    {
        #region const Fields
        protected const char DELIMITER = ';';
        protected const char IP_DELIMITER = '.';

        protected const int MIN_LENGTH_ETH_DATA = 5;

        /// <summary>
        /// Field layout of a line: indexes 0 to 3 hold the address, index 4 the port and index 5
        /// the optional sensor flag, so a valid line has at least five fields.
        /// </summary>
        protected const int IP_BYTE_COUNT = 4;
        protected const int IP_BYTE_POS = 0;
        protected const int PORT_POS = IP_BYTE_POS + IP_BYTE_COUNT;
        protected const int EXT_SENSOR_POS = PORT_POS + 1;

        protected const int MAX_PORT = 65535;
        protected const int MIN_PORT = 1;
        protected const int MIN_PORT_NOT_RESERVED = 1024;

        #endregion const Fields

        protected List<string> _importedInverter = new List<string>();
        private List<ExtEthInverter> _exportedEthInverter = new List<ExtEthInverter>();

        #region Methods

        /// <summary>
        /// Port bounds applied during import. They are virtual so a derived exchanger can change
        /// the range, which is 1 to 65535 by default.
        /// </summary>
        protected virtual Int32 MinPort
        {
            get { return MIN_PORT; }
        }

        protected virtual Int32 MaxPort {
            get { return MAX_PORT; }
        }

        public void ImportInverter(string data)
        {
            // Null throws, but an empty line is dropped without error, so it never reaches
            // parsing, where it would fail the five-field check.
            if (data == null) {
                throw new ArgumentNullException("data");
            }
            if (data == string.Empty) {
                return;
            }
            _importedInverter.Add(data);
        }

        /// <summary>
        /// Parses the queued lines in order. The first malformed line throws
        /// InvalidOperationException, so one bad line fails the whole import. Lines stay queued, so
        /// a second call parses them all again.
        /// </summary>
        public virtual List<ExtEthInverter> ParseImportedInverter()
        {
            List<ExtEthInverter> impotedInv = new List<ExtEthInverter>();
            foreach (string data in _importedInverter) {
                impotedInv.Add(ToExtEthInverter(data));
            }
            return impotedInv;
        }

        public virtual void ExportInverter(ExtEthInverter extInv)
        {
            if (extInv == null) {
                throw new ArgumentNullException("extInv");
            }
            _exportedEthInverter.Add(extInv);
        }

        public virtual List<string> GetExportData()
        {
            List<string> exportedData = new List<string>();
            foreach (ExtEthInverter extInv in _exportedEthInverter) {
                exportedData.Add(ToData(extInv));
            }
            return exportedData;
        }

        #region Import
        protected ExtEthInverter ToExtEthInverter(string data)
        {
            string[] tokens = data.Split(DELIMITER);
            if(tokens.Length < MIN_LENGTH_ETH_DATA) {
                throw new InvalidOperationException("insufficient data for inverter");
            }
            string[] ipBytes = new string[IP_BYTE_COUNT];
            Array.Copy(tokens, IP_BYTE_POS, ipBytes, 0, IP_BYTE_COUNT);
            string ip = ParseIpAdr(ipBytes);
            int port = ParsePort(tokens[PORT_POS], MinPort, MaxPort);
            bool extSensor = false;
            if(tokens.Length > MIN_LENGTH_ETH_DATA){
                extSensor = ParseExtSensor(tokens[EXT_SENSOR_POS]);
            }
            return new ExtEthInverter(ip, port, extSensor);
        }

        protected string ParseIpAdr(string[] ipBytes)
        {
            if(ipBytes.Length < IP_BYTE_COUNT) {
                throw new InvalidOperationException("insufficient data for IpAddr");
            }
            string ip = string.Empty;
            bool hasDns = false;
            for(int i = 0; i < ipBytes.Length; i++) {
                if(ipBytes[i] == ""){
                    hasDns = true;
                    break;
                }
            }

            if (hasDns)
            {
                for (int i = 0; i < ipBytes.Length; i++)
                {
                    ip += ipBytes[i];
                }
            }
            else
            {
                IPAddress ipAdr;
                for (int i = 0; i < ipBytes.Length; i++)
                {
                    if (ip != "")
                    {
                        ip = ip + IP_DELIMITER + ipBytes[i];
                    }else
                    {
                        ip += ipBytes[i];
                    }
                }
                if (!IPAddress.TryParse(ip, out ipAdr))
                {
                    throw new InvalidOperationException("invalid IpAddr");
                }
            }

            return ip;
        }

        /// <summary>
        /// With the default bounds, "0" and "70000" are rejected and "1" and "65535" are accepted.
        /// Non-numeric text also throws.
        /// </summary>
        protected int ParsePort(string data, int minPort, int maxPort)
        {
            int port;
            if(!int.TryParse(data, out port)) {
                throw new InvalidOperationException("invalid port format");
            }
            if (port < minPort || port > maxPort) {
                throw new InvalidOperationException("port out of range");
            }
            return port;
        }

        /// <summary>
        /// Case and surrounding whitespace are ignored, so " TRUE " reads as true and the
        /// "True"/"False" that ToData writes round-trip. An empty field means false.
        /// </summary>
        protected bool ParseExtSensor(string data)
        {
            data = data.ToLower();
            data = data.Trim();
            if(data == "true"){
                return true;
            }else 
            if(data == "false"){
                return false;
            }else
            if(data == string.Empty){
                return false;
            }else{
                throw new InvalidOperationException("ExtSensor invalid format");
            }
        }

        #endregion Import

        #region Export
        protected string ToData(ExtEthInverter extInv)
        {
            StringBuilder data = new StringBuilder();
            string[] ipBytes;
            IPAddress adr;
            if ( !IPAddress.TryParse(extInv.IpAdr, out adr) ) {
                ipBytes = new string[IP_BYTE_COUNT];
                ipBytes[0] = extInv.IpAdr;
                for(int i = 1; i < ipBytes.Length; i++) {
                    ipBytes[i] = "";
                }
            }else{
                ipBytes = extInv.IpAdr.Split(new char[] { IP_DELIMITER }, StringSplitOptions.RemoveEmptyEntries);
            }

            for (int i = 0; i < ipBytes.Length; i++) {
                data.Append(ipBytes[i]);
                data.Append(DELIMITER);
            }
            data.Append(extInv.Port);
            data.Append(DELIMITER);
            data.Append(extInv.ExtSensor);
            return data.ToString();
        }
        #endregion Export

        #endregion Methods
    }
}
