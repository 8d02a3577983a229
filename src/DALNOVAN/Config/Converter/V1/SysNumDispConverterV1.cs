/*
 * Base for the V1 converters of one display field. Callers set WizardData, UserParams and
 * AdminParams through write-only setters. A subclass that reads from the board calls GetNumCell to
 * find cells whose text carries its token, then InitSysNumDispConfig to fill a config from one of
 * them. A subclass that writes overrides ToXC4UserParameter and appends set commands to the list
 * the base returns. Each numeric cell's text is decoded and split at ';' into trimmed items, and a
 * cell belongs to a field when one item starts with the field token.
 */
namespace DALNOVAN.Config.Converter.V1
{
    using System;
    using System.Collections.Generic;
    using DALNOVAN.CmdInterface;
    using DALNOVAN.CmdInterface.CPU;

    /// <summary>
    /// Represents an abstract class for conversion of DALNOVAN system number display data.
    /// </summary>
    internal abstract class SysNumDispConverterV1
    {
        protected SolarDisplayConfigurator.WizardData _wizardData;
        protected XC4UserParamHandlerV1 _userParams;
        protected XC4AdminParamHandlerV1 _adminParams;
        
        /// <summary>
        ///  Wizard page data.
        /// </summary>
        public SolarDisplayConfigurator.WizardData WizardData
        {
            set
            {
                _wizardData = value;
            }
        }
        
        /// <summary>
        ///  DALNOVAN user parameters.
        /// </summary>
        public XC4UserParamHandlerV1 UserParams
        {
            set
            {
                _userParams = value;
            }
        }
        
        /// <summary>
        ///  DALNOVAN admin parameters.
        /// </summary>
        public XC4AdminParamHandlerV1 AdminParams
        {
            set
            {
                _adminParams = value;
            }
        }

        /// <summary>
        /// Updates the DALNOVAN parameter list avaliable in user tree item related to the system number displays.
        /// </summary>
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
            // A fresh empty list is returned so overrides can append their commands; both null
            // checks run first, so an override calling the base cannot proceed without UserParams
            // and WizardData.
            return new List<string>();
        }

        /// <summary>
        /// Returns the indices of all cells with at least one item starting with the token, in cell
        /// order and each cell once; e.g. the text "X0; T.04" matches token "T". The match is
        /// ordinal and case-sensitive, and an item equal to the token counts. An empty result means
        /// no such field.
        /// </summary>
        protected int[] GetNumCell(string valueToken)
        {
            List<int> numCellIndex = new System.Collections.Generic.List<int>();
            for (int i = 0; i < _adminParams.NumOfCellsDigits; i++)
            {
                string[] currentNumCellText = XC4UserParamValues.DecodeStringEx(_adminParams.GetGenericNumCellParam(XC4AdminParamHandlerV1.GenericNumCellParams.TextNumCell, i).Value).Split(new char[] { ';' });
                for (int j = 0; j < currentNumCellText.Length; j++)
                {
                    currentNumCellText[j] = currentNumCellText[j].Trim();
                    if ((currentNumCellText[j].Length >= valueToken.Length) && (currentNumCellText[j].Substring(0, valueToken.Length) == valueToken))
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

            // Digits and Config are both read for the cell index just stored; Valid is false and
            // ErrMsg empty, so the caller's parser decides validity and adds messages.
            numDispConfig.NumCellIndex = numCellIndex;
            numDispConfig.Digits = GetNumCellDigits(numDispConfig.NumCellIndex);
            numDispConfig.Config = GetConfig(numDispConfig.NumCellIndex, valueToken);
            numDispConfig.Valid = false;
            numDispConfig.ErrMsg = "";
        }

        private int GetNumCellDigits(int index)
        {
            if ((index < 0) || (index >= _adminParams.NumOfCellsDigits))
            {
                throw new ArgumentOutOfRangeException("index");
            }
            // The cell size is hexadecimal text, e.g. "06" gives 6.
            return Convert.ToInt32(_adminParams.GetNumCellParam(XC4AdminParamHandlerV1.NumCellParams.NumCellSize, index).Value, 16);
        }

        private string GetConfig(int index, string valueToken)
        {
            if ((index < 0) || (index >= _adminParams.NumOfCellsDigits))
            {
                throw new ArgumentOutOfRangeException("index");
            }
            string[] currentNumCellText = XC4UserParamValues.DecodeStringEx(_adminParams.GetGenericNumCellParam(XC4AdminParamHandlerV1.GenericNumCellParams.TextNumCell, index).Value).Split(new char[] { ';' });
            for (int j = 0; j < currentNumCellText.Length; j++)
            {
                currentNumCellText[j] = currentNumCellText[j].Trim();
                // Unlike GetNumCell, the item must be longer than the token, so a bare "T" is
                // skipped and yields "" unless a later item matches; "T.04" returns ".04".
                if ((currentNumCellText[j].Length > valueToken.Length) && (currentNumCellText[j].Substring(0, valueToken.Length) == valueToken))
                {
                    return currentNumCellText[j].Substring(valueToken.Length, currentNumCellText[j].Length - valueToken.Length);
                }
            }
            return "";
        }
    }
}
