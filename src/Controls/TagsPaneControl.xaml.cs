/*
 * Mirrors the view model's tag tree (Tags, or ClipsTags when showing the clipboard) as
 * TreeViewNodes, with _items mapping each node back to its TreeItemViewModel for the click, menu,
 * expand and drag handlers. Each build subscribes to every item and child list it reads, and
 * LoadTree drops those subscriptions before rebuilding from scratch. Setting ViewModel, switching
 * with ShowTags, or any list or Children change rebuilds the tree. The right-tap handler records
 * the tag and its parent in _menuItem and _menuParent, and the menu's click handler then acts on
 * them. Expanding or collapsing a node stores the flag through DataService.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using CommunityToolkit.WinUI;
using Cydenia.Dialogs;
using Cydenia.Extensions;
using Cydenia.Model;
using Cydenia.Services;
using Cydenia.ViewModel;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Input;
using Windows.ApplicationModel.DataTransfer;

namespace Cydenia.Controls
{
    /// <summary>
    /// The tags pane: the tag tree of the files and folders, or of the clipboard. Clicking a tag
    /// searches the active tab for it; dragging it onto an item tags the item. Its menu makes a new
    /// tag (under the tag it was opened on), and edits or deletes that tag.
    /// </summary>
    public sealed partial class TagsPaneControl : UserControl
    {
        /// <summary>
        /// Filled only by CreateNode. A node missing from it, such as empty space under the
        /// pointer, makes the handlers do nothing or cancel.
        /// </summary>
        private readonly Dictionary<TreeViewNode, TreeItemViewModel> _items = [];
        private readonly List<INotifyPropertyChanged> _watchedItems = [];
        private readonly List<INotifyCollectionChanged> _watchedLists = [];
        private readonly MenuFlyout _tagMenu = new();
        private MainViewModel _viewModel;
        private bool _clipboard;
        private TreeItemViewModel _menuItem;
        private TreeItemViewModel _menuParent;

        public MainViewModel ViewModel
        {
            get => _viewModel;
            set
            {
                // Unsubscribes from the old view model so its tag changes stop rebuilding this
                // tree.
                if (_viewModel != null)
                {
                    _viewModel.PropertyChanged -= ViewModel_PropertyChanged;
                }

                _viewModel = value;

                if (_viewModel != null)
                {
                    _viewModel.PropertyChanged += ViewModel_PropertyChanged;
                }

                // Runs even when value is null, which leaves the tree empty.
                LoadTree();
            }
        }

        public TagsPaneControl()
        {
            InitializeComponent();

            // Each item's Tag holds its key. The click switch and the right-tap visibility check
            // both compare against these same strings, and "MenuItem_" plus the key names the
            // resource for the item's text.
            foreach (var name in new[] { "NewTag", "TagProperties", "DeleteTag" })
            {
                var menuItem = new MenuFlyoutItem { Tag = name, Text = $"MenuItem_{name}".GetResourceString() };
                menuItem.Click += TagMenu_Item_Click;
                _tagMenu.Items.Add(menuItem);
            }
            TagsTreeView.RightTapped += TagsTreeView_RightTapped;
        }

        /// <summary>
        /// Switches between the clipboard's tags and the files' and folders' tags.
        /// </summary>
        public void ShowTags(bool clipboard)
        {
            if (_clipboard != clipboard)
            {
                _clipboard = clipboard;
                LoadTree();
            }
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Reacts only to the list being shown, so a ClipsTags change is ignored while the
            // files' tags are shown, and the other way round.
            if (e.PropertyName == (_clipboard ? nameof(MainViewModel.ClipsTags) : nameof(MainViewModel.Tags)))
            {
                LoadTree();
            }
        }

        /// <summary>
        /// Rebuilds the tree; any change to a level of the view model's tree rebuilds it again.
        /// </summary>
        private void LoadTree()
        {
            // Without this, items from an earlier build would keep calling LoadTree, and every
            // rebuild would add another subscription.
            _watchedItems.ForEach(i => i.PropertyChanged -= TreeItem_Changed);
            _watchedLists.ForEach(l => l.CollectionChanged -= TreeList_Changed);
            _watchedItems.Clear();
            _watchedLists.Clear();
            _items.Clear();
            TagsTreeView.RootNodes.Clear();

            var tags = _clipboard ? _viewModel?.ClipsTags : _viewModel?.Tags;

            if (tags == null)
            {
                return;
            }

            Watch(tags);

            foreach (var item in tags)
            {
                TagsTreeView.RootNodes.Add(CreateNode(item));
            }
        }

        private TreeViewNode CreateNode(TreeItemViewModel item)
        {
            // Content is the name as it is at this moment, so a rename shows only after a rebuild.
            // IsExpanded comes from the flag that SetExpanded stores.
            var node = new TreeViewNode { Content = item.Tag.Name, IsExpanded = item.Tag.Expanded };

            _items[node] = item;
            item.PropertyChanged += TreeItem_Changed;
            _watchedItems.Add(item);
            // Watching each child list makes adding or removing a subtag anywhere trigger a
            // rebuild.
            Watch(item.Children);

            foreach (var child in item.Children)
            {
                node.Children.Add(CreateNode(child));
            }

            return node;
        }

        private void Watch(INotifyCollectionChanged list)
        {
            list.CollectionChanged += TreeList_Changed;
            _watchedLists.Add(list);
        }

        private void TreeItem_Changed(object sender, PropertyChangedEventArgs e)
        {
            // Only a whole new Children list matters here, since the old list's subscription no
            // longer reaches it.
            if (e.PropertyName == nameof(TreeItemViewModel.Children))
            {
                LoadTree();
            }
        }

        private void TreeList_Changed(object sender, NotifyCollectionChangedEventArgs e)
        {
            LoadTree();
        }

        /// <summary>
        /// Searches the active tab for the tag.
        /// </summary>
        private void TagsTreeView_ItemInvoked(TreeView sender, TreeViewItemInvokedEventArgs args)
        {
            if (args.InvokedItem is TreeViewNode node && _items.TryGetValue(node, out var item))
            {
                Globals.App.MainWindow.ActiveCategoryPage?.FindDescendant<FileSearchControl>()?.SetSearchText(item.Tag.HashPath);
            }
        }

        /// <summary>
        /// Opens the menu on the tag under the pointer, or outside any tag with New tag only.
        /// </summary>
        private void TagsTreeView_RightTapped(object sender, RightTappedRoutedEventArgs e)
        {
            // Walks up from the element under the pointer to its TreeViewItem. On empty space
            // there is none, so node and _menuItem stay null.
            var container = (e.OriginalSource as DependencyObject)?.FindAscendantOrSelf(typeof(TreeViewItem)) as TreeViewItem;
            var node = container != null ? TagsTreeView.NodeFromContainer(container) : null;
            _menuItem = node != null ? _items.GetValueOrDefault(node) : null;
            // _menuParent stays null when the parent node is not a tag in _items.
            _menuParent = _menuItem != null ? _items.GetValueOrDefault(node.Parent) : null;

            foreach (var menuItem in _tagMenu.Items)
            {
                // Example: opened on empty space, _menuItem is null, so only "NewTag" is visible.
                menuItem.Visibility = (string)menuItem.Tag == "NewTag" || _menuItem != null ? Visibility.Visible : Visibility.Collapsed;
            }
            _tagMenu.ShowAt(TagsTreeView, new FlyoutShowOptions { Position = e.GetPosition(TagsTreeView) });
            e.Handled = true;
        }

        private async void TagMenu_Item_Click(object sender, RoutedEventArgs e)
        {
            // Read before the awaits, so the dialog result applies to the tag the menu was opened
            // on even if another right-tap changes _menuItem meanwhile.
            var item = _menuItem;
            switch ((string)((MenuFlyoutItem)sender).Tag)
            {
                case "NewTag":
                    var tag = new Tag { Category = _clipboard ? ResourceCategory.Clipboard : ResourceCategory.Files };
                    // The tag the menu was opened on, if any, is passed as the new tag's parent.
                    if (await new TagPropertiesDialog(tag, item?.Tag, item != null, this).ShowAsync() == ContentDialogResult.Primary)
                    {
                        // The view model is given the tag only when the dialog is confirmed.
                        _viewModel.AddTagToTreeViewModel(tag, _clipboard);
                    }
                    break;
                case "TagProperties":
                    if (await new TagPropertiesDialog(item.Tag, _menuParent?.Tag, _menuParent != null, this).ShowAsync() == ContentDialogResult.Primary)
                    {
                        // Rebuilds because each node's Content holds a copy of the name, which a
                        // rename would not update.
                        LoadTree();
                    }
                    break;
                case "DeleteTag":
                    // The tag leaves the view model only when DataService reports that it was
                    // deleted.
                    if (App.DiServiceProvider.GetService<DataService>().DeleteTag(item.Tag))
                    {
                        _viewModel.RemoveTag(item.Tag);
                    }
                    break;
            }
        }

        private void TagsTreeView_Expanding(TreeView sender, TreeViewExpandingEventArgs args)
        {
            SetExpanded(args.Node, true);
        }

        private void TagsTreeView_Collapsed(TreeView sender, TreeViewCollapsedEventArgs args)
        {
            SetExpanded(args.Node, false);
        }

        private void SetExpanded(TreeViewNode node, bool expanded)
        {
            // Writes only when the stored flag differs, so a repeated event for the same state
            // causes no write.
            if (_items.TryGetValue(node, out var item) && item.Tag.Expanded != expanded)
            {
                item.Tag.Expanded = expanded;
                App.DiServiceProvider.GetService<DataService>().SetTagExpanded(item.Tag);
            }
        }

        /// <summary>
        /// The dragged tag is kept in the view model, where the page's drop handler finds it.
        /// </summary>
        private void TagsTreeView_DragItemsStarting(TreeView sender, TreeViewDragItemsStartingEventArgs args)
        {
            if (args.Items.Count > 0 && args.Items[0] is TreeViewNode node && _items.TryGetValue(node, out var item))
            {
                // Kept until DragItemsCompleted clears it.
                _viewModel.DraggedTag = item;
                args.Data.SetText(item.Tag.HashPath);
                // Link fits here because dropping tags an item rather than copying or moving
                // anything.
                args.Data.RequestedOperation = DataPackageOperation.Link;
            }
            else
            {
                // Nodes that are not in _items cannot be dragged.
                args.Cancel = true;
            }
        }

        private void TagsTreeView_DragItemsCompleted(TreeView sender, TreeViewDragItemsCompletedEventArgs args)
        {
            // Cleared after every drag, whether or not it ended in a drop, so a later drop cannot
            // pick up a stale tag.
            _viewModel.DraggedTag = null;
        }
    }
}
