/*
 * A dialog for editing a list of paths, one per line, in a text box, used for three modes:
 * excluded folders, folders excluded except, and excluded files. The constructor loads the list
 * and sets captions by mode. The add button opens a file or folder picker and inserts the chosen
 * path as a new line after the caret's line. On the primary button, the text is split back into
 * the public List.
 */
using Cydenia.Extensions;
using Cydenia.Model;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Windows.Storage.Pickers;
using WinRT.Interop;

namespace Cydenia.Dialogs;

public sealed partial class IncludeExcludeDialog : ContentDialog
{
    /// <summary>
    /// Stays null until the primary button is clicked, so callers should read it only after that
    /// path.
    /// </summary>
    public List<string> List;

    /// <summary>
    /// Picks the captions in the constructor and, in AddButton_Click, whether a file picker (2) or
    /// a folder picker (any other value) opens.
    /// </summary>
    private int _mode;

    public IncludeExcludeDialog(UIElement parent, IEnumerable<string> list, int mode)
    {
        XamlRoot = parent.XamlRoot;
        _mode = mode;
        InitializeComponent();
        // Lines are joined with "\r\n", but the editing code below and the split on save treat
        // '\r' alone as the line break.
        ListTextBox.Text = string.Join("\r\n", list);

        // 0 = exclude
        // 1 = exclude except
        // 2 = exclude files
        switch (mode)
        {
            // A mode other than 0, 1 or 2 matches no case, so the constructor sets no title,
            // button text or instructions.
            case 0:

                Title = "Caption_Indexing_ExcludeFolders".GetResourceString();
                AddButton.Content = "Caption_AddFolder".GetResourceString();

                InstructionsTextBlock.Text = "Message_Indexing_IncludeExclude_Folders".GetResourceString();

                break;

            case 1:

                Title = "Caption_Indexing_ExcludeFoldersExcept".GetResourceString();
                AddButton.Content = "Caption_AddFolder".GetResourceString();

                InstructionsTextBlock.Text = "Message_Indexing_IncludeExclude_Folders".GetResourceString();

                break;

            case 2:

                Title = "Caption_Indexing_ExcludeFiles".GetResourceString();
                AddButton.Content = "Caption_AddFile".GetResourceString();

                InstructionsTextBlock.Text = "Message_Indexing_IncludeExclude_Files".GetResourceString();

                break;
        }
    }

    private void ContentDialog_PrimaryButtonClick(ContentDialog sender, ContentDialogButtonClickEventArgs args)
    {
        // TrimEntries strips whitespace, which includes any '\n' left after splitting on '\r'.
        // RemoveEmptyEntries then drops blank lines, so "a\r\n\r\nb" yields ["a", "b"].
        List = ListTextBox.Text.Split('\r', System.StringSplitOptions.RemoveEmptyEntries | System.StringSplitOptions.TrimEntries).ToList();
    }

    private async void AddButton_Click(object sender, RoutedEventArgs e)
    {
        string path = "";

        if (_mode == 2)
        {
            // Each Begin call is matched by its End call once the picker returns, including when
            // the user cancels.
            FileOpenPicker picker = Globals.App.MainWindow.BeginFileOpenPicker();
            InitializeWithWindow.Initialize(picker, Globals.App.MainWindow.Handle);
            picker.ViewMode = PickerViewMode.List;
            picker.FileTypeFilter.Add("*");

            var file = await picker.PickSingleFileAsync();

            if (file != null)
            {
                path = file.Path;
            }

            Globals.App.MainWindow.EndFileOpenPicker();
        }
        else
        {
            FolderPicker picker = Globals.App.MainWindow.BeginFolderPicker();
            InitializeWithWindow.Initialize(picker, Globals.App.MainWindow.Handle);
            picker.SuggestedStartLocation = PickerLocationId.DocumentsLibrary;
            picker.FileTypeFilter.Add("*");

            var folder = await picker.PickSingleFolderAsync();

            if (folder != null)
            {
                path = folder.Path;
            }

            Globals.App.MainWindow.EndFolderPicker();
        }

        // A cancelled picker leaves path empty, so the text box is left unchanged.
        if (!string.IsNullOrEmpty(path))
        {
            string text = ListTextBox.Text;

            int insertIndex = ListTextBox.SelectionStart;

            if (insertIndex >= 0)
            {
                StringBuilder sb = new(text);

                int nextNewlineIndex = 0;

                // see if the caret is on the last postion of a line and shift it if it is

                if (insertIndex > 0 && insertIndex <= text.Length && text[insertIndex - 1] == '\r')
                {
                    // With text "a\r" and the caret at 2, the index moves back to 1. The '\r'
                    // found there makes the insert give "a\rP\r" rather than leaving a blank line.
                    insertIndex--;
                }

                // find index of next end of line
                nextNewlineIndex = text.IndexOf('\r', insertIndex);

                // For text "a\rb" with the caret inside "b", no '\r' follows, so nextNewlineIndex
                // becomes 3 and the result is "a\rb\rP\r".
                if (nextNewlineIndex < 0)
                {
                    // if no end of line found at pos or after, that means we are inserting at the end of the text
                    nextNewlineIndex = text.Length;

                    // For empty text, nextNewlineIndex becomes -1 so that the caret calculation
                    // below still lands at the end of the path.
                    if (text.Length > 0)
                        sb.Append('\r');
                    else
                        nextNewlineIndex--; // no line break goes before the path

                    sb.Append(path);
                    sb.Append('\r');
                }
                else
                {
                    // if there is already an end of line character after the caret then we are inserting in the middle
                    sb.Insert(nextNewlineIndex + 1, path + "\r");
                }

                ListTextBox.Text = sb.ToString();

                // The caret goes to the end of the inserted path. For "a\rP\rb", nextNewlineIndex
                // is 1, so the caret lands at 2 + P.Length. For empty text it lands at 0 +
                // P.Length.
                ListTextBox.SelectionStart = nextNewlineIndex + 1 + path.Length;
            }
        }
    }
}
