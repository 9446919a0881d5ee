#pragma warning disable 1591

using System;
using Microsoft.UI.Xaml.Controls.Primitives;

namespace Cydenia.Pages
{
    /// <summary>
    /// SettingsGeneralPage: the elements named in SettingsGeneralPage.xaml, the hookup of its
    /// events and its x:Bind bindings.
    /// </summary>
    partial class SettingsGeneralPage
    {
        private CheckBox RunAtStartupCheckBox;
        private CheckBox ShowTrayIconCheckBox;
        private CheckBox ShowDeskbarCheckBox;
        private CheckBox ClearKeywordsOnCloseCheckBox;
        private CheckBox SearchAsYouTypeCheckBox;
        private Grid CheckForUpdatesGrid;
        private ComboBox CheckForUpdatesComboBox;
        private CheckBox IntegrateWithFOSWCheckBox;
        private CheckBox AutoShowOnFOSWCheckBox;
        private RadioButton LightThemeRadioButton;
        private RadioButton DarkThemeRadioButton;
        private Button CloseButton;
        private bool _contentLoaded;
        private SettingsGeneralPage_obj1_Bindings Bindings;

        public void InitializeComponent()
        {
            if (_contentLoaded)
                return;
            _contentLoaded = true;
            Application.LoadComponent(this, new Uri("ms-appx:///Pages/SettingsGeneralPage.xaml"), ComponentResourceLocation.Application);

            RunAtStartupCheckBox = (CheckBox)FindName(nameof(RunAtStartupCheckBox));
            ShowTrayIconCheckBox = (CheckBox)FindName(nameof(ShowTrayIconCheckBox));
            ShowDeskbarCheckBox = (CheckBox)FindName(nameof(ShowDeskbarCheckBox));
            ClearKeywordsOnCloseCheckBox = (CheckBox)FindName(nameof(ClearKeywordsOnCloseCheckBox));
            SearchAsYouTypeCheckBox = (CheckBox)FindName(nameof(SearchAsYouTypeCheckBox));
            CheckForUpdatesGrid = (Grid)FindName(nameof(CheckForUpdatesGrid));
            CheckForUpdatesComboBox = (ComboBox)FindName(nameof(CheckForUpdatesComboBox));
            IntegrateWithFOSWCheckBox = (CheckBox)FindName(nameof(IntegrateWithFOSWCheckBox));
            AutoShowOnFOSWCheckBox = (CheckBox)FindName(nameof(AutoShowOnFOSWCheckBox));
            LightThemeRadioButton = (RadioButton)FindName(nameof(LightThemeRadioButton));
            DarkThemeRadioButton = (RadioButton)FindName(nameof(DarkThemeRadioButton));
            CloseButton = (Button)FindName(nameof(CloseButton));
            // The unnamed "Save changes" button comes first beside the Close button.
            var saveButton = (Button)((Panel)CloseButton.Parent).Children[0];

            foreach (var checkBox in new[] { RunAtStartupCheckBox, ShowTrayIconCheckBox, ShowDeskbarCheckBox, ClearKeywordsOnCloseCheckBox, SearchAsYouTypeCheckBox, IntegrateWithFOSWCheckBox, AutoShowOnFOSWCheckBox })
                checkBox.Click += GenericSettingModified;
            CheckForUpdatesComboBox.SelectionChanged += CheckForUpdatesComboBox_SelectionChanged;
            LightThemeRadioButton.Checked += LightThemeRadioButton_Checked;
            DarkThemeRadioButton.Checked += DarkThemeRadioButton_Checked;
            saveButton.Click += SaveChangesButton_Click;
            CloseButton.Click += CloseButton_Click;

            Bindings = new SettingsGeneralPage_obj1_Bindings(this, saveButton);
            Loading += (s, e) => Bindings.Initialize();
        }

        /// <summary>
        /// The page-level bindings: the check boxes two-way, Save enabled by ViewModel.Modified.
        /// </summary>
        private class SettingsGeneralPage_obj1_Bindings : SettingsBindings<SettingsGeneralViewModel>
        {
            private readonly SettingsGeneralPage dataRoot;
            private readonly Button obj14;

            public SettingsGeneralPage_obj1_Bindings(SettingsGeneralPage root, Button saveButton) : base(() => root.ViewModel)
            {
                dataRoot = root;
                obj14 = saveButton;
                TwoWay(root.RunAtStartupCheckBox, v => root.ViewModel.RunAtStartup = v);
                TwoWay(root.ShowTrayIconCheckBox, v => root.ViewModel.ShowTrayIcon = v);
                TwoWay(root.ShowDeskbarCheckBox, v => root.ViewModel.ShowDeskbar = v);
                TwoWay(root.ClearKeywordsOnCloseCheckBox, v => root.ViewModel.ClearKeywordsOnClose = v);
                TwoWay(root.SearchAsYouTypeCheckBox, v => root.ViewModel.SearchOnEnterKey = v);
                TwoWay(root.IntegrateWithFOSWCheckBox, v => root.ViewModel.IntegrateWithFOSW = v);
                TwoWay(root.AutoShowOnFOSWCheckBox, v => root.ViewModel.AutoShowOnFOSW = v);
            }

            protected override void Update_(SettingsGeneralViewModel viewModel)
            {
                dataRoot.RunAtStartupCheckBox.IsChecked = viewModel.RunAtStartup;
                dataRoot.ShowTrayIconCheckBox.IsChecked = viewModel.ShowTrayIcon;
                dataRoot.ShowDeskbarCheckBox.IsChecked = viewModel.ShowDeskbar;
                dataRoot.ClearKeywordsOnCloseCheckBox.IsChecked = viewModel.ClearKeywordsOnClose;
                dataRoot.SearchAsYouTypeCheckBox.IsChecked = viewModel.SearchOnEnterKey;
                dataRoot.IntegrateWithFOSWCheckBox.IsChecked = viewModel.IntegrateWithFOSW;
                dataRoot.AutoShowOnFOSWCheckBox.IsChecked = viewModel.AutoShowOnFOSW;
                dataRoot.AutoShowOnFOSWCheckBox.IsEnabled = viewModel.IntegrateWithFOSW;
            }

            protected override void UpdateOneWay(SettingsGeneralViewModel viewModel, string propertyName)
            {
                if (Changed(propertyName, nameof(viewModel.Modified)))
                    obj14.IsEnabled = viewModel.Modified;
            }
        }
    }
}
