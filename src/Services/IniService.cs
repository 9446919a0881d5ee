/*
 * Loads the application's version and settings from two INI files when constructed. A program INI
 * beside the executable supplies version numbers and the portable flag. That flag decides where
 * the settings INI and default data folder live, so LoadProgramIni must run before
 * LoadSettingsIni. Settings supply the data folder, a one-time just-installed flag, and
 * troubleshooting switches. A change of data folder is written to the settings file at once but
 * kept pending, while DataFolderPath stays unchanged. Whole sections can also be saved and loaded
 * as key=value text, and all files use UTF-8 without a byte-order mark.
 */
using Cydenia.Extensions;
using IniParser;
using IniParser.Model;
using Microsoft.Windows.ApplicationModel.Resources;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Text;

namespace Cydenia.Services
{
    public class IniService
    {
        /// <summary>
        /// Set by LoadSettingsIni; every later read or write of settings uses this path.
        /// </summary>
        private string _settingsIniFilePath;
        private string _dataFolderPath;
        private string _defaultDataFolderPath;
        /// <summary>
        /// Pending data folder recorded by SetDataFolderPath; it is null until then, and
        /// DataFolderPath keeps returning the folder in use.
        /// </summary>
        private string _newDataFolderPath;

        public bool JustInstalled { get; set; }
        public bool FirstTimeInstalled { get; set; }
        public Version ProductVersion { get; set; }
        public int VersionCode { get; set; }
        public bool Portable { get; set; }
        public string DefaultDataFolderPath { get { return _defaultDataFolderPath; } }
        public string DataFolderPath { get { return _dataFolderPath; } }
        /// <summary>
        /// Recomputed on each read, so it follows any fallback of the data folder.
        /// </summary>
        public string DataFilePath { get { return Path.Combine(_dataFolderPath, AppConstants.DATA_FILE_NAME); } }
        public string ClipsDataFilePath { get { return Path.Combine(_dataFolderPath, AppConstants.DATA_FILE_NAME_CLIPS); } }
        /// <summary>
        /// The service executable's folder, always "Service" under the application base directory.
        /// </summary>
        public string ServiceFolderPath { get { return Path.Combine(AppContext.BaseDirectory, "Service"); } }

        /// <summary>
        /// Set together with the pending path; this class stores it but never reads it.
        /// </summary>
        public bool ShouldCopyDataFilesToNewDataFolderPath { get; set; }

        public bool Troubleshoot_CompactWindowNoResize { get; set; }
        public bool Troubleshoot_CompactWindowNoMove { get; set; }
        public bool Troubleshoot_CompactWindowNoResizeHidden { get; set; }
        public bool Troubleshoot_CompactWindowNoHideControls { get; set; }
        public bool Troubleshoot_AppWindowNoActivate { get; set; }
        public bool Troubleshoot_AppWindowForceRedraw { get; set; }
        public bool Troubleshoot_KeepRefreshPending { get; set; }
        public bool Troubleshoot_PauseIndexing { get; set; }
        /// <summary>
        /// Null when the setting is absent; otherwise a list of trimmed, non-empty names, so
        /// "a.exe, ,b.exe" gives ["a.exe", "b.exe"].
        /// </summary>
        public List<string>? Troubleshoot_DoNotHookProcesses { get; set; }

        /// <summary>
        /// Passing false suppresses the byte-order mark when files are written.
        /// </summary>
        private UTF8Encoding _iniEncoding = new UTF8Encoding(false);

        public IniService()
        {
            // Defaults are set first so that values missing from either file keep them;
            // KeepRefreshPending is the only troubleshooting switch that defaults to on.
            this.ProductVersion = new Version(AppConstants.MAJOR_VERSION, AppConstants.MINOR_VERSION, AppConstants.BUILD_NUMBER);
            this.VersionCode = 1;
            this.Portable = false;
            this.Troubleshoot_CompactWindowNoResize = false;
            this.Troubleshoot_CompactWindowNoMove = false;
            this.Troubleshoot_CompactWindowNoResizeHidden = false;
            this.Troubleshoot_CompactWindowNoHideControls = false;
            this.Troubleshoot_AppWindowNoActivate = false;
            this.Troubleshoot_AppWindowForceRedraw = false;
            this.Troubleshoot_KeepRefreshPending = true;
            this.Troubleshoot_PauseIndexing = false;
            this.Troubleshoot_DoNotHookProcesses = null;

            LoadProgramIni();
            LoadSettingsIni();
        }

