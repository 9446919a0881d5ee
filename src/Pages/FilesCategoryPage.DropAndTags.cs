/*
 * Handles drops onto the files page and opens the tag editor. Dropped files or folders go to the
 * main window. Any other drop acts on the item under the cursor: it gets the dragged tag if one is
 * set, or, for a folder, the dragged data is pasted into it through a shell operation.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Cydenia.Dialogs;
using Cydenia.Model;
using Cydenia.Services;
using Cydenia.ViewModel;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Windows.ApplicationModel.DataTransfer;

namespace Cydenia.Pages;

public sealed partial class FilesCategoryPage : Page
{
    private async void HandleDrop(object sender, DragEventArgs e)
    {
        // Marked before the first await, which returns to the event system.
        e.Handled = true;
        if (e.DataView.Contains(StandardDataFormats.StorageItems))
        {
            var storageItems = await e.DataView.GetStorageItemsAsync();
            if (storageItems != null)
                Globals.App.MainWindow.AddDroppedFilesFolders(storageItems);
        }
        else
        {
            // The target is found from the cursor position, so a drop that lands on no item does
            // nothing.
            var resourceItem = GetResourceItemFromCursorPos(sender);
            var dataService = App.DiServiceProvider.GetService<DataService>();
            if (resourceItem != null)
            {
                var draggedTag = Globals.App.AppViewModel.DraggedTag;
                if (draggedTag != null)
                {
                    // The item is stored as browsed before the tag is attached to its resource.
                    dataService.StoreBrowsedItems([resourceItem]);
                    dataService.TagResource(resourceItem.Resource, draggedTag.Tag);
                }
                else if (resourceItem.Resource.Folder)
                {
                    // The keyboard modifiers held during the drop choose the kind of shell
                    // operation.
                    await _resourceService.ShellFileOperation(ResourceCommand.PasteCommand, e.DataView,
                        resourceItem.Address, GetOperationFromKeyStates(e.Modifiers));
                }
            }
        }
    }

    private async Task<bool> EditTags(IEnumerable<ResourceItemViewModel> resources)
    {
        _dataService.StoreBrowsedItems(resources);
        var tagsDialog = new TagsDialog(resources, ViewModel, this);
        await tagsDialog.ShowAsync();
        // Returns true once the dialog closes, whatever the user chose in it.
        return true;
    }
}
