/*
 * Builds Start-menu style .lnk shortcuts for installed packaged Windows apps and prunes stale
 * ones. CreateShortcutsForWindowsApps asks GetWindowsApps for the app list, which enumerates the
 * user's packages through PackageManager and has ReadAppxManifest parse each package's
 * AppxManifest.xml into WindowsApp entries. Each entry with a launch path and display name is
 * written by CreateWindowsAppShortcut as a shell link. Any other .lnk file left in the folder is
 * then deleted, so the folder ends up mirroring the current app list.
 */
using Cydenia.Interop;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Windows.ApplicationModel;
using Windows.Management.Deployment;
using Windows.Storage;

namespace Cydenia.Services;

public class AppsService
{
	public bool CreateShortcutsForWindowsApps(string shortcutsFolderPath, bool overwriteExisting = false)
	{
		if (!Directory.Exists(shortcutsFolderPath))
		{
			Directory.CreateDirectory(shortcutsFolderPath);
		}

		List<string> shortcutFilePaths = new List<string>();
		var apps = GetWindowsApps();
		var ret = true;

		foreach (var app in apps)
		{
			// Apps lacking either value get no shortcut and are not recorded, so an existing
			// shortcut with their name is removed by the cleanup loop below.
			if (!string.IsNullOrEmpty(app.LaunchPath) && !string.IsNullOrEmpty(app.DisplayName))
			{
				// The file name is only the display name, so two apps sharing a name map to one
				// path; once the first is written, the second is skipped unless overwriting.
				var shortcutFilePath = Path.Combine(shortcutsFolderPath, app.DisplayName + ".lnk");
				shortcutFilePaths.Add(shortcutFilePath);

				if (!File.Exists(shortcutFilePath) || overwriteExisting)
				{
					// Any failed creation makes the result false, but the loop keeps going for the
					// remaining apps.
					ret &= CreateWindowsAppShortcut(shortcutsFolderPath, app);
				}
			}
		}

		// Directory.GetFiles prefixes results with the folder path as given, matching how the kept
		// paths were combined; comparison ignores case.
		foreach (var shortcutFilePath in Directory.GetFiles(shortcutsFolderPath, "*.lnk").ToList())
		{
			if (!shortcutFilePaths.Contains(shortcutFilePath, StringComparer.OrdinalIgnoreCase))
			{
				try
				{
					File.Delete(shortcutFilePath);
				}
				catch (Exception ex)
				{
				}
			}
		}

		return ret;
	}

	private IEnumerable<WindowsApp> GetWindowsApps()
	{
		List<WindowsApp> apps = new List<WindowsApp>();

		var packageManager = new PackageManager();
		foreach (var package in packageManager.FindPackagesForUser(""))
		{
			// Framework, bundle and development-mode packages are left out.
			if (!package.IsFramework && !package.IsBundle && !package.IsDevelopmentMode)
			{
				ReadAppxManifest(package, ref apps);
			}
		}

		return apps;
	}

	private bool CreateWindowsAppShortcut(string shortcutFolderPath, WindowsApp app)
	{
		bool success = false;
		try
		{
			IShellLink link = (IShellLink)new ShellLink();

			// Must build the same path as the caller so the cleanup pass keeps this file.
			string shortcutFilePath = Path.Combine(shortcutFolderPath, app.DisplayName + ".lnk");
			link.SetPath(app.LaunchPath);
			((System.Runtime.InteropServices.ComTypes.IPersistFile)link).Save(shortcutFilePath, true);
			success = true;

		}
		catch (Exception ex)
		{
		}
		return success;
	}

	private void CreateRegularShortcut(string shortcutName, string shortcutFolderPath, string targetFilePath, string arguments)
	{
		IShellLink link = (IShellLink)new ShellLink();

		string shortcutFilePath = Path.Combine(shortcutFolderPath, shortcutName + ".lnk");
		link.SetPath(targetFilePath);
		// The check is a case-insensitive substring test, so "C:\Tools\App.EXE" gets its first
		// icon (index 0).
		if (targetFilePath.ToLower().Contains(".exe"))
		{
			link.SetIconLocation(targetFilePath, 0);
		}
		link.SetArguments(arguments);

		((System.Runtime.InteropServices.ComTypes.IPersistFile)link).Save(shortcutFilePath, true);
	}

