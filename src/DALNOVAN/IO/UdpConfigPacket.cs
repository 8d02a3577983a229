/*
 * Holds one outgoing command and the last accepted reply, turns the command into text, and checks
 * a reply against what was sent. CommandPacketToString writes Id, Info, MacAddr and Cmd in that
 * order. ResponsePacketFromString splits a reply into a dictionary and accepts it only when Info
 * and MacAddr match and any non-empty Id matches; it then stores the Resp value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DALNOVAN.IO
{
    /// <summary>
    /// Builds and parses the comma-separated key=value text exchanged with a display, for example
    /// "Id=3,Info=PelmetoConfigDALNOVAN,MacAddr=...,Cmd=...".
    /// </summary>
    class UdpConfigPacket
    {
        //-------------------- Constants
        //
        public static readonly string ConfigInfo = "PelmetoConfigDALNOVAN";
        /// <summary>
        /// Replies must carry this Info value, which differs from the ConfigInfo sent in commands.
        /// </summary>
        public static readonly string ConfigResponseInfo = "PelmetoConfigXC4Response";

        //-------------------- Fields
        //
        private static readonly string TokenDelim = ",";
        private static readonly string ValueDelim = "=";

        private static readonly string IdToken      = "Id";
        private static readonly string InfoToken    = "Info";
        private static readonly string MacAddrToken = "MacAddr";
        private static readonly string CmdToken     = "Cmd";
        private static readonly string RespToken    = "Resp";

        //-------------------- Constructors
        //
        public UdpConfigPacket()
        {
            // Fields start as empty strings, so an unset Id is left out of the command, and
            // MacAddr and Command must be set before one is built.
            Id = "";
            MacAddr = "";
            Command = "";
            Response = "";
        }

        //-------------------- Properties
        //
        public string Id { get; set; }
        public string Info
        {
            get
            {
                return ConfigInfo;
            }
        }
        public string MacAddr { get; set; }

        public string Command { get; set; }
        public string Response { get; private set; }

        //-------------------- Methods
        //
        public string CommandPacketToString()
        {
            StringBuilder sb = new StringBuilder();

            // Example: Id "3", MacAddr "M" and Command "C" give
            // Id=3,Info=<ConfigInfo>,MacAddr=M,Cmd=C with no trailing comma. Values are not
            // escaped, so commas in Command go out as they are.
            if (String.IsNullOrEmpty(Id) == false)
            {
                sb.Append(IdToken).Append(ValueDelim).Append(Id);
                sb.Append(TokenDelim);
            }

            sb.Append(InfoToken).Append(ValueDelim).Append(Info);
            sb.Append(TokenDelim);

            if (String.IsNullOrEmpty(MacAddr))
            {
                throw new ArgumentException("Invalid Mac Address");
            }
            sb.Append(MacAddrToken).Append(ValueDelim).Append(MacAddr);
            sb.Append(TokenDelim);

            if (String.IsNullOrEmpty(Command))
            {
                throw new ArgumentException("Invalid Command");
            }
            sb.Append(CmdToken).Append(ValueDelim).Append(Command);

            return sb.ToString();
        }
        public void ResponsePacketFromString(string data)
        {
            Dictionary<string, string> keyValuePairs = GetKeyValuePairs(data);

            if (keyValuePairs.ContainsKey(IdToken))
            {
                // A reply without Id, or whose Id trims to empty such as "Id= ", is accepted
                // whatever the current Id is; otherwise the comparison is ordinal and
                // case-sensitive.
                if (String.IsNullOrEmpty(keyValuePairs[IdToken]) == false)
                {
                    if (keyValuePairs[IdToken] != Id)
                    {
                        throw new InvalidOperationException("Invalid Id");
                    }
                }
            }

            string val;
            if (keyValuePairs.TryGetValue(InfoToken, out val) == false)
            {
                throw new InvalidOperationException("missing " + InfoToken);
            }            
            if (val != ConfigResponseInfo)
            {
                throw new InvalidOperationException("invalid Info: " + val);
            }
            if (keyValuePairs.TryGetValue(MacAddrToken, out val) == false)
            {
                throw new InvalidOperationException("missing " + MacAddrToken);
            }
            if (val != MacAddr)
            {
                throw new InvalidOperationException("invalid MacAddr: " + val);
            }
            if (keyValuePairs.TryGetValue(RespToken, out val) == false)
            {
                throw new InvalidOperationException("missing " + RespToken);
            }
            // Response changes only after every check has passed, so a rejected reply leaves the
            // previous value in place.
            Response = val;
        }
        /// <summary>
        /// Each token is split at its first "=" only, so a value may hold "="; throws if a token
        /// lacks a key or a value, or a key is repeated.
        /// </summary>
        private Dictionary<string, string> GetKeyValuePairs(string data)
        {
            // Empty tokens from doubled or trailing commas are dropped. A value cannot hold a
            // comma: "Resp=a,b" yields the token "b" without "=", which throws.
            string[] tokens = data.Split(new string[] { TokenDelim }, StringSplitOptions.RemoveEmptyEntries);
            Dictionary<string, string> keyValuePairs = new Dictionary<string, string>();

            foreach (string token in tokens)
            {
                string[] valPair = token.Split(new string[] { ValueDelim }, 2, StringSplitOptions.RemoveEmptyEntries);
                if (valPair.Length != 2)
                {
                    throw new InvalidOperationException("keyVal.Length != 2");
                }

                // Keys and values are trimmed and keys are compared case-sensitively, so "id=3" is
                // not found as Id; a repeated key makes Add throw ArgumentException rather than
                // InvalidOperationException.
                keyValuePairs.Add(valPair[0].Trim(), valPair[1].Trim());
            }

            return keyValuePairs;
        }
    }
}
