/*
 * Splits the lines of a settings file into CPU, ETH and META lists and then validates them. Parse
 * runs three steps in fixed order: ParseSections fills the lists, ParseMetaCmd has the CPU and ETH
 * meta command parsers check their lists, and ParseMetaVersion checks the version line of the META
 * list against DisplayVersion. Each step reports failure by throwing SettingsFileParserException
 * with an Err code, so a later step runs only when the earlier ones passed.
 */
using System;
using System.Collections.Generic;

namespace DALNOVAN.Config.ExtConfig
{
	internal class SettingsFileParserException : Exception
	{
		public SettingsFileParserErr Err { get; private set; }
		public string ErrMessage { get; private set; }

		/// <summary>
		/// The text is kept only in ErrMessage, because the base Exception is built without a
		/// message. A null text is refused.
		/// </summary>
		public SettingsFileParserException(SettingsFileParserErr err, string errMessage)
		{
			if (errMessage == null)
			{
				throw new ArgumentNullException("errMessage");
			}

			this.Err = err;
			this.ErrMessage = errMessage;
		}
	}

	internal class SettingsFileParser
	{
		private const char SECTION_BEGIN = '[';
		private const char SECTION_END = ']';
		public const string CPU_SECTION = "[CPU]";
		public const string ETH_SECTION = "[ETH]";
		public const string META_SECTION = "[META]";

		private enum Section
		{
			Cpu,
			Eth,
			MetaData,
			None
		};

		/// <summary>
		/// Lines before the first header, and lines under an unknown header, fall into None and are
		/// dropped.
		/// </summary>
		private Section _section = Section.None;

		public SettingsFileParser()
		{
			DisplayVersion = "";
			CpuCmdList = new List<string>();
			EthCmdList = new List<string>();
			MetaDataList = new List<string>();
		}

		public string DisplayVersion { get; set; }

		public List<string> CpuCmdList { get; private set; }
		public List<string> EthCmdList { get; private set; }
		public List<string> MetaDataList { get; private set; }

		public void Parse(string[] settings)
		{
			ParseSections(settings);
			ParseMetaCmd();
			ParseMetaVersion();
		}

		private void ParseSections(string[] settings)
		{
			if (settings == null)
			{
				throw new ArgumentNullException("settings");
			}

			CpuCmdList.Clear();
			EthCmdList.Clear();
			MetaDataList.Clear();

			foreach (string setting in settings)
			{
				string newSetting = setting.Trim();
				if (newSetting == "")
				{
					continue;
				}

				// Headers must match exactly after trimming. "[cpu]" or "[CPU] x" switch to None,
				// so the lines under them are lost.
				if (newSetting[0] == SECTION_BEGIN)
				{
					if (newSetting == CPU_SECTION)
					{
						_section = Section.Cpu;
					}
					else if (newSetting == ETH_SECTION)
					{
						_section = Section.Eth;
					}
					else if (newSetting == META_SECTION)
					{
						_section = Section.MetaData;
					}
					else
					{
						_section = Section.None;
					}

					continue;
				}

				AddItemToList(newSetting);
			}

			// A file with only a META section, or with no content lines at all, counts as having
			// no section.
			if (CpuCmdList.Count == 0 && EthCmdList.Count == 0)
			{
				throw new SettingsFileParserException(SettingsFileParserErr.NoSection, "");
			}
		}

		private CpuMetaCmdParser _cpuMetaCmdParser = new CpuMetaCmdParser();
		private EthMetaCmdParser _ethMetaCmdParser = new EthMetaCmdParser();

		private void ParseMetaCmd()
		{
			bool anyError = false;
			string metaCmdError = "";

			if (CpuCmdList.Count > 0)
			{
				// The parser gets the list itself, not a copy.
				_cpuMetaCmdParser.CmdList = CpuCmdList;
				if (!_cpuMetaCmdParser.Parse())
				{
					anyError = true;
					metaCmdError += "CPU-Section\r\n" + _cpuMetaCmdParser.Error + "\r\n";
				}
			}

			if (EthCmdList.Count > 0)
			{
				_ethMetaCmdParser.CmdList = EthCmdList;
				if (!_ethMetaCmdParser.Parse())
				{
					anyError = true;
					metaCmdError += "ETH-Section\r\n" + _ethMetaCmdParser.Error + "\r\n";
				}
			}

			// Both sections are checked before throwing, so one exception carries the errors of
			// both, each block headed by its section name.
			if (anyError)
			{
				throw new SettingsFileParserException(SettingsFileParserErr.MetaCmdErr, metaCmdError);
			}
		}

		private void AddItemToList(string item)
		{
			if (item == null)
			{
				throw new ArgumentNullException("item");
			}

			if (item == "")
			{
				return;
			}

			switch (_section)
			{
				case Section.Cpu:
					CpuCmdList.Add(item);
					break;
				case Section.Eth:
					EthCmdList.Add(item);
					break;
				case Section.MetaData:
					MetaDataList.Add(item);
					break;
				default:
					break;
			}
		}

		private void ParseMetaVersion()
		{
			if (MetaDataList.Count == 0)
			{
				return;
			}

			MetaVersionParser metaVerPrs = new MetaVersionParser("Version", "")
			{
				DisplayVersion = DisplayVersion
			};

			bool anyError = false;
			// Only the first line that IsCmd accepts is checked and later version lines are
			// ignored; a META section without any version line passes.
			for (int metaDataCnt = 0; metaDataCnt < MetaDataList.Count; metaDataCnt++)
			{
				if (metaVerPrs.IsCmd(MetaDataList[metaDataCnt]))
				{
					anyError = !metaVerPrs.Parse(MetaDataList[metaDataCnt]);
					break;
				}
			}

			if (anyError)
			{
				throw new SettingsFileParserException(SettingsFileParserErr.MetaDataVersionErr, metaVerPrs.SyntaxError);
			}
		}
	}
}
