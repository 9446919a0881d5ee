namespace Cydenia.Dialogs;
/// <summary>
/// Filename is the only member and also the default value 0.
/// </summary>
public enum InputDialogValidationType
{
    Filename
}
