/*
 * Names two dialog outcomes, with None as the default value 0.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Windows.Foundation;
namespace Cydenia.Dialogs;
public enum ContentDialogResultCustom
{
    None,
    ShowActivateDialog
}