	private bool ReadAppxManifest(Package package, ref List<WindowsApp> apps)
	{
		if (package == null)
		{
			return false;
		}

		// Registry.GetValue yields null for a missing key and "" for a missing value; both end the
		// method below.
		var path = (string)Microsoft.Win32.Registry.GetValue($"HKEY_CURRENT_USER\\Software\\Classes\\Local Settings\\Software\\Microsoft\\Windows\\CurrentVersion\\AppModel\\Repository\\Packages\\{package.Id.FullName}", "PackageRootFolder", "")!;
		if (string.IsNullOrEmpty(path)) { return false; }
		var manifestFilePath = Path.Combine(path, "AppxManifest.xml");
		if (!File.Exists(manifestFilePath)) { return false; }

		var doc = new System.Xml.XmlDocument();
		try
		{
			doc.Load(manifestFilePath);

			// If Identity or its Name is missing, the exception is caught and this package adds no
			// apps.
			var packageName = doc.GetElementsByTagName("Identity")[0].Attributes["Name"].Value;
			var appName = "";
			var displayName = "";
			var logoPath = "";

			var properties = doc.GetElementsByTagName("Properties");
			if (properties.Count > 0)
			{
				var childNodes = properties[0].ChildNodes;
				if (childNodes.Count > 0)
				{
					foreach (System.Xml.XmlNode childNode in childNodes)
					{
						if (childNode.Name == "Logo")
						{
							// One logo path is shared by every application in the package.
							logoPath = Path.Combine(package.InstalledLocation.Path, childNode.InnerText);
						}
					}
				}
			}

			var applications = doc.GetElementsByTagName("Applications");

			if (applications.Count > 0)
			{
				foreach (System.Xml.XmlElement application in applications[0].ChildNodes.OfType<System.Xml.XmlElement>())
				{
					var app = new WindowsApp();
					// Reset per application so a previous entry's name cannot carry over.
					appName = displayName = "";
					app.FamilyName = package.Id.FamilyName;

					// Matching is by qualified tag name, so the prefixes are tried in this order;
					// an application with none of them is skipped.
					var visualElements = application.GetElementsByTagName("uap:VisualElements");
					if (visualElements.Count == 0)
					{
						visualElements = application.GetElementsByTagName("m2:VisualElements");
						if (visualElements.Count == 0)
						{
							visualElements = application.GetElementsByTagName("VisualElements");
						}
					}

					if (visualElements.Count > 0)
					{
						var displayNameAttribute = visualElements[0].Attributes["DisplayName"];
						if (displayNameAttribute != null)
						{
							displayName = displayNameAttribute.Value;
						}

						// Fallback chain: a DisplayName containing "ms-resource" is not used, then
						// package.DisplayName, then the Executable value; e.g. "ms-resource:Title"
						// with package name "Calc" gives "Calc".
						if (!displayName.Contains("ms-resource"))
						{
							appName = displayName ?? "";
						}

						var executableAttribute = application.Attributes["Executable"];
						var executable = "";
						if (executableAttribute != null)
						{
							executable = executableAttribute.Value;
							app.ExecutablePath = Path.Combine(package.InstalledLocation.Path, executable);
						}

						if (string.IsNullOrEmpty(appName))
						{
							appName = package.DisplayName;
						}

						if (string.IsNullOrEmpty(appName))
						{
							appName = executable ?? "";
						}

						app.DisplayName = appName ?? "";

						var idAttribute = application.Attributes["Id"];
						if (idAttribute != null)
						{
							app.Id = idAttribute.Value;
						}
						app.LogoPath = logoPath;

						apps.Add(app);
					}
				}
			}
		}
		catch (Exception ex)
		{
		}
		return apps.Count > 0;
	}
}
