/*
 * Static access point for the application's settings: fixed list-item colours, typed lookups into
 * the default settings object, named XML elements inside its XmlData document, and wrappers for
 * Save, Reload and Upgrade. On first run, LoadPreviousSettingsIfFirstRunning copies the previous
 * user config file over the current one, then reloads, clears FirstRunning and saves.
 * UpgradeIfFirstRunning does the same flag handling around the settings Upgrade call. The previous
 * config path is found by reflection, and any failure there yields null.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Xml;
using BELNEZO.Configaration;
using System.Reflection;
using System.IO;

namespace BELNEZO.DeviceManager
{	
    internal sealed class SS
    {
		internal static readonly Color DefaultItemBackColor = Color.Empty;
		internal static readonly Color DefaultItemForeColor = Color.Empty;
		internal static readonly Color ChangedItemBackColor = Color.Empty;
		internal static readonly Color ChangedItemForeColor = Color.Red;

		internal static readonly Color SelectedItemBackColor = Color.Empty;
		internal static readonly Color SelectedItemForeColor = Color.Empty;

		internal static Properties.Settings AppSettings
		{
			get { return Properties.Settings.Default; }
		}
		/// <summary>
		/// Reads a setting by name and casts it to T; a value that is not a T throws on the cast.
		/// </summary>
		internal static T GetAppSetting<T>(string settingName)
		{
			return (T)Properties.Settings.Default[settingName];
		}

		/// <summary>
		/// Returns null when XmlData or its root is missing; otherwise wraps an element with this
		/// name, creating one if none is found.
		/// </summary>
		internal static XmlSetting GetUserSetting(string settingName)
		{
			XmlSetting setting = null;
			if (Properties.Settings.Default.XmlData != null &&
				Properties.Settings.Default.XmlData.DocumentElement != null)
			{
				XmlNodeList nodes =
								Properties.Settings.Default.XmlData.DocumentElement.GetElementsByTagName(settingName);
				if (nodes != null && nodes.Count > 0)
				{
					// The first match is the one wrapped; the loop removes later matches from the
					// root element.
					if (nodes.Count > 1) // Error
					{
						// remain the first node and remove others
						for (int i = 1; i < nodes.Count; i++)
						{
							Properties.Settings.Default.XmlData.DocumentElement.RemoveChild(nodes[i]);
						}
					}
					setting = new XmlSetting(nodes[0] as XmlElement);
				}
				else
				{
					// The new empty element is appended to the root, so later calls find it
					// instead of creating another.
					setting = new XmlSetting(BELNEZO.DeviceManager.Properties.Settings.Default.XmlData.DocumentElement.
							AppendChild(BELNEZO.DeviceManager.Properties.Settings.Default.XmlData.CreateElement(settingName))
									    as XmlElement);
				}
			}
			return setting;
		}

		public static void Save()
		{
			BELNEZO.DeviceManager.Properties.Settings.Default.Save();
		}

		public static void Reload()
		{
			BELNEZO.DeviceManager.Properties.Settings.Default.Reload();
		}

		public static void Upgrade()
		{
			BELNEZO.DeviceManager.Properties.Settings.Default.Upgrade();
		}

		public static void UpgradeIfFirstRunning()
		{
			if (BELNEZO.DeviceManager.Properties.Settings.Default.FirstRunning)
			{
				BELNEZO.DeviceManager.Properties.Settings.Default.Upgrade();
				BELNEZO.DeviceManager.Properties.Settings.Default.FirstRunning = false;
				BELNEZO.DeviceManager.Properties.Settings.Default.Save();
			}
		}

		#region Important for User Settings

		// These methods return a local config path of user scope setting
		public static string GetPreviousConfigFileName()
		{
			return GetPreviousConfigFileName(false);
		}

		/// <summary>
		/// Reads the non-public Initializer property of the settings base class to reach its
		/// LocalFileSettingsProvider, then invokes that provider's non-public
		/// GetPreviousConfigFileName(bool). A missing member or a provider of another type leaves
		/// null, and every exception is swallowed, so callers must handle null.
		/// </summary>
		public static string GetPreviousConfigFileName(bool isRoaming)
		{
			string previousConfigFileName = null;
			try
			{
				// "GetPreviousConfigFileName" is the private instance method,
				// so we should get this method by reflection
				Type baseType = BELNEZO.DeviceManager.Properties.Settings.Default.GetType().BaseType;
				PropertyInfo propInitializer = baseType.GetProperty("Initializer",
																 BindingFlags.Instance |
																 BindingFlags.NonPublic);
				if (propInitializer != null)
				{
					SettingsProperty initializer =
									propInitializer.GetValue(Properties.Settings.Default, null) as SettingsProperty;
					if (initializer != null)
					{
						LocalFileSettingsProvider provider = initializer.Provider as LocalFileSettingsProvider;
						if (provider != null)
						{
							MethodInfo methodInfo = provider.GetType(). GetMethod("GetPreviousConfigFileName",
																		     BindingFlags.Instance |
																		     BindingFlags.NonPublic, null,
																		     new Type[] { Type.GetType("System.Boolean") },
																		     null);
							if (methodInfo != null)
							{
								previousConfigFileName = methodInfo.Invoke(provider, new object[] {isRoaming}) as string;
							}
						}
					}
				}
			}
			catch
			{
			}
			return previousConfigFileName;
		}


		public static string GetCurrentConfigFileName()
		{
			return GetCurrentConfigFileName(false);
		}

		/// <summary>
		/// false selects PerUserRoamingAndLocal, the local user config path; true selects
		/// PerUserRoaming.
		/// </summary>
		public static string GetCurrentConfigFileName(bool isRoaming)
		{
			string currentConfigFileName = null;
			Configuration conf = ConfigurationManager.OpenExeConfiguration(
															isRoaming ?
																  ConfigurationUserLevel.PerUserRoaming :
																  ConfigurationUserLevel.PerUserRoamingAndLocal);
			if (conf != null)
			{
				currentConfigFileName = conf.FilePath;
			}
			return currentConfigFileName;
		}

		/// <summary>
		/// Checks if the application is first running, 
		/// if yes loads previous settings
		/// </summary>
		public static void LoadPreviousSettingsIfFirstRunning()
		{
			// Copies only when the previous file exists and the current path is known. An existing
			// current file first has its read-only flag cleared and is deleted, because File.Copy
			// without overwrite fails on an existing target.
			if (BELNEZO.DeviceManager.Properties.Settings.Default.FirstRunning)
			{
				string previousSetting = GetPreviousConfigFileName();
				if (!string.IsNullOrEmpty(previousSetting) && File.Exists(previousSetting))
				{
					string currentSetting = GetCurrentConfigFileName();
					if (!string.IsNullOrEmpty(currentSetting))
					{
						if (File.Exists(currentSetting))
						{
							// clear attributes
							FileAttributes attrs = File.GetAttributes(currentSetting);
							if ((attrs & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) // Is read only?
							{
								// remove readonly flag
								File.SetAttributes(currentSetting, (attrs & ~(FileAttributes.ReadOnly)));
							}
							// remove config
							File.Delete(currentSetting);
						}

						// create dir if it is not exist
						if (!Directory.Exists(Path.GetDirectoryName(currentSetting)))
							Directory.CreateDirectory(Path.GetDirectoryName(currentSetting));

						// copy settings
						File.Copy(previousSetting, currentSetting);
					}
				}
				// Reload picks up the copied file, if any; clearing FirstRunning and saving stops
				// the copy from repeating on the next start.
				BELNEZO.DeviceManager.Properties.Settings.Default.Reload();
				BELNEZO.DeviceManager.Properties.Settings.Default.FirstRunning = false;
				BELNEZO.DeviceManager.Properties.Settings.Default.Save();
			}
		}
		#endregion
	}
}
