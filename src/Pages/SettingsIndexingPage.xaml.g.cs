#pragma warning disable 1591

using System;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;

namespace Cydenia.Pages
{
    /// <summary>
    /// SettingsIndexingPage: the elements named in SettingsIndexingPage.xaml, the hookup of its
    /// events and its x:Bind bindings.
    /// </summary>
    partial class SettingsIndexingPage
    {
        private ListView FoldersListView;
        private Button AddFolderButton;
        private Button RemoveFolderButton;
        private TextBlock FoldersExcludedTextBlock;
        private Button FoldersExcludedButton;
        private TextBlock FoldersNotExcludedTextBlock;
        private Button FoldersNotExcludedButton;
        private TextBlock FilesExcludedTextBlock;
        private Button FilesExcludedButton;
        private CheckBox ExcludeHiddenFoldersCheckBox;
        private CheckBox ExcludeSystemFoldersCheckBox;
        private CheckBox ExcludeProtectedFoldersCheckBox;
        private CheckBox ExcludeDotFoldersCheckBox;
        private CheckBox ExcludeHiddenFilesCheckBox;
        private CheckBox ExcludeSystemFilesCheckBox;
        private TextBlock LastIndexedOnTextBlock;
        private Button SaveButton;
        private Button CloseButton;
        private bool _contentLoaded;
        private SettingsIndexingPage_obj1_Bindings Bindings;

        public void InitializeComponent()
        {
            if (_contentLoaded)
                return;
            _contentLoaded = true;
            Application.LoadComponent(this, new Uri("ms-appx:///Pages/SettingsIndexingPage.xaml"), ComponentResourceLocation.Application);

            FoldersListView = (ListView)FindName(nameof(FoldersListView));
            AddFolderButton = (Button)FindName(nameof(AddFolderButton));
            RemoveFolderButton = (Button)FindName(nameof(RemoveFolderButton));
            FoldersExcludedTextBlock = (TextBlock)FindName(nameof(FoldersExcludedTextBlock));
            FoldersExcludedButton = (Button)FindName(nameof(FoldersExcludedButton));
            FoldersNotExcludedTextBlock = (TextBlock)FindName(nameof(FoldersNotExcludedTextBlock));
            FoldersNotExcludedButton = (Button)FindName(nameof(FoldersNotExcludedButton));
            FilesExcludedTextBlock = (TextBlock)FindName(nameof(FilesExcludedTextBlock));
            FilesExcludedButton = (Button)FindName(nameof(FilesExcludedButton));
            ExcludeHiddenFoldersCheckBox = (CheckBox)FindName(nameof(ExcludeHiddenFoldersCheckBox));
            ExcludeSystemFoldersCheckBox = (CheckBox)FindName(nameof(ExcludeSystemFoldersCheckBox));
            ExcludeProtectedFoldersCheckBox = (CheckBox)FindName(nameof(ExcludeProtectedFoldersCheckBox));
            ExcludeDotFoldersCheckBox = (CheckBox)FindName(nameof(ExcludeDotFoldersCheckBox));
            ExcludeHiddenFilesCheckBox = (CheckBox)FindName(nameof(ExcludeHiddenFilesCheckBox));
            ExcludeSystemFilesCheckBox = (CheckBox)FindName(nameof(ExcludeSystemFilesCheckBox));
            LastIndexedOnTextBlock = (TextBlock)FindName(nameof(LastIndexedOnTextBlock));
            SaveButton = (Button)FindName(nameof(SaveButton));
            CloseButton = (Button)FindName(nameof(CloseButton));

            AddFolderButton.Click += AddFolderButton_Click;
            RemoveFolderButton.Click += RemoveFolderButton_Click;
            FoldersExcludedButton.Click += FoldersExcludedButton_Click;
            FoldersNotExcludedButton.Click += FoldersNotExcludedButton_Click;
            FilesExcludedButton.Click += FilesExcludedButton_Click;
            foreach (var checkBox in new[] { ExcludeHiddenFoldersCheckBox, ExcludeSystemFoldersCheckBox, ExcludeProtectedFoldersCheckBox, ExcludeDotFoldersCheckBox, ExcludeHiddenFilesCheckBox, ExcludeSystemFilesCheckBox })
                checkBox.Click += GenericSettingModified;
            SaveButton.Click += SaveChangesButton_Click;
            CloseButton.Click += CloseButton_Click;

            Bindings = new SettingsIndexingPage_obj1_Bindings(this);
            Loading += (s, e) => Bindings.Initialize();
        }

