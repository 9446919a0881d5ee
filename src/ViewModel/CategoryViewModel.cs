using System.Collections.ObjectModel;
using Cydenia.Model;
using Cydenia.Services;

namespace Cydenia.ViewModel;

/// <summary>
/// The view model of one tab's page: the tab and the items its list shows.
/// </summary>
public class CategoryViewModel : ViewModelBase
{
    private readonly DataService _dataService;
    private Tab _tab;

    public CategoryViewModel(Tab tab, DataService dataService)
    {
        _tab = tab;
        _dataService = dataService;
    }

    public Tab Tab
    {
        get => _tab;
        set
        {
            _tab = value;
            RaisePropertyChanged(nameof(Tab));
        }
    }

    public ObservableCollection<ResourceItemViewModel> Resources { get; } = [];

    /// <summary>
    /// Set when the list should be refreshed while the page is not shown; the page refreshes when
    /// it is selected and clears it.
    /// </summary>
    public bool RefreshPending { get; set; }

    /// <summary>
    /// Fills Resources with what the tab finds for the keywords (its recent list when empty).
    /// </summary>
    public void LoadResources(string keywords)
    {
        var resources = _dataService.LookupResources(Tab, keywords);

        Resources.Clear();

        if (resources == null)
        {
            return;
        }

        foreach (var item in ResourceItemViewModel.CreateFromResources(resources, Tab.Type == TabType.BrowseTab))
        {
            Resources.Add(item);
        }
    }
}
