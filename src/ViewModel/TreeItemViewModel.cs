/*
 * Wraps a Tag as a node in a tree of tags. Each node has a lazily created child list and a
 * recursive search that removes the first node holding a given tag.
 */
using System.Collections.ObjectModel;
using Cydenia.Model;

namespace Cydenia.ViewModel;

public class TreeItemViewModel : ViewModelBase
{
    private Tag _tag;
    private ObservableCollection<TreeItemViewModel> _children;

    public TreeItemViewModel(Tag tag)
    {
        _tag = tag;
    }

    public Tag Tag 
    { 
        get => _tag;
        set
        {
            _tag = value;
            RaisePropertyChanged(nameof(Tag));
        }
    }

    public ObservableCollection<TreeItemViewModel> Children
    {
        // The first read creates an empty collection, so this getter never returns null.
        get => _children ??= [];
        set
        {
            _children = value;
            RaisePropertyChanged(nameof(Children));
        }
    }

    /// <summary>
    /// Depth-first search using ==. It returns right after Remove, so the foreach never continues
    /// over the collection it changed.
    /// </summary>
    public bool RemoveChildTag(Tag t)
    {
        if (_children == null)
        {
            return false;
        }

        foreach (TreeItemViewModel item in _children)
        {
            if (item.Tag == t)
            {
                _children.Remove(item);
                return true;
            }

            if (item.RemoveChildTag(t))
            {
                return true;
            }
        }

        return false;
    }
}
