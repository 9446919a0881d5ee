using System.Collections.ObjectModel;
using Cydenia.Model;

namespace Cydenia.ViewModel;

/// <summary>
/// The view model of one tab's page: the tab and the items its list shows, which the page fills
/// from DataService.LookupResources.
/// </summary>
public class CategoryViewModel : ViewModelBase
{
    private Tab _tab;

    public CategoryViewModel(Tab tab)
    {
        _tab = tab;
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
}
