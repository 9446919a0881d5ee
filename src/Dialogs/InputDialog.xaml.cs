/*
 * A dialog that asks for one line of text under a given title and label. For the file-system-name
 * validation type, it attaches a regex to the text box through the toolkit's TextBoxExtensions. On
 * each text change it reads the toolkit's validity flag and shows an empty-input or invalid-input
 * message. Escape closes the dialog.
 */
using CommunityToolkit.WinUI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using System;
using Cydenia.Extensions;
using Windows.System;

namespace Cydenia.Dialogs;

public sealed partial class InputDialog : ContentDialog
{
    public string Label { get; set; }
    public string Input { get; set; }
    /// <summary>
    /// Stays null for any validation type other than FileSystemObjectName, which turns off the
    /// check in InputTextBox_TextChanged.
    /// </summary>
    public string ValidationRegex { get; set; }

    public InputDialog(string title, string inputLabel, InputDialogValidationType validationType, UIElement parent)
    {
        XamlRoot = parent.XamlRoot;

        Title = title;
        Label = inputLabel;

        // The pattern requires the first character to be non-whitespace, followed by one or more
        // characters outside \ / : * ? " < > |. So " x" and "a:b" fail, while "my file" passes.
        if (validationType == InputDialogValidationType.FileSystemObjectName)
        {
            // https://stackoverflow.com/questions/6730676/using-regex-to-validate-disallowed-characters#answer-18201940
            // https://learn.microsoft.com/en-us/troubleshoot/windows-client/admin-development/naming-file-folder-restrictions
            // https://stackoverflow.com/questions/1976007/what-characters-are-forbidden-in-windows-and-linux-directory-names#answer-31976060
            // https://stackoverflow.com/questions/62771/how-do-i-check-if-a-given-string-is-a-legal-valid-file-name-under-windows#answer-11636052
            // https://stackoverflow.com/questions/9532499/check-whether-a-path-is-valid-in-c-sharp-without-throwing-exceptions#answer-62743594
            // https://stackoverflow.com/questions/20327425/how-to-check-if-a-string-is-a-valid-windows-directory-folder-path#answer-31976060
            ValidationRegex = @"^(?=[\S])[^\\\/:*?""<>|]+$";
        }

        // ValidationRegex is set before this call, so it already holds its value when the XAML
        // content is created.
        InitializeComponent();

        // An attached property from TextBoxExtensions that sets the pattern GetIsValid checks the
        // text against.
        InputTextBox.SetValue(TextBoxExtensions.RegexProperty, ValidationRegex);

        InputTextBox.TextChanged += InputTextBox_TextChanged;
    }

    private async void ContentDialog_PrimaryButtonClick(ContentDialog sender, ContentDialogButtonClickEventArgs args)
    {
    }

    private void ContentDialog_PreviewKeyUp(object sender, KeyRoutedEventArgs e)
    {
        // The dialog is also closed on the key-up of Escape.
        if (e.Key == VirtualKey.Escape) this.Hide();
    }

    private void InputTextBox_TextChanged(object sender, TextChangedEventArgs e)
    {
        // No validation message is shown unless a pattern was set.
        if (!string.IsNullOrEmpty(ValidationRegex))
        {
            string input = InputTextBox.Text.Trim();

            if (!InputTextBox.GetIsValid())
            {
                // The message for an empty entry uses the label in lower case, while the message
                // for invalid characters keeps the label as given.
                if (string.IsNullOrEmpty(input))
                {
                    MsgLabel.Text = string.Format("Error_Input_Empty".GetResourceString(), Label.ToLower());
                }
                else
                {
                    MsgLabel.Text = string.Format("Error_Input_Invalid".GetResourceString(), Label);
                }
            }
            else
            {
                MsgLabel.Text = "";
            }
        }
    }
}
