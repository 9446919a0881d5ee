/*
 * Command codes start at 1, so 0 matches none; DeleteFileFolder is 2.
 */
namespace Cydenia.Services
{
    public enum ServiceCommandType
    {
        AddUpdateFileFolder = 1,
        DeleteFileFolder,
        RenameFileFolder,
        UpdateFileFolder_AccessedOn,
        GetActivationInfo,
        ActivateApp
    };
}
