namespace SolarDisplayConfigurator
{
  internal class UserSettings : global::System.Configuration.ApplicationSettingsBase
  {
    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("COM1")]
    public string StartComPort
    {
      get { return ((string)(this["StartComPort"])); }
      set { this["StartComPort"] = value; }
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("true")]
    public bool AbortComPortSearch
    {
      get { return ((bool)(this["AbortComPortSearch"])); }
      set { this["AbortComPortSearch"] = value; }
    }
  }
}
