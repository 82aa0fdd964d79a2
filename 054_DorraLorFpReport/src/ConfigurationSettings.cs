/*
 * Opens the executable's configuration once, in the static constructor, and makes sure it has a
 * MainMenu group holding an ArcsListSettings section, adding empty ones when they are absent.
 * Changes made through ArcsListSettings reach the file only when Save runs.
 */
using System;
using System.Configuration;
using DorraLor.FpReport.Config;

namespace DorraLor.FpReport
{
	public static class ConfigurationSettings
	{
		private static ArcsListSettings _arcsListSettings = null;

		private const string ARCSLISTSETTINGS = "ArcsListSettings";

		private static Configuration _config;

		static ConfigurationSettings()
		{
			_config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

			ConfigurationSectionGroup group;
			if (_config.SectionGroups["MainMenu"] == null)
			{
				group = new ConfigurationSectionGroup();
				_config.SectionGroups.Add("MainMenu", group);
			}
			else
			{
				group = _config.GetSectionGroup("MainMenu");
			}

			if (group.Sections[ARCSLISTSETTINGS] == null)
			{
				_arcsListSettings = new ArcsListSettings();
				group.Sections.Add(ARCSLISTSETTINGS, _arcsListSettings);
			}
			else
			{
				// If a section of another type sits under that name, as yields null, and so does
				// the property.
				_arcsListSettings = group.Sections[ARCSLISTSETTINGS] as ArcsListSettings;
			}
		}

		/// <summary>
		/// Gets the arcs' list settings
		/// </summary>
		public static ArcsListSettings ArcsListSettings
		{
			get
			{
				return _arcsListSettings;
			}
		}

		// Methods
		public static void Save()
		{
			try
			{
				// Writes even when nothing is marked modified; any exception is swallowed, so the
				// caller gets no signal.
				_config.Save(ConfigurationSaveMode.Minimal, true);
			}
			catch (Exception)
			{
			}
		}
	}
}
