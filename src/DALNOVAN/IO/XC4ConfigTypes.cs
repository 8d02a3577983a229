using System;
using System.Linq;

namespace DALNOVAN.IO
{            
    /// <summary>
    /// Parsers return instances of a subclass through their Response property.
    /// </summary>
    internal abstract class BroadcastDevResponseEventArgs : EventArgs
    {
        // sub classes must use valid (not empty) values for following properties
        public string Info { get; protected set; }
        public string IpAdr { get; protected set; }        

        public BroadcastDevResponseEventArgs()
        {
        }
    }
           
    public class XC4ConfigError
    {
        public XC4ConfigErrCode ErrCode { get; private set; }
        public string Cmd { get; private set; }
        public string ErrMsg { get; private set; }

        /// <summary>
        /// Both strings must be non-null; an empty string is allowed.
        /// </summary>
        public XC4ConfigError(XC4ConfigErrCode errCode, string cmd, string errMsg)
        {
            if (cmd == null)
            {
                throw new ArgumentNullException("cmd");
            }

            if (errMsg == null)
            {
                throw new ArgumentNullException("errMsg");
            }

            ErrCode = errCode;
            Cmd = cmd;
            ErrMsg = errMsg;
        }
    }

    // Communication channel classes

    /// <summary>
    /// Arguments for the 'ReportError' event declared by the 'IComChannel' interface. 
    /// </summary>
    public class ComChannelErrorEventArgs : EventArgs
    {        
        private readonly ComError _error;
        private readonly string _msg;

        public ComError Error
        {
            get { return _error; }
        }

        public string Message
        {
            get { return _msg; }
        }

        public ComChannelErrorEventArgs(ComError error, string msg)
        {            
            _error = error;
            _msg = msg;
        }
    }

    /// <summary>
    /// Arguments for the 'Eot' event declared by the 'IComChannel' interface. 
    /// </summary>
    public class ComChannelEotResultEventArgs : EventArgs
    {
        private readonly ComEotResult _result;
        
        public ComEotResult Result { get { return _result; } }

        public ComChannelEotResultEventArgs(ComEotResult result) 
        { 
            _result = result; 
        }
    }    

    /// <summary>
    /// Communication Source Item for use in a communication source implementing 'IComSource'. 
    /// </summary>
    public class ComSourceItem
    {
        /// <summary>
        /// Gets/Sets the content of the communication item
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// Gets/Sets the number of milliseconds to wait before transmitting the item
        /// </summary>
        public int Delay { get; set; }

        /// <summary>
        /// Default constructor which set 'Delay' to zero
        /// </summary>
        public ComSourceItem()
        {
            Delay = 0;
        }
    }

    public static class ComSourceHelper
    {                
        /// <summary>
        /// Detect the EOT of a response from a comSource
        /// </summary>
        /// <param name="comSource">Specifies the source of the receive telegram</param>
        /// <param name="response">Received telegram</param>
        /// <returns>Returns EOT of telegram or '-1' if no EOT is found</returns>
        public static int DetectEot(IComSource comSource, string response)
        {
            if (comSource == null)
            {
                throw new ArgumentNullException("comSource");
            }

            int eot = -1;
            if (comSource.RxEndOfTelegram() != null)
            {
                foreach (string sFind in comSource.RxEndOfTelegram())
                {
                    // CR
                    if (sFind.Length == 0)
                    {
                        eot = response.Length;
                    }
                    else
                    {
                        int ndx = response.IndexOf(sFind);
                        if (ndx > -1)
                        {
                            eot = ndx;
                            break;
                        }
                    }
                }
            }
            else
            {
                // A source with no receive markers treats the whole response as one telegram.
                eot = response.Length;
            }

            return eot;
        }
    }
}
