using System;
using System.Collections.Generic;

namespace Cydenia.Pages
{
    /// <summary>
    /// Carries the two status texts shown by FilesCategoryPage, either of which may be null.
    /// </summary>
    public class StatusChangedEventArgs : EventArgs
    {
        public string? CountStatusMessage { get; set; }
        public string? IndicatorStatusMessage { get; set; }
    }

    public class ListViewItemSelectionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The list is created empty, so a handler can always read it without checking for null.
        /// </summary>
        public List<ViewModel.ResourceItemViewModel> SelectedItems = new();
    }
}
