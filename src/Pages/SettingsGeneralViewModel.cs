/*
 * Holds the general settings as plain auto-properties that raise no change notification; only
 * Modified notifies, so a view can track unsaved edits.
 */
using Cydenia.ViewModel;
using System.Timers;



namespace Cydenia.Pages
{
    public class SettingsGeneralViewModel : ViewModelBase
    {
        private bool _modified = false;

        public bool RunAtStartup { get; set; }
        public bool ShowTrayIcon { get; set; }
        public bool ShowDeskbar { get; set; }
        public bool ClearKeywordsOnClose { get; set; }
        public bool SearchOnEnterKey { get; set; }
        public int CheckForUpdatesDuration { get; set; }
        public bool AutoShowOnFOSW { get; set; }
        public bool IntegrateWithFOSW { get; set; }
        public AppTheme Theme { get; set; }  

        /// <summary>
        /// Assigning the same value again still raises the notification.
        /// </summary>
        public bool Modified
        {
            get => _modified;
            set
            {
                _modified = value;
                RaisePropertyChanged(nameof(Modified));
            }
        }
    }
}
