/*
 * Converts Modbus inverters between ';'-separated text records and ExtModbusInverter objects,
 * extending the Ethernet exchanger. Imported strings are read through ToExtEthInverter for the
 * shared fields, and the unit id is taken from the seventh field. Exported inverters are collected
 * and later written as the base record, followed by ';' and the unit id.
 */
using System;
using System.Collections.Generic;

namespace SolarDisplayConfigurator.AppData
{
    class ExtModbusInverterExchanger : ExtEthInverterExchanger
    {
        //---------------------------------------
        //-------------------- Constants
        //
        protected const int MIN_LENGTH_MODBUS_DATA = 7;      //Min 7 byte

        /// <summary>
        /// Zero-based index, so the unit id is the seventh field.
        /// </summary>
        protected const int UNIT_ID_POS = 6;

        //---------------------------------------
        //-------------------- Fields
        //        
        private List<ExtModbusInverter>         _exportedModbusInverter = new List<ExtModbusInverter>();

        //---------------------------------------
        //-------------------- Properties
        //
        protected override int MinPort
        {
            get
            {
                return 1;
            }
        }

        //---------------------------------------
        //-------------------- Methods
        //
        public override List<ExtEthInverter> ParseImportedInverter()
        {
            List<ExtEthInverter> extInvList = new List<ExtEthInverter>();

            // Every imported record must parse; the first bad one throws and no list is returned.
            foreach (string data in _importedInverter)
            {
                extInvList.Add(ToExtModbusInverter(data));
            }

            return extInvList;
        }
        public override void ExportInverter(ExtEthInverter extInv)
        {
            if (extInv == null)
            {
                throw new ArgumentNullException("extInv");
            }
            // Only ExtModbusInverter instances are accepted; a plain ExtEthInverter or an
            // ExtFtpInverter throws ArgumentException.
            ExtModbusInverter extEthInv = extInv as ExtModbusInverter;
            if (extEthInv == null)
            {
                throw new ArgumentException("extInv not a ExtModbusInverter");
            }

            _exportedModbusInverter.Add(extEthInv);
        }
        public override List<string> GetExportData()
        {
            List<string> exportData = new List<string>();

            foreach (ExtModbusInverter extModInv in _exportedModbusInverter)
            {
                exportData.Add(ToData(extModInv));
            }

            return exportData;
        }

        protected ExtModbusInverter ToExtModbusInverter(string data)
        {
            ExtEthInverter extInv = ToExtEthInverter(data);

            // The split keeps empty fields, so "a;b;c;d;e;f;5" gives seven fields and UnitID 5,
            // while six fields throw.
            string[] words = data.Split(new char[] { ';' }, StringSplitOptions.None);

            if (words.Length < MIN_LENGTH_MODBUS_DATA)
            {
                throw new InvalidOperationException("insufficient data for modbus inverter");
            }

            int unitID = ParseUnitID(words[UNIT_ID_POS]);

            return new ExtModbusInverter(extInv.IpAdr, extInv.Port, extInv.ExtSensor, unitID);
        }
        private int ParseUnitID(string data)
        {
            if (data == "")
            {
                throw new InvalidOperationException("UnitID can not be empty");
            }

            int unitID;
            // int.TryParse accepts a sign and surrounding spaces, so " 7" and "-3" both pass;
            // letters throw InvalidOperationException.
            if (int.TryParse(data, out unitID) == false)
            {
                throw new InvalidOperationException("invalid unitID format");
            }

            return unitID;
        }
        protected string ToData(ExtModbusInverter extModbusInv)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // The upcast matches the base ToData signature, which writes the shared fields.
            ExtEthInverter extEthInv = extModbusInv;
            sb.Append(base.ToData(extEthInv));
            sb.Append(';');
            sb.Append(extModbusInv.UnitID);

            return sb.ToString();
        }
    }
}