        /// <summary>
        /// Returns false only when the file is absent. Other errors are swallowed and return true,
        /// keeping whatever values were read before the failure.
        /// </summary>
        private bool LoadProgramIni()
        {
            string programIniFilePath = Path.Combine(AppContext.BaseDirectory, AppConstants.PROGRAM_INI);

            if (!File.Exists(programIniFilePath))
            {
                return false;
            }

            try
            {
                var parser = new FileIniDataParser();
                IniData data = parser.ReadFile(programIniFilePath, _iniEncoding);

                // Read MajorVersion, MinorVersion, and Build
                string major = data["General"]["MajorVersion"];
                int majorVersion = AppConstants.MAJOR_VERSION;
                if (!string.IsNullOrEmpty(major))
                {
                    // A non-numeric value keeps the built-in number.
                    majorVersion = int.TryParse(major, out var parsed) ? parsed : majorVersion;
                }

                string minor = data["General"]["MinorVersion"];
                int minorVersion = AppConstants.MINOR_VERSION;
                if (!string.IsNullOrEmpty(minor))
                {
                    minorVersion = int.TryParse(minor, out var parsed) ? parsed : minorVersion;
                }

                string build = data["General"]["Build"];
                int buildVersion = AppConstants.BUILD_NUMBER;
                if (!string.IsNullOrEmpty(build))
                {
                    buildVersion = int.TryParse(build, out var parsed) ? parsed : buildVersion;
                }

                // Example: MajorVersion=2, MinorVersion=x and no Build give 2.<built-in
                // minor>.<built-in build>.
                this.ProductVersion = new Version(majorVersion, minorVersion, buildVersion);

                // Read Portable
                string portableType = data["General"]["Portable"];
                if (!string.IsNullOrEmpty(portableType))
                {
                    // Only "1", after trimming, enables portable mode; any other non-empty value
                    // sets it to false.
                    this.Portable = (portableType.Trim() == "1");
                }

                // Read VersionCode
                string versionCode = data["General"]["VersionCode"];
                int versionCode_int = this.VersionCode;
                if (!string.IsNullOrEmpty(versionCode))
                {
                    // As above, an unparsable VersionCode keeps the previous value.
                    versionCode_int = int.TryParse(versionCode, out var parsed) ? parsed : versionCode_int;
                    this.VersionCode = versionCode_int;
                }
            }
            catch (FileNotFoundException)
            {
                return false;
            }
            catch
            {
            }

            return true;
        }

