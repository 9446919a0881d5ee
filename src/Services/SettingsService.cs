/*
 * Loads persisted settings from the data service's settings repository into five view-model
 * objects and writes edited view models back under the same keys. The constructor fills every view
 * model, so the Save methods assume those fields are set. Each Save method except the advanced one
 * returns early unless its view model's Modified flag is set, and clears the flag after writing.
 * Indexing folder and file lists are stored as line-feed-joined text. The standard exclusion sets
 * are stored as comma-separated quoted words and converted to and from enum bit flags.
 * Command-line getters fall back to built-in commands under the Windows folders when no
 * alternative is stored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cydenia.Interop;
using Cydenia.Pages;
using Windows.System;

namespace Cydenia.Services
{
    /// <summary>
    /// Each Load method assigns a brand-new view model to its public field, so code that kept a
    /// reference to the previous object does not see the reloaded values.
    /// </summary>
    public class SettingsService
    {
        /// <summary>
        /// Assigned once in the constructor; every member dereferences it with the null-forgiving
        /// operator and relies on that assignment having happened.
        /// </summary>
        private DataService? _dataService;

        // View Models

        public SettingsGeneralViewModel? SettingsGeneralViewModel;
        public SettingsHotkeysViewModel? SettingsHotkeysViewModel;
        public SettingsClipboardViewModel? SettingsClipboardViewModel;
        public SettingsIndexingViewModel? SettingsIndexingViewModel;
        public SettingsAdvancedViewModel? SettingsAdvancedViewModel;

        /// <summary>
        /// Running all five loads here means each view model field is non-null as soon as the
        /// service exists, which the Save methods depend on when they dereference them without
        /// checks.
        /// </summary>
        public SettingsService(DataService dataService)
        {
            _dataService = dataService;
            LoadSettingsGeneralViewModel();
            LoadSettingsHotkeysViewModel();
            LoadSettingsClipboardViewModel();
            LoadSettingsIndexingViewModel();
            LoadSettingsAdvancedViewModel();
        }


        public void LoadSettingsGeneralViewModel()
        {
            SettingsGeneralViewModel = new SettingsGeneralViewModel();
            SettingsGeneralViewModel.RunAtStartup = _dataService!.SettingsRepository.GetSetting("generalRunAtStartup", true);
            SettingsGeneralViewModel.ShowTrayIcon = _dataService.SettingsRepository.GetSetting("generalShowTrayIcon", true);
            // ShowDeskbar reads the "deskbarVisible" key, which ResetLayouts also deletes, so a
            // layout reset clears the stored value behind this option too.
            SettingsGeneralViewModel.ShowDeskbar = _dataService.SettingsRepository.GetSetting("deskbarVisible", true);
            SettingsGeneralViewModel.SearchOnEnterKey = _dataService.SettingsRepository.GetSetting("generalSearchOnEnterKey", false);
            SettingsGeneralViewModel.ClearKeywordsOnClose = _dataService.SettingsRepository.GetSetting("generalClearKeywordsOnClose", true);
            SettingsGeneralViewModel.AutoShowOnFOSW = _dataService.SettingsRepository.GetSetting("foswAutoShow", true);
            SettingsGeneralViewModel.IntegrateWithFOSW = _dataService.SettingsRepository.GetSetting("foswIntegrate", true);
            // The theme starts as the light constant so that a read which leaves it untouched
            // gives Light; any other stored text, not just the dark constant, maps to Dark on the
            // next line.
            string theme = AppConstants.THEME_LIGHT;
            _dataService.SettingsRepository.GetSetting("generalTheme", ref theme);
            SettingsGeneralViewModel.Theme = (theme == AppConstants.THEME_LIGHT) ? AppTheme.Light : AppTheme.Dark;
            // interval starts at 0 while the constant is passed as a third argument; whatever the
            // repository leaves in interval is copied into the view model with no range check.
            int interval = 0;
            _dataService.SettingsRepository.GetSetting("generalCheckForUpdatesDuration", ref interval, AppConstants.CHECKFORUPDATES_DURATION);
            SettingsGeneralViewModel.CheckForUpdatesDuration = interval;
        }

        public void LoadSettingsHotkeysViewModel()
        {
            SettingsHotkeysViewModel = new SettingsHotkeysViewModel();
            // Each built-in hotkey value comes from Keyboard.HotkeyMerge with a modifier argument
            // and a virtual key. It serves as both the initial ref value and the third argument,
            // and HotkeyToString renders the result for display.
            int hotkeyFiles = Keyboard.HotkeyMerge(3, (int)VirtualKey.Number1);
            int hotkey = hotkeyFiles;
            _dataService!.SettingsRepository.GetSetting("hotkeysFiles", ref hotkey, hotkeyFiles);
            SettingsHotkeysViewModel.HotkeyFiles = hotkey;
            SettingsHotkeysViewModel.HotkeyFilesString = Keyboard.HotkeyToString(SettingsHotkeysViewModel.HotkeyFiles);
            int hotkeyFolders = Keyboard.HotkeyMerge(3, (int)VirtualKey.Number2);
            // The shared hotkey variable is reset to this entry's built-in value before the read,
            // so a read that leaves it unchanged cannot carry over the previous hotkey's value.
            hotkey = hotkeyFolders;
            _dataService!.SettingsRepository.GetSetting("hotkeysFolders", ref hotkey, hotkeyFolders);
            SettingsHotkeysViewModel.HotkeyFolders = hotkey;
            SettingsHotkeysViewModel.HotkeyFoldersString = Keyboard.HotkeyToString(SettingsHotkeysViewModel.HotkeyFolders);
            int hotkeyClipboard = Keyboard.HotkeyMerge(3, (int)VirtualKey.Number3);
            hotkey = hotkeyClipboard;
            _dataService!.SettingsRepository.GetSetting("hotkeysClipboard", ref hotkey, hotkeyClipboard);
            SettingsHotkeysViewModel.HotkeyClipboard = hotkey;
            SettingsHotkeysViewModel.HotkeyClipboardString = Keyboard.HotkeyToString(SettingsHotkeysViewModel.HotkeyClipboard);
            int hotkeyPasteClip = Keyboard.HotkeyMerge(6, (int)VirtualKey.V);
            hotkey = hotkeyPasteClip;
            _dataService!.SettingsRepository.GetSetting("hotkeysPasteClip", ref hotkey, hotkeyPasteClip);
            SettingsHotkeysViewModel.HotkeyPasteClip = hotkey;
            SettingsHotkeysViewModel.HotkeyPasteClipString = Keyboard.HotkeyToString(SettingsHotkeysViewModel.HotkeyPasteClip);
        }

        /// <summary>
        /// The integer values are written first, and each display string is then rebuilt from the
        /// same integer so the text shown matches what was stored.
        /// </summary>
        public void SaveSettingsHotkeysViewModel()
        {
            if (!SettingsHotkeysViewModel!.Modified)
                return;
            _dataService!.SettingsRepository.AddUpdateSetting("hotkeysFiles", SettingsHotkeysViewModel.HotkeyFiles);
            SettingsHotkeysViewModel!.HotkeyFilesString = Keyboard.HotkeyToString(SettingsHotkeysViewModel.HotkeyFiles);
            _dataService!.SettingsRepository.AddUpdateSetting("hotkeysFolders", SettingsHotkeysViewModel.HotkeyFolders);
            SettingsHotkeysViewModel!.HotkeyFoldersString = Keyboard.HotkeyToString(SettingsHotkeysViewModel.HotkeyFolders);
            _dataService!.SettingsRepository.AddUpdateSetting("hotkeysClipboard", SettingsHotkeysViewModel.HotkeyClipboard);
            SettingsHotkeysViewModel!.HotkeyClipboardString = Keyboard.HotkeyToString(SettingsHotkeysViewModel.HotkeyClipboard);
            _dataService!.SettingsRepository.AddUpdateSetting("hotkeysPasteClip", SettingsHotkeysViewModel.HotkeyPasteClip);
            SettingsHotkeysViewModel!.HotkeyPasteClipString = Keyboard.HotkeyToString(SettingsHotkeysViewModel.HotkeyPasteClip);
            SettingsHotkeysViewModel.Modified = false;
        }

        public void LoadSettingsClipboardViewModel()
        {
            SettingsClipboardViewModel = new SettingsClipboardViewModel();
            // maxClips is seeded with the same default that is passed as the third argument, so
            // both routes to a fallback give the same count.
            int maxClips = AppConstants.CLIPBOARD_MAXCLIPS_DEFAULT;
            _dataService!.SettingsRepository.GetSetting("clipboardMaxClips", ref maxClips, AppConstants.CLIPBOARD_MAXCLIPS_DEFAULT);
            SettingsClipboardViewModel.MaxClips = maxClips;
            SettingsClipboardViewModel.IgnorePasswords = _dataService.SettingsRepository.GetSetting("clipboardIgnorePasswords", false);
            SettingsClipboardViewModel.MonitorClipboard = _dataService.SettingsRepository.GetSetting("clipboardMonitor", true);
            // The excluded-apps setting is kept as one raw string here; nothing splits or
            // validates it.
            string s = "";
            _dataService.SettingsRepository.GetSetting("clipboardAppsExcluded", ref s);
            SettingsClipboardViewModel.AppsExcluded = s;
        }

        public void SaveSettingsClipboardViewModel()
        {
            if (!SettingsClipboardViewModel!.Modified)
                return;
            _dataService!.SettingsRepository.AddUpdateSetting("clipboardMaxClips", SettingsClipboardViewModel.MaxClips);
            _dataService!.SettingsRepository.AddUpdateSetting("clipboardIgnorePasswords", SettingsClipboardViewModel.IgnorePasswords);
            // A null AppsExcluded is stored as an empty string, so a later load reads back ""
            // rather than null.
            _dataService!.SettingsRepository.AddUpdateSetting("clipboardAppsExcluded", SettingsClipboardViewModel.AppsExcluded ?? "");
            _dataService!.SettingsRepository.AddUpdateSetting("clipboardMonitor", SettingsClipboardViewModel.MonitorClipboard);
            // The monitoring flag is also pushed to the running clips service right away, unlike
            // the other clipboard options, which are only persisted.
            _dataService!.ClipsService.SetMonitoring(SettingsClipboardViewModel.MonitorClipboard);
            SettingsClipboardViewModel.Modified = false;
        }

        public void SaveSettingsGeneralViewModel()
        {
            if (!SettingsGeneralViewModel!.Modified)
                return;
            _dataService!.SettingsRepository.AddUpdateSetting("generalRunAtStartup", SettingsGeneralViewModel.RunAtStartup);
            _dataService!.SettingsRepository.AddUpdateSetting("generalShowTrayIcon", SettingsGeneralViewModel.ShowTrayIcon);
            _dataService!.SettingsRepository.AddUpdateSetting("deskbarVisible", SettingsGeneralViewModel.ShowDeskbar);
            _dataService!.SettingsRepository.AddUpdateSetting("generalSearchOnEnterKey", SettingsGeneralViewModel.SearchOnEnterKey);
            _dataService!.SettingsRepository.AddUpdateSetting("generalClearKeywordsOnClose", SettingsGeneralViewModel.ClearKeywordsOnClose);
            _dataService!.SettingsRepository.AddUpdateSetting("generalCheckForUpdatesDuration", SettingsGeneralViewModel.CheckForUpdatesDuration);
            _dataService!.SettingsRepository.AddUpdateSetting("foswAutoShow", SettingsGeneralViewModel.AutoShowOnFOSW);
            _dataService!.SettingsRepository.AddUpdateSetting("foswIntegrate", SettingsGeneralViewModel.IntegrateWithFOSW);
            // This mirrors the load mapping: only Light becomes the light constant and every other
            // theme value is stored as dark, so a save followed by a load round-trips Light and
            // Dark.
            string theme = (SettingsGeneralViewModel.Theme == AppTheme.Light) ? AppConstants.THEME_LIGHT : AppConstants.THEME_DARK;
            _dataService!.SettingsRepository.AddUpdateSetting("generalTheme", theme);
            SettingsGeneralViewModel.Modified = false;
        }

        public void LoadSettingsIndexingViewModel()
        {
            SettingsIndexingViewModel = new SettingsIndexingViewModel();
            // The lists are appended to the collections the new view model starts with, using the
            // parsing rules of the getters below.
            SettingsIndexingViewModel.Folders.AddRange(GetIndexingFolders());
            SettingsIndexingViewModel.FilesExcluded.AddRange(GetIndexingFilesExcluded());
            SettingsIndexingViewModel.FoldersExcluded.AddRange(GetIndexingFoldersExcluded());
            SettingsIndexingViewModel.FoldersNotExcluded.AddRange(GetIndexingFoldersNotExcluded());
            // The text setting is turned into an int and then cast to the enum so each checkbox
            // can be read with HasFlag. For example, a stored "\"hidden\",\"dot\"" sets
            // ExcludeHiddenFolders and ExcludeDotFolders and leaves the other two false.
            GetIndexingStandardFoldersExcluded(out int flags);
            StandardFoldersSet folders = (StandardFoldersSet)flags;
            SettingsIndexingViewModel.ExcludeHiddenFolders = folders.HasFlag(StandardFoldersSet.Hidden);
            SettingsIndexingViewModel.ExcludeSystemFolders = folders.HasFlag(StandardFoldersSet.System);
            SettingsIndexingViewModel.ExcludeProtectedFolders = folders.HasFlag(StandardFoldersSet.Protected);
            SettingsIndexingViewModel.ExcludeDotFolders = folders.HasFlag(StandardFoldersSet.Dot);
            GetIndexingStandardFilesExcluded(out flags);
            StandardFilesSet files = (StandardFilesSet)flags;
            SettingsIndexingViewModel.ExcludeHiddenFiles = files.HasFlag(StandardFilesSet.Hidden);
            SettingsIndexingViewModel.ExcludeSystemFiles = files.HasFlag(StandardFilesSet.System);
        }

        public void SaveSettingsIndexingViewModel()
        {
            if (!SettingsIndexingViewModel!.Modified)
                return;
            // All four lists are rewritten as line-feed-joined text, which also turns any
            // semicolon-separated value read earlier into line-feed form.
            SetIndexingFolders(SettingsIndexingViewModel.Folders);
            SetIndexingFilesExcluded(SettingsIndexingViewModel.FilesExcluded);
            SetIndexingFoldersExcluded(SettingsIndexingViewModel.FoldersExcluded);
            SetIndexingFoldersNotExcluded(SettingsIndexingViewModel.FoldersNotExcluded);
            int flags = 0;
            flags |= SettingsIndexingViewModel.ExcludeHiddenFolders ? (int)StandardFoldersSet.Hidden : 0;
            flags |= SettingsIndexingViewModel.ExcludeSystemFolders ? (int)StandardFoldersSet.System : 0;
            flags |= SettingsIndexingViewModel.ExcludeProtectedFolders ? (int)StandardFoldersSet.Protected : 0;
            flags |= SettingsIndexingViewModel.ExcludeDotFolders ? (int)StandardFoldersSet.Dot : 0;
            SetIndexingStandardFoldersExcluded(flags);
            // flags is zeroed again before the file bits are gathered, so folder bits do not leak
            // into the files setting, whose enum is a different type.
            flags = 0;
            flags |= SettingsIndexingViewModel.ExcludeHiddenFiles ? (int)StandardFilesSet.Hidden : 0;
            flags |= SettingsIndexingViewModel.ExcludeSystemFiles ? (int)StandardFilesSet.System : 0;
            SetIndexingStandardFilesExcluded(flags);
            SettingsIndexingViewModel.Modified = false;
        }

        public void LoadSettingsAdvancedViewModel()
        {
            SettingsAdvancedViewModel = new SettingsAdvancedViewModel();
            // The data folder comes from the INI service, not the settings repository, and
            // SaveSettingsAdvancedViewModel does not write it back.
            SettingsAdvancedViewModel.DataFolderPath = _dataService!.IniService.DataFolderPath;
            // command lines
            SettingsAdvancedViewModel.FileManagerPath = GetFileManagerCommandLine();
            SettingsAdvancedViewModel.CommandPromptPath = GetCommandPromptCommandLine();
            SettingsAdvancedViewModel.FilePreviewerPath = GetFilePreviewerCommandLine();
            SettingsAdvancedViewModel.ImageEditorPath = GetImageEditorCommandLine();
        }

        /// <summary>
        /// There is no Modified check, so all four keys are written on every call. Because the load
        /// filled in defaults, saving without edits stores those defaults under the alternative
        /// keys, and an empty previewer path is stored as "".
        /// </summary>
        public void SaveSettingsAdvancedViewModel()
        {
            // Command lines
            _dataService!.SettingsRepository.AddUpdateSetting("pathsAlternativeFileManager", SettingsAdvancedViewModel!.FileManagerPath);
            _dataService!.SettingsRepository.AddUpdateSetting("pathsAlternativeCommandPrompt", SettingsAdvancedViewModel.CommandPromptPath);
            _dataService!.SettingsRepository.AddUpdateSetting("pathsAlternativePreviewer", SettingsAdvancedViewModel.FilePreviewerPath);
            _dataService!.SettingsRepository.AddUpdateSetting("pathsAlternativeImageEditor", SettingsAdvancedViewModel.ImageEditorPath);
            SettingsAdvancedViewModel!.Modified = false;
        }

        /// <summary>
        /// A stored alternative wins unless it is null or empty, in which case the built-in
        /// explorer command is returned.
        /// </summary>
        public string GetFileManagerCommandLine()
        {
            string s = "";
            _dataService!.SettingsRepository.GetSetting("pathsAlternativeFileManager", ref s);
            if (string.IsNullOrEmpty(s))
                s = GetDefaultFileManagerCommandLine();
            return s;
        }

        public string GetFilePreviewerCommandLine()
        {
            string s = "";
            _dataService!.SettingsRepository.GetSetting("pathsAlternativePreviewer", ref s);
            if (string.IsNullOrEmpty(s))
                s = GetDefaultFilePreviewerCommandLine();
            return s;
        }

        public string GetDefaultFileManagerCommandLine()
        {
            string windir = Environment.GetFolderPath(Environment.SpecialFolder.Windows);
            // With a Windows folder of C:\Windows this yields "C:\Windows\explorer.exe"
            // /e,/select,"%1" with the quotes included. The %1 stays as literal text in the
            // returned string.
            return string.Format("\"{0}\\explorer.exe\" /e,/select,\"%1\"", windir);
        }

        public string GetCommandPromptCommandLine()
        {
            string s = "";
            // The lookup and fallback follow the same pattern as the file manager getter, under
            // this entry's own key.
            _dataService!.SettingsRepository.GetSetting("pathsAlternativeCommandPrompt", ref s);
            if (string.IsNullOrEmpty(s))
                s = GetDefaultCommandPromptCommandLine();
            return s;
        }

        public string GetDefaultCommandPromptCommandLine()
        {
            string systemFolder = Environment.GetFolderPath(Environment.SpecialFolder.System);
            // The command-prompt default takes no %1 argument. With a System folder of
            // C:\Windows\System32 it is "C:\Windows\System32\cmd.exe" with the quotes included.
            return string.Format("\"{0}\\cmd.exe\"", systemFolder);
        }

        /// <summary>
        /// The previewer has no built-in command, so GetFilePreviewerCommandLine returns ""
        /// whenever no alternative is stored.
        /// </summary>
        public string GetDefaultFilePreviewerCommandLine() => "";

        public string GetImageEditorCommandLine()
        {
            string s = "";
            _dataService!.SettingsRepository.GetSetting("pathsAlternativeImageEditor", ref s);
            if (string.IsNullOrEmpty(s))
                s = GetDefaultImageEditorCommandLine();
            return s;
        }

        public string GetDefaultImageEditorCommandLine()
        {
            string systemFolder = Environment.GetFolderPath(Environment.SpecialFolder.System);
            // The image editor default quotes both the executable path and the %1 placeholder, so
            // paths containing spaces stay whole.
            return string.Format("\"{0}\\mspaint.exe\" \"%1\"", systemFolder);
        }

        /// <summary>
        /// This is the same check with the last-run timestamp discarded.
        /// </summary>
        public bool IsIndexingComplete() => IsIndexingComplete(out _);

        public bool IsIndexingComplete(out DateTimeOffset indexingLastRun)
        {
            // The default DateTimeOffset has year 1. If the read leaves it untouched, the year
            // comparison fails and indexing reports not complete. Completion is decided only by
            // the stored timestamp's year reaching the constant in the comparison.
            indexingLastRun = new();
            _dataService!.SettingsRepository.GetSetting("indexingLastRun", ref indexingLastRun);
            return indexingLastRun.Year >= 2025;
        }

        public IEnumerable<string> GetIndexingFolders()
        {
            string list = "";
            // The drive fallback runs only when GetSetting returns false. A stored empty string
            // instead reaches the final split and yields no folders.
            if (_dataService!.SettingsRepository.GetSetting("indexingFolders", ref list))
            {
                // A value containing ';' is returned split on semicolons in stored order, without
                // sorting. Values written by SetIndexingFolders are line-feed-joined and take the
                // final split instead.
                if (list.IndexOf(';') > -1)
                    return list.Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            }
            else
            {
                // GetLogicalDriveStrings fills the buffer with null-terminated root paths followed
                // by an extra null, and returns the character count without that final null.
                const uint BUFSIZE = 512;
                char[] szLogicalDrives = new char[BUFSIZE];
                uint dwResult = 0;
                if ((dwResult = Cydenia.Interop.Shell.GetLogicalDriveStrings(BUFSIZE, szLogicalDrives)) > 0)
                {
                    int i = 0;
                    // Each null separator becomes '\n', and the walk stops at the separator at
                    // position dwResult - 1. For the buffer "C:\<0>D:\<0><0>", dwResult is 8:
                    // index 3 becomes '\n', index 7 becomes '\n', and since 7 + 1 >= 8 a null is
                    // written at index 8 and the loop breaks.
                    foreach (char c in szLogicalDrives)
                    {
                        if (c == '\0')
                        {
                            szLogicalDrives[i] = '\n';
                            if ((i + 1) >= (int)dwResult)
                            {
                                szLogicalDrives[i + 1] = '\0';
                                break;
                            }
                        }
                        i++;
                    }
                    // Get the literal strings.
                    list = new string(szLogicalDrives, 0, (int)dwResult);
                    // Sort drives.
                    var drives = list.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).OrderBy(it => it);
                    list = "";
                    foreach (var s in drives)
                    {
                        DriveInfo di = new DriveInfo(s);
                        // Only fixed drives are kept, so removable, network and optical drives are
                        // left out. The fallback list is rebuilt on each call and is not saved.
                        if (di.DriveType == DriveType.Fixed)
                        {
                            list += s;
                            list += "\n";
                        }
                    }
                }
            }
            // A stored line-feed list and the drive fallback both end here, split on '\n', trimmed
            // and sorted. Empty lines are dropped.
            return list.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).OrderBy(it => it);
        }

        public bool SetIndexingFolders(IEnumerable<string> list)
        {
            return _dataService!.SettingsRepository.AddUpdateSetting("indexingFolders", string.Join('\n', list));
        }

        public IEnumerable<string> GetIndexingFilesExcluded()
        {
            string list = "";
            _dataService!.SettingsRepository.GetSetting("indexingFilesExcluded", ref list);
            // Only line feeds separate entries here. A semicolon is kept inside an entry.
            return list.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        }

        public bool SetIndexingFilesExcluded(IEnumerable<string> list)
        {
            return _dataService!.SettingsRepository.AddUpdateSetting("indexingFilesExcluded", string.Join('\n', list));
        }

        public IEnumerable<string> GetIndexingFoldersExcluded()
        {
            string list = "";
            _dataService!.SettingsRepository.GetSetting("indexingFoldersExcluded", ref list);
            // Either semicolon or line-feed separated
            if (list.IndexOf(';') > -1)
                return list.Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            return list.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        }

        public bool SetIndexingFoldersExcluded(IEnumerable<string> list)
        {
            return _dataService!.SettingsRepository.AddUpdateSetting("indexingFoldersExcluded", string.Join('\n', list));
        }

        public IEnumerable<string> GetIndexingFoldersNotExcluded()
        {
            string list = "";
            _dataService!.SettingsRepository.GetSetting("indexingFoldersNotExcluded", ref list);
            // Like the excluded files list, this list splits only on line feeds.
            return list.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        }

        public bool SetIndexingFoldersNotExcluded(IEnumerable<string> list)
        {
            return _dataService!.SettingsRepository.AddUpdateSetting("indexingFoldersNotExcluded", string.Join('\n', list));
        }

        public void GetIndexingStandardFoldersExcluded(out int flags)
        {
            flags = 0;
            // The initial text names all four words, so a read that leaves it untouched excludes
            // every standard folder kind. A stored empty string gives 0, meaning nothing is
            // excluded.
            string list = "\"hidden\",\"system\",\"protected\",\"dot\"";
            _dataService!.SettingsRepository.GetSetting("indexingStandardFoldersExcluded", ref list);
            // Matching looks for the quoted word anywhere in the text, so order and separators do
            // not matter: "\"dot\",\"hidden\"" and "\"hidden\" \"dot\"" both give Hidden | Dot.
            if (list.Contains("\"hidden\""))
                flags |= (int)StandardFoldersSet.Hidden;
            if (list.Contains("\"system\""))
                flags |= (int)StandardFoldersSet.System;
            if (list.Contains("\"protected\""))
                flags |= (int)StandardFoldersSet.Protected;
            if (list.Contains("\"dot\""))
                flags |= (int)StandardFoldersSet.Dot;
        }

        /// <summary>
        /// Words are emitted in the fixed order hidden, system, protected, dot. list.Any() checks
        /// for characters already appended, so commas go only between words. For example, Hidden |
        /// Protected becomes "\"hidden\",\"protected\"", and 0 becomes "". Bits outside the four
        /// flags are ignored.
        /// </summary>
        public bool SetIndexingStandardFoldersExcluded(int flags)
        {
            string list = "";
            StandardFoldersSet set = (StandardFoldersSet)flags;

            if (set.HasFlag(StandardFoldersSet.Hidden))
            {
                if (list.Any())
                    list += ",";
                list += "\"hidden\"";
            }
            if (set.HasFlag(StandardFoldersSet.System))
            {
                if (list.Any())
                    list += ",";
                list += "\"system\"";
            }
            if (set.HasFlag(StandardFoldersSet.Protected))
            {
                if (list.Any())
                    list += ",";
                list += "\"protected\"";
            }
            if (set.HasFlag(StandardFoldersSet.Dot))
            {
                if (list.Any())
                    list += ",";
                list += "\"dot\"";
            }
            return _dataService!.SettingsRepository.AddUpdateSetting("indexingStandardFoldersExcluded", list);
        }

        public void GetIndexingStandardFilesExcluded(out int flags)
        {
            flags = 0;
            // As with folders, the initial text names both words, so a read that leaves it
            // untouched excludes hidden and system files, while a stored empty string excludes
            // neither.
            string list = "\"hidden\",\"system\"";
            _dataService!.SettingsRepository.GetSetting("indexingStandardFilesExcluded", ref list);
            if (list.Contains("\"hidden\""))
                flags |= (int)StandardFilesSet.Hidden;
            if (list.Contains("\"system\""))
                flags |= (int)StandardFilesSet.System;
        }

        /// <summary>
        /// The file flags are built the same way, in the order hidden then system. Hidden | System
        /// gives "\"hidden\",\"system\"" and 0 stores an empty string.
        /// </summary>
        public bool SetIndexingStandardFilesExcluded(int flags)
        {
            string list = "";
            StandardFilesSet set = (StandardFilesSet)flags;

            if (set.HasFlag(StandardFilesSet.Hidden))
            {
                if (list.Any())
                    list += ",";
                list += "\"hidden\"";
            }
            if (set.HasFlag(StandardFilesSet.System))
            {
                if (list.Any())
                    list += ",";
                list += "\"system\"";
            }
            return _dataService!.SettingsRepository.AddUpdateSetting("indexingStandardFilesExcluded", list);
        }

        /// <summary>
        /// Twelve window, deskbar and pane layout keys are deleted. The DeleteSetting results are
        /// not inspected, so the method returns true in every case. SettingsGeneralViewModel is not
        /// reloaded here, so its ShowDeskbar keeps the old value until LoadSettingsGeneralViewModel
        /// runs again.
        /// </summary>
        public bool ResetLayouts()
        {
            _dataService!.SettingsRepository.DeleteSetting("mainWindowStayOnTop");
            _dataService!.SettingsRepository.DeleteSetting("mainWindowAutoHide");
            _dataService!.SettingsRepository.DeleteSetting("mainWindowMaximized");
            _dataService!.SettingsRepository.DeleteSetting("mainWindowRectNormal");
            _dataService!.SettingsRepository.DeleteSetting("previewWindowStayOnTop");
            _dataService!.SettingsRepository.DeleteSetting("previewWindowRectNormal");
            _dataService!.SettingsRepository.DeleteSetting("deskbarStayOnTop");
            _dataService!.SettingsRepository.DeleteSetting("deskbarRectNormal");
            _dataService!.SettingsRepository.DeleteSetting("deskbarAutoSlide");
            _dataService!.SettingsRepository.DeleteSetting("deskbarVisible");
            _dataService!.SettingsRepository.DeleteSetting("tagsPaneJson");
            _dataService!.SettingsRepository.DeleteSetting("notePaneJson");
            return true;
        }
    }
}
