/*
 * Checks, against a fresh copy of the data template in a temporary folder, that the tags offered
 * for a hash search are exactly the ones whose hash path then finds the tagged file. The
 * constructor opens the copy before each test, and Dispose closes the connection, clears the
 * connection pool and deletes the folder.
 */
using Cydenia.Data;
using Cydenia.Extensions;
using Cydenia.Model;
using Microsoft.Data.Sqlite;
using Xunit;

namespace Cydenia.Tests;

/// <summary>
/// The rules the controls and dialogs rest on that run without a window, over a copy of the
/// shipped data template.
/// </summary>
[Collection("Repositories")]
public class ControlsDialogsTests : IDisposable
{
    private readonly string _folder = Directory.CreateTempSubdirectory("cydenia").FullName;
    private readonly SqliteConnection _data;
    private readonly FilesRepository _files;

    public ControlsDialogsTests()
    {
        var path = Path.Combine(_folder, AppConstants.DATA_FILE_NAME);
        File.Copy(Path.Combine(AppContext.BaseDirectory, "Service", "Templates", AppConstants.DATA_FILE_NAME), path);
        _data = new SqliteConnection(string.Format(AppConstants.CONNECTION_STRING, path));
        _data.Open();
        _data.EnableWalMode();
        _files = new FilesRepository(_data);
    }

    public void Dispose()
    {
        _data.Dispose();
        // Pooled connections can keep the database file open, so the pool is cleared before the
        // folder is deleted.
        SqliteConnection.ClearAllPools();
        Directory.Delete(_folder, true);
    }

    [Fact]
    public void HashTagSelectsTheTagsThatAHashSearchNames()
    {
        var work = new Tag { Name = "Work", Category = ResourceCategory.Files };
        _files.AddUpdateTag(work);
        var reports = new Tag { Name = "Reports", ParentId = work.Id, Category = ResourceCategory.Files };
        _files.AddUpdateTag(reports);
        // A saved keyword search whose text also holds "rep"; the assertion below needs it kept
        // out of the offer, which the Type check does.
        _files.AddUpdateTag(new Tag { Keywords = "report -draft", Category = ResourceCategory.Files, Type = TagType.KeywordsTag, UsedOn = DateTimeOffset.UtcNow });
        var file = new Resource { FolderId = _files.AddUpdateContainingFolder(@"C:\W", false), Name = "q1.docx", Recent = true, Category = ResourceCategory.Files };
        _files.AddUpdateFileFolder(file);
        _files.TagResource(file, reports);

        // FileSearchControl's suggestions for "#rep": the tags of type HashTag whose path holds the word.
        var tags = _files.GetTags(ResourceCategory.Files, TagType.RegularTag).Concat(_files.GetTags(ResourceCategory.Files, TagType.KeywordsTag));
        var offered = tags.Where(t => t.Type == TagType.HashTag && t.Path.ToLower().Contains("rep")).ToList();

        // Work's path "Work" lacks "rep", so only its child is offered, and under its full path
        // "#Work/Reports" rather than its own name.
        Assert.Equal(new[] { "#Work/Reports" }, offered.Select(t => t.HashPath));
        Assert.Equal("q1.docx", _files.GetResourcesByKeywords(TabType.FilesTab, offered[0].HashPath, null)!.Single().Name);
    }
}
