namespace Cydenia;

/// <summary>
/// Names, limits and defaults shared by the program.
/// </summary>
public static class AppConstants
{
    public const string APP_NAME = "Cydenia";
    public const string COMPANY_NAME = "Rennoza";

    public const int MAJOR_VERSION = 1;
    public const int MINOR_VERSION = 0;
    public const int BUILD_NUMBER = 0;

    /// <summary>
    /// {0} is the path of the database file.
    /// </summary>
    public const string CONNECTION_STRING = "Data Source={0}";
    public const string DATA_FILE_NAME = "cydenia.db";
    public const string DATA_FILE_NAME_CLIPS = "cydeniaClips.db";

    public const string PROGRAM_INI = "program.ini";
    public const string SETTINGS_INI = "settings.ini";
    public const string PORTABLE_DATA_FOLDER_NAME = "Data";

    /// <summary>
    /// The indexing helper program in the Service folder, and the shared memory it reads.
    /// </summary>
    public const string SERVICE_EXE_NAME = "CydeniaService.exe";
    public const string SHAREDMEMORY_NAME = "CydeniaSharedMemory";
    public const int SHAREDMEMORY_SIZE = 1048576;

    public const string THEME_LIGHT = "light";
    public const string THEME_DARK = "dark";

    /// <summary>
    /// Days between checks for updates.
    /// </summary>
    public const int CHECKFORUPDATES_DURATION = 30;

    public const int CLIPBOARD_MAXCLIPS_DEFAULT = 250;

    /// <summary>
    /// Clipboard format that marks the program's own clipboard writes.
    /// </summary>
    public const string CLIPBOARD_FORMAT_CLIP = "CydeniaClip";

    /// <summary>
    /// Keywords that stand for the recent list and the pinned list instead of a search. No '#' in
    /// front: LookupResources sorts a search starting with '#' as a tag search, by name.
    /// </summary>
    public const string RECENT_TAG_NAME = "<recent>";
    public const string PINNED_TAG_NAME = "<pinned>";

    public const int MAX_RESULTS_RECENT = 500;
    public const int MAX_RESULTS_PINNED = 500;
    public const int MAX_EXISTENCE_CHECK = 100;

    public const int MAX_DISPLAYNAME_LIMIT = 100;
    public const int MAX_EXCERPT_TOOLTIP_LIMIT = 500;
    public const int MAX_NOTE_LIMIT = 1000;

    public const string OPEN_SHORTCUT_PREFIX = "Ctrl+";
    public const string OPEN_SHORTCUT_TIP = "Ctrl+Num";

    public const int MAINWINDOW_WIDTH = 800;
    public const int MAINWINDOW_HEIGHT = 600;
    public const int PREVIEWWINDOW_WIDTH = 600;
    public const int PREVIEWWINDOW_HEIGHT = 600;
    public const int DESKBARWINDOW_WIDTH = 48;
    public const int DESKBARWINDOW_HEIGHT = 400;
}
