/*
 * Lists the button sets a message box can show and the results it can return, with Cancel as the
 * default value 0.
 */
using Microsoft.UI;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Media;
namespace Cydenia.Dialogs;
public enum MessageBoxType
{
    Ok,
    OkCancel,
    YesNo,
    YesNoCancel
}
public enum MessageBoxResult
{
    Cancel,
    No,
    Yes,
    Ok
}
