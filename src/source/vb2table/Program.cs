using System;
using System.Windows.Forms;
using プレコピPSP.My;

namespace プレコピPSP
{
	internal static class Program
	{
		// Opens the main window; the settings are saved at exit, as VB's My.Settings does.
		[STAThread]
		internal static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new Form1());
			MySettingsProperty.Settings.Save();
		}
	}
}
