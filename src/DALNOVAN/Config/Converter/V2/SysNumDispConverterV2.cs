namespace DALNOVAN.Config.Converter.V2
{
    using System;
    using System.Collections.Generic;
    using DALNOVAN.CmdInterface;
    using DALNOVAN.CmdInterface.CPU;

    /// <summary>
    /// Base of the V2 converters of the system number displays; as SysNumDispConverterV1 with the
    /// V2 parameter handlers.
    /// </summary>
    internal abstract class SysNumDispConverterV2
    {
        protected SolarDisplayConfigurator.WizardData _wizardData;
        protected XC4UserParamHandlerV2 _userParams;
        protected XC4AdminParamHandlerV2 _adminParams;

        public SolarDisplayConfigurator.WizardData WizardData
        {
            set { _wizardData = value; }
        }

        public XC4UserParamHandlerV2 UserParams
        {
            set { _userParams = value; }
        }

        public XC4AdminParamHandlerV2 AdminParams
        {
            set { _adminParams = value; }
        }

        public virtual List<string> ToXC4UserParameter()
        {
            if (_userParams == null)
            {
                throw new ArgumentNullException("_userParams");
            }
            if (_wizardData == null)
            {
                throw new ArgumentOutOfRangeException("_wizardData");
            }
            return new List<string>();
        }

        /// <summary>
        /// Index of every cell with a text entry starting with valueToken.
        /// </summary>
        protected int[] GetNumCell(string valueToken)
        {
            List<int> numCellIndex = new List<int>();
            for (int i = 0; i < _adminParams.NumOfCellsDigits; i++)
            {
                string[] items = GetNumCellText(i);
                for (int j = 0; j < items.Length; j++)
                {
                    string item = items[j].Trim();
                    if ((item.Length >= valueToken.Length) && (item.Substring(0, valueToken.Length) == valueToken))
                    {
                        numCellIndex.Add(i);
                        break;
                    }
                }
            }
            return numCellIndex.ToArray();
        }

        protected void InitSysNumDispConfig(SolarDisplayConfigurator.SysNumDispConfig numDispConfig, int numCellIndex, string valueToken)
        {
            if (numDispConfig == null)
            {
                throw new ArgumentNullException("numDispConfig");
            }
            if (valueToken == null)
            {
                throw new ArgumentNullException("valueToken");
            }
            if ((numCellIndex < 0) || (numCellIndex >= _adminParams.NumOfCellsDigits))
            {
                throw new ArgumentOutOfRangeException("numCellIndex");
            }

            numDispConfig.NumCellIndex = numCellIndex;
            numDispConfig.Digits = Convert.ToInt32(_adminParams.GetNumCellParam(XC4AdminParamHandlerV2.NumCellParams.NumCellSize, numCellIndex).Value, 16);
            numDispConfig.Config = "";
            foreach (string text in GetNumCellText(numCellIndex))
            {
                string item = text.Trim();
                if ((item.Length > valueToken.Length) && (item.Substring(0, valueToken.Length) == valueToken))
                {
                    numDispConfig.Config = item.Substring(valueToken.Length);
                    break;
                }
            }
            numDispConfig.Valid = false;
            numDispConfig.ErrMsg = "";
        }

        /// <summary>
        /// Channel for a new system field: the next free E-field.
        /// </summary>
        protected int NextChannel(string fieldName)
        {
            int channel = _wizardData.XC4GlobalParams.NextEfieldIndex;
            if (channel < 0)
            {
                throw new DALNOVAN.Exceptions.EfieldResourceException("XC4CpuSysFieldSettings cant´t get efield for " + fieldName + "!");
            }
            return channel;
        }

        private string[] GetNumCellText(int index)
        {
            return XC4UserParamValues.DecodeStringEx(_adminParams.GetGenericNumCellParam(XC4AdminParamHandlerV2.GenericNumCellParams.TextNumCell, index).Value).Split(new char[] { ';' });
        }
    }
}