        /// <summary>
        /// The page-level bindings: the folders and the three lists (as text) one-way, the check
        /// boxes two-way, Remove enabled by the list's selection, Save by ViewModel.Modified.
        /// </summary>
        private class SettingsIndexingPage_obj1_Bindings : SettingsBindings<SettingsIndexingViewModel>
        {
            private readonly SettingsIndexingPage dataRoot;

            public SettingsIndexingPage_obj1_Bindings(SettingsIndexingPage root) : base(() => root.ViewModel)
            {
                dataRoot = root;
                TwoWay(root.ExcludeHiddenFoldersCheckBox, v => root.ViewModel.ExcludeHiddenFolders = v);
                TwoWay(root.ExcludeSystemFoldersCheckBox, v => root.ViewModel.ExcludeSystemFolders = v);
                TwoWay(root.ExcludeProtectedFoldersCheckBox, v => root.ViewModel.ExcludeProtectedFolders = v);
                TwoWay(root.ExcludeDotFoldersCheckBox, v => root.ViewModel.ExcludeDotFolders = v);
                TwoWay(root.ExcludeHiddenFilesCheckBox, v => root.ViewModel.ExcludeHiddenFiles = v);
                TwoWay(root.ExcludeSystemFilesCheckBox, v => root.ViewModel.ExcludeSystemFiles = v);
                root.FoldersListView.RegisterPropertyChangedCallback(Selector.SelectedIndexProperty, (s, p) => { if (initialized) Update_SelectedIndex(); });
            }

            protected override void Update_(SettingsIndexingViewModel viewModel)
            {
                dataRoot.ExcludeHiddenFoldersCheckBox.IsChecked = viewModel.ExcludeHiddenFolders;
                dataRoot.ExcludeSystemFoldersCheckBox.IsChecked = viewModel.ExcludeSystemFolders;
                dataRoot.ExcludeProtectedFoldersCheckBox.IsChecked = viewModel.ExcludeProtectedFolders;
                dataRoot.ExcludeDotFoldersCheckBox.IsChecked = viewModel.ExcludeDotFolders;
                dataRoot.ExcludeHiddenFilesCheckBox.IsChecked = viewModel.ExcludeHiddenFiles;
                dataRoot.ExcludeSystemFilesCheckBox.IsChecked = viewModel.ExcludeSystemFiles;
                dataRoot.LastIndexedOnTextBlock.Text = viewModel.LastIndexedOnText ?? "";
                Update_SelectedIndex();
            }

            protected override void UpdateOneWay(SettingsIndexingViewModel viewModel, string propertyName)
            {
                var listToString = (IValueConverter)dataRoot.Resources["ListToStringConverter"];
                if (Changed(propertyName, nameof(viewModel.Folders)))
                    dataRoot.FoldersListView.ItemsSource = viewModel.Folders;
                if (Changed(propertyName, nameof(viewModel.FoldersExcluded)))
                    dataRoot.FoldersExcludedTextBlock.Text = (string)listToString.Convert(viewModel.FoldersExcluded, typeof(string), null, null);
                if (Changed(propertyName, nameof(viewModel.FoldersNotExcluded)))
                    dataRoot.FoldersNotExcludedTextBlock.Text = (string)listToString.Convert(viewModel.FoldersNotExcluded, typeof(string), null, null);
                if (Changed(propertyName, nameof(viewModel.FilesExcluded)))
                    dataRoot.FilesExcludedTextBlock.Text = (string)listToString.Convert(viewModel.FilesExcluded, typeof(string), null, null);
                if (Changed(propertyName, nameof(viewModel.Modified)))
                    dataRoot.SaveButton.IsEnabled = viewModel.Modified;
            }

            private void Update_SelectedIndex()
            {
                var intBool = (IValueConverter)dataRoot.Resources["IntBoolConverter"];
                dataRoot.RemoveFolderButton.IsEnabled = (bool)intBool.Convert(dataRoot.FoldersListView.SelectedIndex, typeof(bool), null, null);
            }
        }
    }
}
