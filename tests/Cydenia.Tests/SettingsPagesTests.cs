using System.Runtime.CompilerServices;
using Cydenia.Data;
using Cydenia.Services;
using Microsoft.Data.Sqlite;
using Xunit;

namespace Cydenia.Tests;

/// <summary>
/// What the settings pages save through SettingsService that ServicesTests does not reach: the
/// indexing page's folders not excluded.
/// </summary>
public class SettingsPagesTests : IDisposable
{
    private readonly string _dir = Directory.CreateTempSubdirectory("cydenia").FullName;

    public void Dispose()
    {
        SqliteConnection.ClearAllPools();
        Directory.Delete(_dir, true);
    }

    [Fact]
    public void IndexingSettings_LoadAndSaveTheFoldersNotExcluded()
    {
        var path = Path.Combine(_dir, AppConstants.DATA_FILE_NAME);
        File.Copy(Path.Combine(AppContext.BaseDirectory, "Service", "Templates", AppConstants.DATA_FILE_NAME), path);
        using var conn = new SqliteConnection(string.Format(AppConstants.CONNECTION_STRING, path));
        conn.Open();
        // IniService gives the Advanced settings their data folder only; reading the ini files is
        // ServicesTests' part, so it is left unread here.
        var ds = new DataService { SettingsRepository = new SettingsRepository(conn), IniService = (IniService)RuntimeHelpers.GetUninitializedObject(typeof(IniService)) };
        // Without this key the default asks Windows for the fixed drives.
        ds.SettingsRepository.AddUpdateSetting("indexingFolders", @"C:\");
        ds.SettingsRepository.AddUpdateSetting("indexingFoldersNotExcluded", "C:\\a\\.keep\n C:\\b\\.keep \n");

        var s = new SettingsService(ds);
        Assert.Equal(new[] { @"C:\a\.keep", @"C:\b\.keep" }, s.SettingsIndexingViewModel!.FoldersNotExcluded);

        s.SettingsIndexingViewModel.FoldersNotExcluded.RemoveAt(0);
        s.SettingsIndexingViewModel.Modified = true;
        s.SaveSettingsIndexingViewModel();
        Assert.Equal(new[] { @"C:\b\.keep" }, new SettingsService(ds).SettingsIndexingViewModel!.FoldersNotExcluded);
    }
}
