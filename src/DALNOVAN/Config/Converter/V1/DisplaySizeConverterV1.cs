/*
 * Derives the line layout of a V1 display from the admin numeric-cell parameters. The lines are
 * the leading numeric cells up to the first cell with no size or with a text item that marks a
 * special field. Each line gets its cell's digit count.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.CPU;

namespace DALNOVAN.Config.Converter.V1
{
    class DisplaySizeConverterV1
    {
        public XC4AdminParamHandlerV1 AdminParams { get; private set; }

        public DisplaySizeConverterV1(XC4AdminParamHandlerV1 adminParams)
        {
            if (adminParams == null)
                throw new ArgumentNullException("adminParams");
            this.AdminParams = adminParams;
        }

        public bool ToDisplaySize(out SolarDisplayConfigurator.DispSizeParam dispSize)
        {
            dispSize = new SolarDisplayConfigurator.DispSizeParam();

            int lines;
            lines = GetDisplayLines();
            // For example, sizes 6, 6 and 4 with the third cell's text "T.04" give two lines of 6
            // digits; ToDisplaySize always returns true.
            for (int i = 0; i < lines; i++)
                dispSize.AddLine(i, GetLineDigits(i));

            return true;
        }

        int GetDisplayLines()
        {
            // These item prefixes mark a cell as a text, date or time field rather than a plain
            // line; the comparison is case-sensitive, hence both "X" and "x".
            List<string> resNames = new List<string>();
            resNames.Add("X");
            resNames.Add("X".ToLower());
            resNames.Add("D");
            resNames.Add("T");

            for (int i = 0; i < AdminParams.NumOfCellsDigits; i++)
            {
                // Sizes are stored as hexadecimal text, so "0A" means 10 digits.
                int numCellSize = Convert.ToInt32(AdminParams.GetNumCellParam(XC4AdminParamHandlerV1.NumCellParams.NumCellSize, i).Value, 16);
                if (numCellSize <= 0)
                    return i;
                string strRes = XC4UserParamValues.DecodeStringEx(AdminParams.GetGenericNumCellParam(XC4AdminParamHandlerV1.GenericNumCellParams.TextNumCell, i).Value);
                string[] items = strRes.Split(';');

                for (int l = 0; l < items.Length; l++)
                {
                    items[l] = items[l].Trim();

                    for (int n = 0; n < resNames.Count; n++)
                    {
                        if (items[l].Length < resNames[n].Length)
                            continue;
                        if (items[l].Substring(0, resNames[n].Length) == resNames[n])
                            return i;
                    }
                }
            }

            // If no cell stops the count, every cell is a line.
            return AdminParams.NumOfCellsDigits;
        }

        int GetLineDigits(int line)
        {
            if (line < 0 || line >= AdminParams.NumOfCellsDigits)
                throw new ArgumentOutOfRangeException("lines");

            int numCellSize;
            numCellSize = Convert.ToInt32(AdminParams.GetNumCellParam(XC4AdminParamHandlerV1.NumCellParams.NumCellSize, line).Value, 16);

            return numCellSize;
        }
    }
}
