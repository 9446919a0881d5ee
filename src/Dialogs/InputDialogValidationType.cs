namespace Cydenia.Dialogs;
/// <summary>
/// Filename is the default value 0; FileSystemObjectName is another name for it.
/// </summary>
public enum InputDialogValidationType
{
    Filename,
    FileSystemObjectName = Filename
}
