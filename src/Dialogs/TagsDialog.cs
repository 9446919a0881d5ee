using System.Collections.Generic;
using System.Linq;
using Cydenia.Extensions;
using Cydenia.Model;
using Cydenia.Services;
using Cydenia.ViewModel;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace Cydenia.Dialogs;

/// <summary>
/// Edits the regular tags of the given items. The tab category's tags are listed, checked when
/// every item carries them. On OK a tag that was checked and is no longer is removed from all the
/// items, a checked tag is added to all of them, and the tag paths typed in the box (separated by
/// ';') are created, shown in the tags tree and added as well.
/// </summary>
public sealed partial class TagsDialog : ContentDialog
{
    private readonly List<ResourceItemViewModel> _resources;
    private readonly DataService _dataService;
    private readonly ListView _tagsListView;
    private readonly TextBox _newTagsTextBox;
    private readonly List<Tag> _commonTags;

    public CategoryViewModel ViewModel { get; }

    public TagsDialog(IEnumerable<ResourceItemViewModel> resources, CategoryViewModel viewModel, UIElement parent)
    {
        XamlRoot = parent.XamlRoot;
        ViewModel = viewModel;
        _resources = resources.ToList();
        _dataService = App.DiServiceProvider.GetService<DataService>();

        Title = "Title_EditTags".GetResourceString();
        PrimaryButtonText = "Button_OK".GetResourceString();
        CloseButtonText = "Button_Cancel".GetResourceString();
        DefaultButton = ContentDialogButton.Primary;

        var categoryTags = ViewModel.Tab.Category == ResourceCategory.Clipboard ? _dataService.ClipsCategoryTags : _dataService.CategoryTags;
        var tags = categoryTags.Where(t => t.Type == TagType.RegularTag).OrderBy(t => t.Path).ToList();
        _commonTags = tags.Where(t => _resources.All(r => r.Tags.Any(it => it.Id == t.Id))).ToList();

        _tagsListView = new ListView { SelectionMode = ListViewSelectionMode.Multiple, ItemsSource = tags, DisplayMemberPath = nameof(Cydenia.Model.Tag.Path), MaxHeight = 320 };
        _newTagsTextBox = new TextBox { PlaceholderText = "Label_NewTags".GetResourceString() };
        Content = new StackPanel { Spacing = 8, MinWidth = 320, Children = { _tagsListView, _newTagsTextBox } };

        Opened += (s, e) => _commonTags.ForEach(t => _tagsListView.SelectedItems.Add(t));
        PrimaryButtonClick += TagsDialog_PrimaryButtonClick;
    }

    private void TagsDialog_PrimaryButtonClick(ContentDialog sender, ContentDialogButtonClickEventArgs args)
    {
        var selected = _tagsListView.SelectedItems.Cast<Tag>().ToList();
        var clipboard = ViewModel.Tab.Category == ResourceCategory.Clipboard;
        foreach (var path in _newTagsTextBox.Text.Split(';', System.StringSplitOptions.TrimEntries | System.StringSplitOptions.RemoveEmptyEntries))
        {
            // Regular tags are kept under Files, or Clipboard, where the tags tree and searches read them.
            var tag = _dataService.AddUpdateRegularTag(path, clipboard ? ResourceCategory.Clipboard : ResourceCategory.Files);
            if (tag != null)
            {
                selected.Add(tag);
                Globals.App.AppViewModel.AddTagToTreeViewModel(tag, clipboard);
            }
        }
        var removed = _commonTags.Where(t => !selected.Contains(t)).ToList();
        foreach (var item in _resources)
        {
            removed.ForEach(t => _dataService.UntagResource(item.Resource, t));
            selected.ForEach(t => _dataService.TagResource(item.Resource, t));
        }
    }
}
