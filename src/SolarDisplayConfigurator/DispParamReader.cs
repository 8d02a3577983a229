using System;
using System.Collections.Generic;
using DALNOVAN.CmdInterface;
using DALNOVAN.IO;
using DALNOVAN.IO.Evaluation;
using DALNOVAN.Settings.Builder;

namespace SolarDisplayConfigurator
{
	/// <summary>
	/// Read configuration of connected display controller.
	/// </summary>
	class DispParamReader
	{
		#region members

		/// <summary>
		/// Replaced on every Read(); holds the controller's error list only after a failed
		/// configuration.
		/// </summary>
		List<XC4ConfigError> _configError;
		XC4ConfigResult _result;
		/// <summary>
		/// Collects the log lines returned by the show commands; a new list is created on each
		/// Read(), so earlier references keep old results.
		/// </summary>
		List<XC4Parameter> _showParamList = new List<XC4Parameter>();

		#endregion

		#region properties AND ENCAPSULATED FIELDS

		public XC4ParamHandler UserParams { get; set; }
		public XC4ParamHandler AdminParams { get; set; }
		public IComChannel ComChannel { get; set; }
		/// <summary>
		/// Number of log buffer lines to request; zero sends no show command, a negative value
		/// makes Read() throw.
		/// </summary>
		public int ShowLines { get; set; }

		public List<XC4ConfigError> ConfigError
		{
			get { return _configError; }
		}

		public XC4ConfigResult Result
		{
			get { return _result; }
		}

		public List<XC4Parameter> ShowParamList
		{
			get { return _showParamList; }
		}

		#endregion


		#region contructor / destructor
		#endregion

		#region public methods

		/// <summary>
		/// Init reader for later read.
		/// </summary>
		public DispParamReader()
		{
			ShowLines = 0;
			InitErrors();
		}

		/// <summary>
		/// Read configuration of the display controller, identified by its properties.
		/// </summary>
		/// <returns></returns>
		public bool Read()
		{
			if (ComChannel == null)
			{
				throw new ArgumentNullException("ComChannel");
			}
			if (UserParams == null)
			{
				throw new ArgumentNullException("UserParams");
			}
			if (AdminParams == null)
			{
				throw new ArgumentNullException("AdminParams");
			}

			// Reset before each run so a previous failure does not leak into this result.
			InitErrors();

			_showParamList = new List<XC4Parameter>();
			XC4ParamReader paramReader = new XC4ParamReader(new string[] { XC4CpuCmdList.cmdGet.Name, XC4CpuCmdList.cmdSys.Name, XC4CpuCmdList.cmdShow.Name });
			XC4Configurator conf = new XC4Configurator(ComChannel, null);

			// Volatile mode for this read-only session, with a 10 s receive timeout per answer.
			conf.ConfigMode = XC4ConfigMode.Volatile;
			conf.CpuParamReader = paramReader;
			conf.RxTimeout = 10000;

			conf.CpuCmdList = GetCmdList();

			// show progress window and start device configuration
			TransmitDialog txDialog = new TransmitDialog();

			// define and start config process
			txDialog.Configurator = conf;
			// Blocks until the dialog ends; the configurator runs while it is shown.
			txDialog.ShowDialog();

			// access result
			_result = conf.ConfigResult;

			if (XC4ConfigResult.Success != _result)
			{
				_configError = conf.ErrList;

				// Nothing was read when service mode could not be entered, so the parameter
				// containers are left untouched.
				if (XC4ConfigResult.StartFailed == _result)	// entering service mode failed
				{
					return false;
				}

				// Failed show commands alone are tolerated: the parameters read so far are still
				// applied and true is returned.
				if ((XC4ConfigResult.ConfigFailed == _result) && IsRealError(_configError))	// in case of no shw-command error this is ok!
				{
					return false;
				}
			}

			// set initial read params
			SetReadParam(conf.CpuParamList);

			// close window
			txDialog.Close();
			conf.Dispose();

			return true;
		}

		#endregion

		#region privates / internals

		/// <summary>
		/// Delegate to access conversion function of config parameter list into config command list.
		/// </summary>
		/// <param name="paramList"></param>
		/// <param name="cmdList"></param>
		/// <param name="cmdSys"></param>
		delegate void XC4ParamListToCmdList(List<XC4Parameter> paramList, List<string> cmdList, XC4Command cmdSys);