        /// <summary>
        /// Chooses the default locations from the portable flag, then applies the settings file.
        /// The data folder starts as the default and is replaced only by a non-empty DataFolder
        /// value.
        /// </summary>
        private void LoadSettingsIni()
        {
            string programDirectoryPath = AppContext.BaseDirectory;

            // if it's portable, save the file in the same folder as the .exe file
            if (Portable)
            {
                _settingsIniFilePath = Path.Combine(programDirectoryPath, AppConstants.SETTINGS_INI);
                _defaultDataFolderPath = Path.Combine(programDirectoryPath, AppConstants.PORTABLE_DATA_FOLDER_NAME);
            }
            else // local
            {
                string roamingFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                // Non-portable data goes under roaming AppData, in the company folder and then a
                // folder named by the localized app-name resource.
                _defaultDataFolderPath = Path.Combine(roamingFolder, AppConstants.COMPANY_NAME);
                _defaultDataFolderPath = Path.Combine(_defaultDataFolderPath, "App_Name".GetResourceString());
                _settingsIniFilePath = Path.Combine(_defaultDataFolderPath, AppConstants.SETTINGS_INI);
            }
            _dataFolderPath = _defaultDataFolderPath;

            // if file exists, load the settings
            if (File.Exists(_settingsIniFilePath))
            {
                try
                {
                    var parser = new FileIniDataParser();
                    IniData data = parser.ReadFile(_settingsIniFilePath, _iniEncoding);

                    string dataFolderPath = data["General"]["DataFolder"];
                    if (!string.IsNullOrEmpty(dataFolderPath))
                    {
                        // if it's a relative path, then it's relative to the default path
                        if (!Path.IsPathFullyQualified(dataFolderPath))
                        {
                            // Example: default "D:\base\app" and value "..\data" resolve to
                            // "D:\base\data".
                            dataFolderPath = Path.GetFullPath(dataFolderPath, _defaultDataFolderPath);
                        }
                    }
                    else
                    {
                        dataFolderPath = _defaultDataFolderPath;
                    }
                    if (!string.IsNullOrEmpty(dataFolderPath))
                    {
                        _dataFolderPath = dataFolderPath;
                    }

                    // "Just Installed"
                    string justInstalled = data["General"]["JustInstalled"];
                    if (!string.IsNullOrEmpty(justInstalled))
                    {
                        // A value that is not a number leaves JustInstalled false.
                        if (int.TryParse(justInstalled, out int justInstalled_int))
                        {
                            this.JustInstalled = (justInstalled_int != 0);
                        }
                        if (this.JustInstalled)
                        {
                            // Writing "0" back makes the flag true only for the first start after
                            // installation.
                            data["General"]["JustInstalled"] = "0";
                            parser.WriteFile(_settingsIniFilePath, data, _iniEncoding);
                        }
                    }

                    // Troubleshoot: Compact Window (NoResize)
                    string troubleshoot = data["Troubleshoot"]["CompactWindowNoResize"];
                    if (!string.IsNullOrEmpty(troubleshoot))
                    {
                        // Only "1" turns a switch on; any other non-empty value turns it off. This
                        // matters for KeepRefreshPending, which defaults to on.
                        this.Troubleshoot_CompactWindowNoResize = (troubleshoot.Trim() == "1");
                    }

                    // Troubleshoot: Compact Window (NoMove)
                    troubleshoot = data["Troubleshoot"]["CompactWindowNoMove"];
                    if (!string.IsNullOrEmpty(troubleshoot))
                    {
                        this.Troubleshoot_CompactWindowNoMove = (troubleshoot.Trim() == "1");
                    }

                    // Troubleshoot: Compact Window (NoResizeHidden)
                    troubleshoot = data["Troubleshoot"]["CompactWindowNoResizeHidden"];
                    if (!string.IsNullOrEmpty(troubleshoot))
                    {
                        this.Troubleshoot_CompactWindowNoResizeHidden = (troubleshoot.Trim() == "1");
                    }

                    // Troubleshoot: Compact Window (NoHideControls)
                    troubleshoot = data["Troubleshoot"]["CompactWindowNoHideControls"];
                    if (!string.IsNullOrEmpty(troubleshoot))
                    {
                        this.Troubleshoot_CompactWindowNoHideControls = (troubleshoot.Trim() == "1");
                    }

                    // Troubleshoot: App Window (NoActivate)
                    troubleshoot = data["Troubleshoot"]["AppWindowNoActivate"];
                    if (!string.IsNullOrEmpty(troubleshoot))
                    {
                        this.Troubleshoot_AppWindowNoActivate = (troubleshoot.Trim() == "1");
                    }

                    // Troubleshoot: App Window (Force Redraw)
                    troubleshoot = data["Troubleshoot"]["AppWindowForceRedraw"];
                    if (!string.IsNullOrEmpty(troubleshoot))
                    {
                        this.Troubleshoot_AppWindowForceRedraw = (troubleshoot.Trim() == "1");
                    }

                    // Troubleshoot: Keep refresh pending
                    troubleshoot = data["Troubleshoot"]["KeepRefreshPending"];
                    if (!string.IsNullOrEmpty(troubleshoot))
                    {
                        this.Troubleshoot_KeepRefreshPending = (troubleshoot.Trim() == "1");
                    }

                    // Troubleshoot: Pause Indexing
                    troubleshoot = data["Troubleshoot"]["PauseIndexing"];
                    if (!string.IsNullOrEmpty(troubleshoot))
                    {
                        this.Troubleshoot_PauseIndexing = (troubleshoot.Trim() == "1");
                    }

                    // Troubleshoot: Do Not Hook Processes
                    troubleshoot = data["Troubleshoot"]["DoNotHookProcesses"];
                    if (!string.IsNullOrEmpty(troubleshoot))
                    {
                        // Accepts a comma-separated list; entries are trimmed, and empty ones are
                        // dropped.
                        this.Troubleshoot_DoNotHookProcesses = troubleshoot.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).ToList();
                    }
                }
                catch (FileNotFoundException)
                {
                }
                catch (Exception)
                {
                }
            }

            // create dataFolder if needed
            try
            {
                // Errors while reading settings stop at the failing key, so later switches keep
                // their defaults, although the data folder may already be set.
                if (!Directory.Exists(_dataFolderPath))
                {
                    Directory.CreateDirectory(_dataFolderPath);
                }
            }
            catch
            {
                // If the configured folder cannot be created, the default folder is used instead;
                // the default itself is not created here.
                if (_dataFolderPath != _defaultDataFolderPath)
                {
                    _dataFolderPath = _defaultDataFolderPath;
                }
            }

            // First time installed
            this.FirstTimeInstalled = !File.Exists(this.DataFilePath);
        }

