/*
 * The updater's own user settings; the remembered sa password is kept through Crypto.CryptIt, as
 * the older HKCU\Software\Syvetix "UpdaterPassword" value is.
 */
using System.Configuration;

namespace Syvetix.DalvoBex
{
	internal sealed class GSUSettings : ApplicationSettingsBase
	{
		private static readonly GSUSettings settings = new GSUSettings();

		[UserScopedSetting, DefaultSettingValue("")]
		public string SavedPassword
		{
			get { return (string)this["SavedPassword"]; }
			set { this["SavedPassword"] = value; }
		}

		public static string UpdaterPassword
		{
			get { return Syvetix.GSUtils.Crypto.CryptIt(settings.SavedPassword); }
			set
			{
				settings.SavedPassword = Syvetix.GSUtils.Crypto.CryptIt(value);
				settings.Save();
			}
		}
	}
}
