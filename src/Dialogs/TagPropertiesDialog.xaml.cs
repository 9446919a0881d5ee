/*
 * A dialog for editing a tag's name and color and, for a new tag, whether it nests under the given
 * parent tag. The constructor fills the controls from the tag and snapshots its values. The
 * primary-button handler copies the control values onto the tag and saves them through
 * DataService, and the dialog closes only if that save returns nonzero. The Closed handler puts
 * the snapshot back for any result other than Primary.
 */
using System;
using CommunityToolkit.WinUI;
using Cydenia.Extensions;
using Cydenia.Model;
using Cydenia.Services;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace Cydenia.Dialogs;

public sealed partial class TagPropertiesDialog : ContentDialog
{
    private Tag _parentTag;

    public Tag TheTag { get; set; }

    public TagPropertiesDialog(Tag currentTag, Tag parentTag, bool nested, UIElement parent)
    {
        XamlRoot = parent.XamlRoot;
        TheTag = currentTag;
        _parentTag = parentTag;

        InitializeComponent();

        // A tag without its own color shows the global default color in the picker.
        ColorPickerButton.SelectedColor = !currentTag.ColorSet ? Globals.DefaultTagColor : currentTag.Color;

        ColorCheckBox.IsChecked = currentTag.ColorSet;

        if (parentTag == null)
        {
            NestedCheckBox.Visibility = Visibility.Collapsed;
        }
        else
        {
            // The checkbox's content acts as a format string, with the parent's name filling its
            // {0} placeholder.
            NestedCheckBox.Content = string.Format($"{NestedCheckBox.Content}", parentTag.Name);
            NestedCheckBox.IsChecked = nested;
        }
        // Nesting can only be changed for a new tag (Id 0), since the save handler sets ParentId
        // only in that case.
        NestedCheckBox.IsEnabled = currentTag.Id == 0;

        TagNameTextBox.TextChanged += TagNameTextBox_TextChanged;

        // A rejected save leaves the edited values on the tag; closing without a save puts the
        // tag's own back.
        var (name, parentId, colorSet, color) = (currentTag.Name, currentTag.ParentId, currentTag.ColorSet, currentTag.Color);
        Closed += (sender, args) =>
        {
            if (args.Result != ContentDialogResult.Primary)
            {
                (currentTag.Name, currentTag.ParentId, currentTag.ColorSet, currentTag.Color) = (name, parentId, colorSet, color);
            }
        };
    }

    private void ContentDialog_PrimaryButtonClick(ContentDialog sender, ContentDialogButtonClickEventArgs args)
    {
        // Cancelling first keeps the dialog open on every early return below.
        args.Cancel = true;
        
        if (!TextBoxExtensions.GetIsValid(TagNameTextBox)) return;
        var ds = App.DiServiceProvider.GetService<DataService>();
        if (ds == null) return;

        var msg = "";
        var fSuccess = false;
        // The new name is written to the tag before any check; a failed check leaves the edited
        // name on TheTag until the dialog closes.
        TheTag.Name = TagNameTextBox.Text;


        if (string.IsNullOrEmpty(msg))
        {
            // The repository is chosen by the tag's category, and a nonzero result means the name
            // is already taken.
            if ((TheTag.Category == ResourceCategory.Clipboard ? ds.ClipsRepository : (Data.BaseRespository)ds.FilesRepository).FindTagByDuplicateName(TheTag) != 0)
            {
                msg = "Error_Tags_TagNameAlreadyExists".GetResourceString();
            }
     
            if (TheTag.Id == 0)
            {
                // The parent's Id is used only when the box is ticked and a parent exists;
                // otherwise ParentId becomes 0.
                if (NestedCheckBox.IsChecked.GetValueOrDefault() && _parentTag != null)
                {
                    TheTag.ParentId = _parentTag.Id;
                }
                else
                {
                    TheTag.ParentId = 0;
                }
            }

            TheTag.ColorSet = ColorCheckBox.IsChecked.GetValueOrDefault();
            TheTag.Color = ColorPickerButton.SelectedColor;
        }


        if (!string.IsNullOrEmpty(msg))
        {
            MsgLabel.Text = msg;
        }
        else if (ds.AddUpdateTag(TheTag) != 0)
        {
            fSuccess = true;
        }

        // If AddUpdateTag returns zero, the dialog stays open without any message.
        args.Cancel = !fSuccess;
    }

    private void ContentDialog_Loaded(object sender, RoutedEventArgs e)
    {
        // Selecting the whole name lets typing replace it at once.
        TagNameTextBox.SelectAll();
    }
    
    private void TagNameTextBox_TextChanged(object sender, TextChangedEventArgs e)
    {
        // Trimming makes a whitespace-only name report as empty rather than invalid.
        var lbl = TagNameTextBox.Text.Trim();

        if (!TextBoxExtensions.GetIsValid(TagNameTextBox))
        {
            if (string.IsNullOrEmpty(lbl))
            {
                MsgLabel.Text = "Error_Tags_NameIsEmpty".GetResourceString();
            }
            else
            {
                MsgLabel.Text = "Error_Tags_NameInvalid".GetResourceString();
            }
            return;
            
        }

        // A valid name also clears any duplicate-name message left by an earlier save attempt.
        MsgLabel.Text = "";
    }

}