		/// <summary>
		/// Get command list ready for sending over serial line.
		/// </summary>
		/// <returns></returns>
		List<string> GetCmdList()
		{
			List<string> cmdList = new List<string>();

			// Order matters only for transmission: user parameters, then admin parameters, then
			// log lines.
			cmdList.AddRange(GetParamCmdList(UserParams, XC4ParamConverter.XC4ParamListToGetCmdList, XC4CpuCmdList.cmdGet));	// read user params
			cmdList.AddRange(GetParamCmdList(AdminParams, XC4ParamConverter.XC4ParamListToSysCmdList, XC4CpuCmdList.cmdSys));	// read admin params
			cmdList.AddRange(GetShowCmdList(ShowLines));	// read out log buffer

			return cmdList;
		}

		/// <summary>
		/// Create list of CPU parameter.
		/// </summary>
		/// <param name="paramHandler"></param>
		/// <param name="cmdListConverter"></param>
		/// <param name="readCmd"></param>
		/// <returns></returns>
		List<string> GetParamCmdList(XC4ParamHandler paramHandler, XC4ParamListToCmdList cmdListConverter, XC4Command readCmd)
		{
			if (paramHandler == null)
			{
				throw new ArgumentNullException("userParams");
			}
			if (cmdListConverter == null)
			{
				throw new ArgumentNullException("cmdListConverter");
			}
			if (readCmd == null)
			{
				throw new ArgumentNullException("readCmd");
			}

			XC4Parameter[] allParameter = paramHandler.GetAllParameter();
			List<XC4Parameter> userParamList = new List<XC4Parameter>();
			userParamList.AddRange(allParameter);

			List<String> cmdList = new List<string>();
			cmdListConverter(userParamList, cmdList, readCmd);

			return cmdList;
		}

		/// <summary>
		/// Create list of build-in Cpu commands.
		/// </summary>
		/// <param name="lines"></param>
		/// <returns></returns>
		List<string> GetShowCmdList(int lines)
		{
			if (0 > lines)
			{
				throw new ArgumentOutOfRangeException("lines");
			}

			List<string> showCmdList = new List<string>();

			for (int i = 0; i < lines; i++)
			{
				// The shared show command object is modified in place; each argument set is
				// formatted right away, before the next iteration overwrites it.
				XC4CpuCmdList.cmdShow.Args = new string[] { "Out", i.ToString() };
				showCmdList.Add(XC4CpuCmdList.cmdShow.Format());
			}

			return showCmdList;
		}

		/// <summary>
		/// Init variables at strart of each configuration.
		/// </summary>
		void InitErrors()
		{
			_configError = new List<XC4ConfigError>();
			_result = XC4ConfigResult.Success;
		}

		/// <summary>
		/// Check for error other than shw-command error, the only accepted error type.
		/// </summary>
		/// <param name="errList"></param>
		/// <returns></returns>
		bool IsRealError(List<XC4ConfigError> errList)
		{
			if (null == errList)
			{
				return false;
			}

			foreach (XC4ConfigError errItem in errList)
			{
				if (XC4ConfigErrCode.CmdListErr != errItem.ErrCode)	// not error on cmd -> real error
				{
					return true;
				}
				else	// test cmd to identify shw cmd error -> allowed errtype
				{
					// A show command error is recognised only when the failed command starts with
					// the show command name; the name found anywhere else counts as a real error.
					int pos = errItem.Cmd.IndexOf(XC4CpuCmdList.cmdShow.Name, 0);

					if (0 != pos)	// no shw cmd error -> real error
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Set read parameters into corresponding parameter container.
		/// </summary>
		/// <param name="readParamList"></param>
		void SetReadParam(List<XC4ReadParam> readParamList)
		{
			if (readParamList == null)
			{
				throw new ArgumentNullException("readParamList");
			}

			foreach (XC4ReadParam readParam in readParamList)
			{
				if (readParam.ReadCmd == XC4CpuCmdList.cmdGet.Name)
				{
					XC4Parameter param = UserParams.GetParamByName(readParam.Name);
					// Values for parameters not known to the handler are dropped silently.
					if (param != null)
					{
						param.Value = readParam.Value;
					}
				}
				else if (readParam.ReadCmd == XC4CpuCmdList.cmdSys.Name)
				{
					// Admin parameters are stored with the sys command name as prefix, so the read
					// name needs the same prefix to be found.
					string name = XC4CpuCmdList.cmdSys.Name + "." + readParam.Name;
					XC4Parameter param = AdminParams.GetParamByName(name);
					if (param != null)
					{
						param.Value = readParam.Value;
					}
				}
				else if (readParam.ReadCmd == XC4CpuCmdList.cmdShow.Name)
				{
					// Show results are kept as read, without any container lookup.
					_showParamList.Add((XC4Parameter)readParam);
				}
			}
		}
		#endregion
	}
}
