/*
 * Gives static access to a shared Computer and to two user-scoped string settings, which Program
 * saves at exit.
 */
using System.Configuration;
using Microsoft.VisualBasic.Devices;

namespace プレコピPSP.My
{
	// VB's My.Computer.
	internal static class MyProject
	{
		internal static Computer Computer { get; } = new Computer();
	}

	// VB's My.Settings: the PC theme folder and the preview folder, kept for the user between runs.
	internal sealed class MySettings : ApplicationSettingsBase
	{
		/// <summary>
		/// Synchronized wraps the one instance for thread-safe access, and
		/// MySettingsProperty.Settings returns this same object.
		/// </summary>
		internal static MySettings Default { get; } = (MySettings)ApplicationSettingsBase.Synchronized(new MySettings());

		/// <summary>
		/// Until a value is saved, this setting and PreviewFolderPath both read as "first".
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("first")]
		public string PcThemeFolder
		{
			get
			{
				return (string)this["PcThemeFolder"];
			}
			set
			{
				this["PcThemeFolder"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("first")]
		public string PreviewFolderPath
		{
			get
			{
				return (string)this["PreviewFolderPath"];
			}
			set
			{
				this["PreviewFolderPath"] = value;
			}
		}
	}

	internal static class MySettingsProperty
	{
		internal static MySettings Settings
		{
			get
			{
				return MySettings.Default;
			}
		}
	}
}
