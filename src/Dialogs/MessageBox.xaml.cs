/*
 * Shows a modal message dialog and reports which button the user pressed. Show sets the button
 * captions for the given MessageBoxType, puts the message into msgTextBox, and awaits ShowAsync.
 * It then maps the ContentDialogResult to a MessageBoxResult.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using System;
using System.Collections.Immutable;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Globalization.NumberFormatting;

namespace Cydenia.Dialogs;

public sealed partial class MessageBox : ContentDialog
{
    public MessageBox()
    {
        this.InitializeComponent();

    }
    /// <summary>
    /// The parent element supplies the XamlRoot, which WinUI needs before a ContentDialog can be
    /// shown.
    /// </summary>
    public static async Task<MessageBoxResult> Show(string msg, string title, MessageBoxType type, UIElement parent)
    {
        var messageBox = new MessageBox()
        {
            Title = title,
            XamlRoot = parent.XamlRoot
        };
        // ContentDialog shows only buttons whose text is set, so the Ok type gets a single button.
        switch (type)
        {
            case MessageBoxType.Ok:
                messageBox.PrimaryButtonText = "OK";
                break;
            case MessageBoxType.OkCancel:
                messageBox.PrimaryButtonText = "OK";
                messageBox.CloseButtonText = "Cancel";
                break;
            case MessageBoxType.YesNo:
            case MessageBoxType.YesNoCancel:
                messageBox.PrimaryButtonText = "Yes";
                messageBox.SecondaryButtonText = "No";
                // YesNo and YesNoCancel share the Yes and No captions; only YesNoCancel adds a
                // close button.
                if (type == MessageBoxType.YesNoCancel)
                    messageBox.CloseButtonText = "Cancel";
                break;
        }

        messageBox.msgTextBox.Text = msg;


        var result = await messageBox.ShowAsync();
        // Cancel is the fallback for any result value not matched below.
        MessageBoxResult r = MessageBoxResult.Cancel;
        switch (result)
        {
            // None comes from the close button or from dismissing the dialog without a button,
            // such as with Escape.
            case ContentDialogResult.None:
                r = MessageBoxResult.Cancel;
                break;
            case ContentDialogResult.Primary:
                if (type == MessageBoxType.Ok || type == MessageBoxType.OkCancel)
                {
                    r = MessageBoxResult.Ok;
                }
                if (type == MessageBoxType.YesNo || type == MessageBoxType.YesNoCancel)
                {
                    r = MessageBoxResult.Yes;
                }
                break;

            case ContentDialogResult.Secondary:
                // Secondary text is set only for the Yes/No types, so this result means No.
                r = MessageBoxResult.No;
                break;
        }
        return r;
    }
}
