/*
 * Holds the fixed string keys that name the application's settings, grouped by a prefix for the
 * area each belongs to. The areas are general, deskbar, main and preview windows, hotkeys,
 * indexing, websites, alternative paths, layouts, clipboard, find-in scopes, panes, fosw and tips.
 * Each value is spelled exactly like its constant's name, so nameof on a constant gives the same
 * text as the constant.
 */
namespace Cydenia.Data;
/// <summary>
/// The class is static and holds only const fields, so each key is a compile-time literal copied
/// into every place that uses it. Changing a value therefore means rebuilding those callers as
/// well.
/// </summary>
public static class SettingKey
{
    /// <summary>
    /// Keys starting with "general" cover app-wide behaviour rather than one window or feature.
    /// </summary>
    public const string generalRunAtStartup = "generalRunAtStartup";
    public const string generalShowTrayIcon = "generalShowTrayIcon";
    public const string generalClearKeywordsOnClose = "generalClearKeywordsOnClose";
    public const string generalSearchOnEnterKey = "generalSearchOnEnterKey";
    public const string generalCheckForUpdatesDuration = "generalCheckForUpdatesDuration";
    /// <summary>
    /// This key and the duration key above share the generalCheckForUpdates prefix and differ only
    /// in their suffix.
    /// </summary>
    public const string generalCheckForUpdatesLastChecked = "generalCheckForUpdatesLastChecked";
    public const string generalAppLocked = "generalAppLocked";
    public const string generalTextSize = "generalTextSize";
    public const string generalProductVersionNumber = "generalProductVersionNumber";
    public const string generalTheme = "generalTheme";
    public const string deskbarVisible = "deskbarVisible";
    public const string deskbarAutoSlide = "deskbarAutoSlide";
    public const string deskbarStayOnTop = "deskbarStayOnTop";
    public const string deskbarTransparency = "deskbarTransparency";
    /// <summary>
    /// The RectNormal suffix also appears for the main window and the preview window, so each of
    /// the three windows gets its own rect key.
    /// </summary>
    public const string deskbarRectNormal = "deskbarRectNormal";
    public const string mainWindowStayOnTop = "mainWindowStayOnTop";
    public const string mainWindowAutoHide = "mainWindowAutoHide";
    public const string mainWindowMaximized = "mainWindowMaximized";
    public const string mainWindowRectNormal = "mainWindowRectNormal";
    public const string mainWindowDockedSize = "mainWindowDockedSize";
    public const string mainWindowZoomLevel = "mainWindowZoomLevel";
    public const string previewWindowRectNormal = "previewWindowRectNormal";
    public const string previewWindowStayOnTop = "previewWindowStayOnTop";
    /// <summary>
    /// hotkeysUseAppHotkey is separate from hotkeysApp, so the on/off switch and the app hotkey
    /// value live under different keys.
    /// </summary>
    public const string hotkeysUseAppHotkey = "hotkeysUseAppHotkey";
    public const string hotkeysApp = "hotkeysApp";
    public const string hotkeysFiles = "hotkeysFiles";
    public const string hotkeysFolders = "hotkeysFolders";
    public const string hotkeysClipboard = "hotkeysClipboard";
    public const string hotkeysPasteClip = "hotkeysPasteClip";
    public const string indexingStartTime = "indexingStartTime";
    public const string indexingLastRun = "indexingLastRun";
    public const string indexingHideSystemFoldersContent = "indexingHideSystemFoldersContent";
    public const string indexingHideHiddenFilesFolders = "indexingHideHiddenFilesFolders";
    public const string indexingHideProtectedOSFiles = "indexingHideProtectedOSFiles";
    /// <summary>
    /// The included and excluded folder keys differ only by the Excluded suffix, so a misspelt
    /// value could silently point at the wrong list's key.
    /// </summary>
    public const string indexingFolders = "indexingFolders";
    public const string indexingFoldersExcluded = "indexingFoldersExcluded";
    public const string websitesIndexBookmarks = "websitesIndexBookmarks";
    public const string websitesIndexHistory = "websitesIndexHistory";
    public const string websitesFindIn = "websitesFindIn";
    public const string pathsAlternativeFileManager = "pathsAlternativeFileManager";
    public const string pathsAlternativeCommandPrompt = "pathsAlternativeCommandPrompt";
    public const string pathsAlternativePreviewer = "pathsAlternativePreviewer";
    public const string pathsAlternativeImageEditor = "pathsAlternativeImageEditor";
    /// <summary>
    /// There is one layout key per result kind: files, folders, programs, websites and clipboard.
    /// </summary>
    public const string layoutFiles = "layoutFiles";
    public const string layoutFolders = "layoutFolders";
    public const string layoutPrograms = "layoutPrograms";
    public const string layoutWebsites = "layoutWebsites";
    public const string layoutClipboard = "layoutClipboard";
    public const string clipboardMaxClips = "clipboardMaxClips";
    public const string clipboardMonitor = "clipboardMonitor";
    public const string clipboardAppsExcluded = "clipboardAppsExcluded";
    public const string clipboardIgnorePasswords = "clipboardIgnorePasswords";
    public const string filesFindIn = "filesFindIn";
    public const string foldersFindIn = "foldersFindIn";
    /// <summary>
    /// Only these two pane keys carry the Json suffix.
    /// </summary>
    public const string tagsPaneJson = "tagsPaneJson";
    public const string notePaneJson = "notePaneJson";
    public const string foswAutoShow = "foswAutoShow";
    public const string foswIntegrate = "foswIntegrate";
    /// <summary>
    /// This is the only key with the showTip prefix.
    /// </summary>
    public const string showTipSearchOptions = "showTipSearchOptions";
}
