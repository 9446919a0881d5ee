/*
 * Names the columns of the settings, sub-clip, website and file/folder tables. Implicit values run
 * 0, 1, 2 in declaration order, so reordering members changes any index derived from them.
 */
namespace Cydenia.Data;
public enum SettingsTableColumns
{
    Settings_Key,
    Settings_Value,
    Settings_ObjectId,
    Settings_ModifiedOn
}
public enum SubClipsTableColumns
{
    Id,
    ClipId,
    BlobData,
    Format,
    FormatName,
    Pick,
    BlobSize
}
public enum WebsitesTableColumns
{
    Id,
    Name,
    IndexedAddress,
    Bookmark,
    Source,
    Note,
    UsageCount,
    AddedOn,
    UpdatedOn,
    AccessedOn,
    IconId,
    Parameters
}
public enum FilesFoldersTableColumns
{
    Id,
    FolderId,
    Name,
    Folder,
    Recent,
    Source,
    Note,
    UsageCount,
    Hidden,
    Protected,
    System,
    AddedOn,
    UpdatedOn,
    AccessedOn,
    Size,
    ModifiedOn,
    Pinned
}