        /// <summary>
        /// Compares case-insensitively with the pending path when there is one, otherwise with the
        /// current folder, and returns false when they match. It returns true after creating the
        /// folder and recording the path in the settings file.
        /// </summary>
        public bool SetDataFolderPath(string dataFolderPath, bool copyDataFiles)
        {
            // if we're setting the same DataFolderPath as the one settings.ini names (the pending
            // one after an earlier call), then don't do anything
            if (string.Compare(dataFolderPath, _newDataFolderPath ?? this.DataFolderPath, true) == 0)
            {
                return false;
            }

            try
            {
                // if the directory doesn't exist, then create it
                if (!Directory.Exists(dataFolderPath))
                {
                    Directory.CreateDirectory(dataFolderPath);
                }

                // Save the dataFolderPath in the ini, and also remember the new path (pending final restart).
                var parser = new FileIniDataParser();
                // The settings file must already exist; otherwise the method returns false after
                // the folder may already have been created.
                IniData data = parser.ReadFile(_settingsIniFilePath, _iniEncoding);
                data["General"]["DataFolder"] = dataFolderPath;
                parser.WriteFile(_settingsIniFilePath, data, _iniEncoding);

                // DataFolderPath stays on the old folder; the new value takes effect when settings
                // are next loaded.
                _newDataFolderPath = dataFolderPath;
                this.ShouldCopyDataFilesToNewDataFolderPath = copyDataFiles;
            }
            catch (FileNotFoundException)
            {
                return false;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies only the files at the top level of the current data folder into the pending
        /// folder, overwriting any with the same name. Returns false when no folder change is
        /// pending or when any copy fails.
        /// </summary>
        public bool CopyDataFilesToNewDataFolderPath()
        {
            if (string.IsNullOrEmpty(_newDataFolderPath))
            {
                return false;
            }

            try
            {
                foreach (string fileFrom in Directory.EnumerateFiles(this.DataFolderPath))
                {
                    FileInfo fi = new FileInfo(fileFrom);
                    string fileTo = Path.Combine(_newDataFolderPath, fi.Name);
                    File.Copy(fileFrom, fileTo, true);
                }
            }
            catch
            {
                // switch back to original path
                SetDataFolderPath(this.DataFolderPath, false);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Parses the body as keys without a section header, so they land in the parser's global
        /// part. They are then copied into [sectionName], replacing any existing section of that
        /// name entirely.
        /// </summary>
        public bool SaveSection(string sectionName, string sectionBody)
        {
            try
            {
                if (!sectionBody.Contains('\n'))
                {
                    // A body with no "\n" is treated as having CR-only line ends; for example,
                    // "a=1\rb=2" becomes "a=1\r\nb=2".
                    sectionBody = sectionBody.Replace("\r", "\r\n");
                }

                var sectionParser = new StreamIniDataParser();
                IniData data = sectionParser.ReadData(new StreamReader(new MemoryStream(_iniEncoding.GetBytes(sectionBody)), _iniEncoding));
                if (data == null)
                {
                    return false;
                }

                // Load the current settings.ini
                var parser = new FileIniDataParser();
                IniData settingsData = parser.ReadFile(_settingsIniFilePath, _iniEncoding);
                if (settingsData == null)
                {
                    return false;
                }

                // Remove the section if it already exists
                if (settingsData.Sections.ContainsSection(sectionName))
                {
                    settingsData.Sections.RemoveSection(sectionName);
                }

                // Add all the keys from the new section to [sectionName] section
                foreach (var key in data.Global)
                {
                    settingsData[sectionName][key.KeyName] = key.Value;
                }

                // Save the modified settings.ini
                parser.WriteFile(_settingsIniFilePath, settingsData, _iniEncoding);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns one "key=value" line per key, ending in Environment.NewLine, so the text can be
        /// passed back to SaveSection. It returns an empty string for a missing file, a missing
        /// section, a section with no keys, or any read error.
        /// </summary>
        public string LoadSection(string sectionName)
        {
            try
            {
                var parser = new FileIniDataParser();
                IniData data = parser.ReadFile(_settingsIniFilePath, _iniEncoding);
                if (data == null)
                {
                    return string.Empty;
                }

                SectionData section = data.Sections.GetSectionData(sectionName);
                if (section == null)
                {
                    return string.Empty;
                }

                StringBuilder sb = new StringBuilder();
                foreach (var key in section.Keys)
                {
                    sb.AppendLine(key.KeyName + "=" + key.Value);
                }

                return sb.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
