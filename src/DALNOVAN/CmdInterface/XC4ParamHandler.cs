using System;
using System.Collections.Generic;

namespace DALNOVAN.CmdInterface
{
    /// <summary>
    /// The parameter set of one parameter store of the board. Each member of a handler's nested
    /// parameter enums names a parameter: "&lt;Group&gt;&lt;index&gt;.&lt;Member&gt;", where the
    /// group is the enum's name without "Params" (e.g. DFieldParams.InputChannel of field 3 is
    /// "DField3.InputChannel"); a group without index leaves the index out ("Brightness.AutoMode"),
    /// the enum "Params" gives the member alone. Admin parameters carry the prefix "sys."
    /// ("sys.IdNumber"). The getters hand out the stored parameter, so a value read or set through
    /// one of them stays in the handler.
    /// </summary>
    public class XC4ParamHandler
    {
        private readonly List<XC4Parameter> _params = new List<XC4Parameter>();
        private readonly Dictionary<string, XC4Parameter> _paramsByName = new Dictionary<string, XC4Parameter>();
        private readonly string _prefix;

        protected XC4ParamHandler(string prefix)
        {
            _prefix = prefix;
        }

        public static string ParamName(Enum param, int index)
        {
            string group = param.GetType().Name;
            if (group.EndsWith("Params"))
            {
                group = group.Substring(0, group.Length - "Params".Length);
            }
            if (index >= 0)
            {
                group += index;
            }
            return group.Length == 0 ? param.ToString() : group + "." + param;
        }

        /// <summary>
        /// "1" for true, "0" for false.
        /// </summary>
        public static string EncodeBool(bool value)
        {
            return value ? "1" : "0";
        }

        /// <summary>
        /// Takes "1"/"0" and "true"/"false" in any case; false for any other text.
        /// </summary>
        public static bool DecodeBool(string value, out bool result)
        {
            string text = (value ?? "").Trim().ToLowerInvariant();
            result = text == "1" || text == "true";
            return result || text == "0" || text == "false";
        }

        /// <summary>
        /// New parameters (not the stored ones) for consecutive members of an enum, starting at
        /// first, with the given values in that order. A null value leaves its member out; bools
        /// are encoded with EncodeBool, enums as their number.
        /// </summary>
        public static List<XC4Parameter> CreateParams(Enum first, int index, params object[] values)
        {
            List<XC4Parameter> paramList = new List<XC4Parameter>();
            Array members = Enum.GetValues(first.GetType());
            int start = Array.IndexOf(members, first);
            for (int i = 0; i < values.Length; i++)
            {
                object value = values[i];
                if (value == null)
                {
                    continue;
                }
                string text = (value is bool) ? EncodeBool((bool)value)
                    : (value is Enum) ? Convert.ToInt32(value).ToString()
                    : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
                paramList.Add(new XC4Parameter(ParamName((Enum)members.GetValue(start + i), index), text));
            }
            return paramList;
        }

        public XC4Parameter[] GetAllParameter()
        {
            return _params.ToArray();
        }

        /// <summary>
        /// The stored parameter of that name, or null.
        /// </summary>
        public XC4Parameter GetParamByName(string name)
        {
            XC4Parameter param;
            _paramsByName.TryGetValue(name, out param);
            return param;
        }

        /// <summary>
        /// Writes every parameter as NAME=VALUE to the trace output.
        /// </summary>
        public void Trace()
        {
            foreach (XC4Parameter param in _params)
            {
                System.Diagnostics.Trace.WriteLine(param.Name + "=" + param.Value);
            }
        }

        /// <summary>
        /// Adds the parameters of every member of paramEnum, count times indexed 0..count-1, or
        /// once without index when count is negative.
        /// </summary>
        protected void AddParams(Type paramEnum, int count)
        {
            int end = Math.Max(count, 0);
            for (int i = (count < 0) ? -1 : 0; i < end; i++)
            {
                foreach (Enum param in Enum.GetValues(paramEnum))
                {
                    AddParam(ParamName(param, i));
                }
            }
        }

        protected void AddParam(string name)
        {
            XC4Parameter param = new XC4Parameter(_prefix + name, "");
            _params.Add(param);
            _paramsByName.Add(param.Name, param);
        }

        protected XC4Parameter GetParam(Enum param, int index)
        {
            return GetExistingParam(ParamName(param, index));
        }

        protected XC4Parameter GetExistingParam(string name)
        {
            XC4Parameter param = GetParamByName(_prefix + name);
            if (param == null)
            {
                throw new ArgumentOutOfRangeException("name", _prefix + name);
            }
            return param;
        }
    }
}
