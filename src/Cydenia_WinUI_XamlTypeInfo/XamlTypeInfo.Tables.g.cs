namespace Cydenia.Cydenia_WinUI_XamlTypeInfo
{
    /// <summary>
    /// The other half of the XAML type info: the type tables, the lookups by name and by type
    /// (falling back to WinUI's own controls provider), the members that the program's XAML sets
    /// or binds, and the IXamlType/IXamlMember classes that CreateXamlType builds.
    /// </summary>
    internal partial class XamlTypeInfoProvider
    {
        private global::System.Collections.Generic.Dictionary<string, global::Microsoft.UI.Xaml.Markup.IXamlType> _xamlTypeCacheByName = new();
        private global::System.Collections.Generic.Dictionary<global::System.Type, global::Microsoft.UI.Xaml.Markup.IXamlType> _xamlTypeCacheByType = new();
        private global::System.Collections.Generic.Dictionary<string, global::Microsoft.UI.Xaml.Markup.IXamlMember> _xamlMembers = new();
        private string[] _typeNameTable;
        private global::System.Type[] _typeTable;
        private global::System.Collections.Generic.List<global::Microsoft.UI.Xaml.Markup.IXamlMetadataProvider> _otherProviders;

        private global::System.Collections.Generic.List<global::Microsoft.UI.Xaml.Markup.IXamlMetadataProvider> OtherProviders
        {
            get
            {
                return _otherProviders ??= new() { new global::Microsoft.UI.Xaml.XamlTypeInfo.XamlControlsXamlMetaDataProvider() };
            }
        }

        public global::Microsoft.UI.Xaml.Markup.IXamlType GetXamlTypeByType(global::System.Type type)
        {
            global::Microsoft.UI.Xaml.Markup.IXamlType xamlType;
            lock (_xamlTypeCacheByType)
            {
                if (_xamlTypeCacheByType.TryGetValue(type, out xamlType))
                {
                    return xamlType;
                }
                int typeIndex = LookupTypeIndexByType(type);
                if (typeIndex != -1)
                {
                    xamlType = CreateXamlType(typeIndex);
                }
                if (NeedsOtherProviders(xamlType))
                {
                    var libXamlType = CheckOtherMetadataProvidersForType(type);
                    if (libXamlType != null && (libXamlType.IsConstructible || xamlType == null))
                    {
                        xamlType = libXamlType;
                    }
                }
                AddToCaches(xamlType);
            }
            return xamlType;
        }

        public global::Microsoft.UI.Xaml.Markup.IXamlType GetXamlTypeByName(string typeName)
        {
            if (string.IsNullOrEmpty(typeName))
            {
                return null;
            }
            global::Microsoft.UI.Xaml.Markup.IXamlType xamlType;
            lock (_xamlTypeCacheByType)
            {
                if (_xamlTypeCacheByName.TryGetValue(typeName, out xamlType))
                {
                    return xamlType;
                }
                int typeIndex = LookupTypeIndexByName(typeName);
                if (typeIndex != -1)
                {
                    xamlType = CreateXamlType(typeIndex);
                }
                if (NeedsOtherProviders(xamlType))
                {
                    var libXamlType = CheckOtherMetadataProvidersForName(typeName);
                    if (libXamlType != null && (libXamlType.IsConstructible || xamlType == null))
                    {
                        xamlType = libXamlType;
                    }
                }
                AddToCaches(xamlType);
            }
            return xamlType;
        }

        /// <summary>
        /// A type the table doesn't hold, or holds only as a return-type stub of a library, is
        /// asked of the other providers too.
        /// </summary>
        private static bool NeedsOtherProviders(global::Microsoft.UI.Xaml.Markup.IXamlType xamlType)
        {
            return xamlType == null || (xamlType is XamlUserType userXamlType && userXamlType.IsReturnTypeStub && !userXamlType.IsLocalType);
        }

        private void AddToCaches(global::Microsoft.UI.Xaml.Markup.IXamlType xamlType)
        {
            if (xamlType != null)
            {
                _xamlTypeCacheByName[xamlType.FullName] = xamlType;
                _xamlTypeCacheByType[xamlType.UnderlyingType] = xamlType;
            }
        }

        public global::Microsoft.UI.Xaml.Markup.IXamlMember GetMemberByLongName(string longMemberName)
        {
            if (string.IsNullOrEmpty(longMemberName))
            {
                return null;
            }
            global::Microsoft.UI.Xaml.Markup.IXamlMember xamlMember;
            lock (_xamlMembers)
            {
                if (_xamlMembers.TryGetValue(longMemberName, out xamlMember))
                {
                    return xamlMember;
                }
                xamlMember = CreateXamlMember(longMemberName);
                if (xamlMember != null)
                {
                    _xamlMembers.Add(longMemberName, xamlMember);
                }
            }
            return xamlMember;
        }

        /// <summary>
        /// One slot per type, indexed as CreateXamlType's cases. Names are those the XAML parser
        /// asks for (short names for the primitives). Slots of types that nothing in the program
        /// reaches stay empty and have no case.
        /// </summary>
        private void InitTypeTables()
        {
            _typeNameTable = new string[164];
            _typeTable = new global::System.Type[164];
            _typeNameTable[0] = "Microsoft.UI.Xaml.Controls.XamlControlsResources"; _typeTable[0] = typeof(global::Microsoft.UI.Xaml.Controls.XamlControlsResources);
            _typeNameTable[1] = "Guid"; _typeTable[1] = typeof(global::System.Guid);
            _typeNameTable[2] = "System.Type"; _typeTable[2] = typeof(global::System.Type);
            _typeNameTable[3] = "Object"; _typeTable[3] = typeof(object);
            _typeNameTable[4] = "Cydenia.Controls.FilePreviewControl"; _typeTable[4] = typeof(global::Cydenia.Controls.FilePreviewControl);
            _typeNameTable[5] = "Microsoft.UI.Xaml.Controls.UserControl"; _typeTable[5] = typeof(global::Microsoft.UI.Xaml.Controls.UserControl);
            _typeNameTable[6] = "Cydenia.ViewModel.MainViewModel"; _typeTable[6] = typeof(global::Cydenia.ViewModel.MainViewModel);
            _typeNameTable[7] = "Cydenia.ViewModel.ViewModelBase"; _typeTable[7] = typeof(global::Cydenia.ViewModel.ViewModelBase);
            _typeNameTable[8] = "System.IntPtr"; _typeTable[8] = typeof(global::System.IntPtr);
            _typeNameTable[9] = "System.ValueType"; _typeTable[9] = typeof(global::System.ValueType);
            _typeNameTable[10] = "Boolean"; _typeTable[10] = typeof(bool);
            _typeNameTable[12] = "Cydenia.Converters.TagTypeVisibilityConverter"; _typeTable[12] = typeof(global::Cydenia.Converters.TagTypeVisibilityConverter);
            _typeNameTable[13] = "Cydenia.Controls.FileSearchControl"; _typeTable[13] = typeof(global::Cydenia.Controls.FileSearchControl);
            _typeNameTable[14] = "Cydenia.ViewModel.CategoryViewModel"; _typeTable[14] = typeof(global::Cydenia.ViewModel.CategoryViewModel);
            _typeNameTable[15] = "String"; _typeTable[15] = typeof(string);
            _typeNameTable[16] = "Microsoft.UI.Xaml.Controls.BreadcrumbBar"; _typeTable[16] = typeof(global::Microsoft.UI.Xaml.Controls.BreadcrumbBar);
            _typeNameTable[17] = "System.Collections.Specialized.NotifyCollectionChangedAction"; _typeTable[17] = typeof(global::System.Collections.Specialized.NotifyCollectionChangedAction);
            _typeNameTable[18] = "Cydenia.Controls.PathAutoSuggestControl"; _typeTable[18] = typeof(global::Cydenia.Controls.PathAutoSuggestControl);
            _typeNameTable[19] = "Cydenia.Controls.FolderBreadcrumbControl"; _typeTable[19] = typeof(global::Cydenia.Controls.FolderBreadcrumbControl);
            _typeNameTable[20] = "System.Collections.ObjectModel.ObservableCollection`1<Cydenia.Controls.BreadcrumbFolder>"; _typeTable[20] = typeof(global::System.Collections.ObjectModel.ObservableCollection<global::Cydenia.Controls.BreadcrumbFolder>);
            _typeNameTable[21] = "System.Collections.ObjectModel.Collection`1<Cydenia.Controls.BreadcrumbFolder>"; _typeTable[21] = typeof(global::System.Collections.ObjectModel.Collection<global::Cydenia.Controls.BreadcrumbFolder>);
            _typeNameTable[22] = "Cydenia.Controls.BreadcrumbFolder"; _typeTable[22] = typeof(global::Cydenia.Controls.BreadcrumbFolder);
            _typeNameTable[23] = "Cydenia.Controls.HotkeyTextBoxControl"; _typeTable[23] = typeof(global::Cydenia.Controls.HotkeyTextBoxControl);
            _typeNameTable[24] = "Int32"; _typeTable[24] = typeof(int);
            _typeNameTable[25] = "Cydenia.Converters.BoolVisibilityConverter"; _typeTable[25] = typeof(global::Cydenia.Converters.BoolVisibilityConverter);
            _typeNameTable[26] = "Microsoft.UI.Xaml.Controls.MenuBar"; _typeTable[26] = typeof(global::Microsoft.UI.Xaml.Controls.MenuBar);
            _typeNameTable[27] = "System.Collections.Generic.IList`1<Microsoft.UI.Xaml.Controls.MenuBarItem>"; _typeTable[27] = typeof(global::System.Collections.Generic.IList<global::Microsoft.UI.Xaml.Controls.MenuBarItem>);
            _typeNameTable[28] = "Microsoft.UI.Xaml.Controls.MenuBarItem"; _typeTable[28] = typeof(global::Microsoft.UI.Xaml.Controls.MenuBarItem);
            _typeNameTable[29] = "System.Collections.Generic.IList`1<Microsoft.UI.Xaml.Controls.MenuFlyoutItemBase>"; _typeTable[29] = typeof(global::System.Collections.Generic.IList<global::Microsoft.UI.Xaml.Controls.MenuFlyoutItemBase>);
            _typeNameTable[30] = "Microsoft.UI.Xaml.Controls.IconElement"; _typeTable[30] = typeof(global::Microsoft.UI.Xaml.Controls.IconElement);
            _typeNameTable[31] = "Microsoft.UI.Xaml.Controls.TeachingTip"; _typeTable[31] = typeof(global::Microsoft.UI.Xaml.Controls.TeachingTip);
            _typeNameTable[32] = "Microsoft.UI.Xaml.Controls.IconSource"; _typeTable[32] = typeof(global::Microsoft.UI.Xaml.Controls.IconSource);
            _typeNameTable[33] = "Microsoft.UI.Xaml.Controls.ContentControl"; _typeTable[33] = typeof(global::Microsoft.UI.Xaml.Controls.ContentControl);
            _typeNameTable[34] = "System.Windows.Input.ICommand"; _typeTable[34] = typeof(global::System.Windows.Input.ICommand);
            _typeNameTable[35] = "Microsoft.UI.Xaml.Style"; _typeTable[35] = typeof(global::Microsoft.UI.Xaml.Style);
            _typeNameTable[36] = "Microsoft.UI.Xaml.Controls.Control"; _typeTable[36] = typeof(global::Microsoft.UI.Xaml.Controls.Control);
            _typeNameTable[37] = "Microsoft.UI.Xaml.Controls.TeachingTipHeroContentPlacementMode"; _typeTable[37] = typeof(global::Microsoft.UI.Xaml.Controls.TeachingTipHeroContentPlacementMode);
            _typeNameTable[38] = "System.Enum"; _typeTable[38] = typeof(global::System.Enum);
            _typeNameTable[39] = "Microsoft.UI.Xaml.ElementTheme"; _typeTable[39] = typeof(global::Microsoft.UI.Xaml.ElementTheme);
            _typeNameTable[40] = "Microsoft.UI.Xaml.Thickness"; _typeTable[40] = typeof(global::Microsoft.UI.Xaml.Thickness);
            _typeNameTable[41] = "Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode"; _typeTable[41] = typeof(global::Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode);
            _typeNameTable[42] = "Microsoft.UI.Xaml.Controls.TeachingTipTailVisibility"; _typeTable[42] = typeof(global::Microsoft.UI.Xaml.Controls.TeachingTipTailVisibility);
            _typeNameTable[43] = "Microsoft.UI.Xaml.Controls.TeachingTipTemplateSettings"; _typeTable[43] = typeof(global::Microsoft.UI.Xaml.Controls.TeachingTipTemplateSettings);
            _typeNameTable[44] = "Double"; _typeTable[44] = typeof(double);
            _typeNameTable[45] = "Microsoft.UI.Xaml.Controls.ProgressRing"; _typeTable[45] = typeof(global::Microsoft.UI.Xaml.Controls.ProgressRing);
            _typeNameTable[46] = "Microsoft.UI.Xaml.Window"; _typeTable[46] = typeof(global::Microsoft.UI.Xaml.Window);
            _typeNameTable[47] = "Microsoft.UI.Xaml.Controls.ProgressRingTemplateSettings"; _typeTable[47] = typeof(global::Microsoft.UI.Xaml.Controls.ProgressRingTemplateSettings);
            _typeNameTable[48] = "Microsoft.UI.Xaml.Controls.TabView"; _typeTable[48] = typeof(global::Microsoft.UI.Xaml.Controls.TabView);
            _typeNameTable[49] = "System.Collections.Generic.IList`1<Object>"; _typeTable[49] = typeof(global::System.Collections.Generic.IList<object>);
            _typeNameTable[50] = "Microsoft.UI.Xaml.Controls.TabViewWidthMode"; _typeTable[50] = typeof(global::Microsoft.UI.Xaml.Controls.TabViewWidthMode);
            _typeNameTable[51] = "Microsoft.UI.Xaml.Controls.TabViewCloseButtonOverlayMode"; _typeTable[51] = typeof(global::Microsoft.UI.Xaml.Controls.TabViewCloseButtonOverlayMode);
            _typeNameTable[52] = "Microsoft.UI.Xaml.Controls.TabViewItem"; _typeTable[52] = typeof(global::Microsoft.UI.Xaml.Controls.TabViewItem);
            _typeNameTable[53] = "Microsoft.UI.Xaml.Controls.MenuFlyoutItem"; _typeTable[53] = typeof(global::Microsoft.UI.Xaml.Controls.MenuFlyoutItem);
            _typeNameTable[54] = "CommunityToolkit.WinUI.Controls.GridSplitter"; _typeTable[54] = typeof(global::CommunityToolkit.WinUI.Controls.GridSplitter);
            _typeNameTable[55] = "CommunityToolkit.WinUI.Controls.SizerBase"; _typeTable[55] = typeof(global::CommunityToolkit.WinUI.Controls.SizerBase);
            _typeNameTable[56] = "CommunityToolkit.WinUI.Controls.GridSplitter.GridResizeDirection"; _typeTable[56] = typeof(global::CommunityToolkit.WinUI.Controls.GridSplitter.GridResizeDirection);
            _typeNameTable[57] = "CommunityToolkit.WinUI.Controls.GridSplitter.GridResizeBehavior"; _typeTable[57] = typeof(global::CommunityToolkit.WinUI.Controls.GridSplitter.GridResizeBehavior);
            _typeNameTable[58] = "Microsoft.UI.Input.InputSystemCursorShape"; _typeTable[58] = typeof(global::Microsoft.UI.Input.InputSystemCursorShape);
            _typeNameTable[59] = "Microsoft.UI.Xaml.Controls.Page"; _typeTable[59] = typeof(global::Microsoft.UI.Xaml.Controls.Page);
            _typeNameTable[60] = "Cydenia.Controls.TagsPaneControl"; _typeTable[60] = typeof(global::Cydenia.Controls.TagsPaneControl);
            _typeNameTable[61] = "Cydenia.Controls.NotePaneControl"; _typeTable[61] = typeof(global::Cydenia.Controls.NotePaneControl);
            _typeNameTable[62] = "Microsoft.UI.Xaml.Controls.RadioMenuFlyoutItem"; _typeTable[62] = typeof(global::Microsoft.UI.Xaml.Controls.RadioMenuFlyoutItem);
            _typeNameTable[63] = "Microsoft.UI.Xaml.Controls.Frame"; _typeTable[63] = typeof(global::Microsoft.UI.Xaml.Controls.Frame);
            _typeNameTable[64] = "Microsoft.UI.Xaml.Controls.MenuFlyoutItemBase"; _typeTable[64] = typeof(global::Microsoft.UI.Xaml.Controls.MenuFlyoutItemBase);
            _typeNameTable[65] = "Cydenia.MainWindowControl"; _typeTable[65] = typeof(global::Cydenia.MainWindowControl);
            _typeNameTable[66] = "Cydenia.MainWindow"; _typeTable[66] = typeof(global::Cydenia.MainWindow);
            _typeNameTable[69] = "Cydenia.Pages.FilesCategoryPage"; _typeTable[69] = typeof(global::Cydenia.Pages.FilesCategoryPage);
            _typeNameTable[70] = "Cydenia.Converters.ColorBrushConverter"; _typeTable[70] = typeof(global::Cydenia.Converters.ColorBrushConverter);
            _typeNameTable[71] = "Cydenia.Converters.ZoomFontSizeConverter"; _typeTable[71] = typeof(global::Cydenia.Converters.ZoomFontSizeConverter);
            _typeNameTable[72] = "Microsoft.UI.Xaml.Controls.TreeView"; _typeTable[72] = typeof(global::Microsoft.UI.Xaml.Controls.TreeView);
            _typeNameTable[73] = "Microsoft.UI.Xaml.Controls.ListViewItem"; _typeTable[73] = typeof(global::Microsoft.UI.Xaml.Controls.ListViewItem);
            _typeNameTable[74] = "Microsoft.UI.Xaml.DataTemplate"; _typeTable[74] = typeof(global::Microsoft.UI.Xaml.DataTemplate);
            _typeNameTable[75] = "System.Collections.Generic.IList`1<Microsoft.UI.Xaml.Controls.TreeViewNode>"; _typeTable[75] = typeof(global::System.Collections.Generic.IList<global::Microsoft.UI.Xaml.Controls.TreeViewNode>);
            _typeNameTable[76] = "Microsoft.UI.Xaml.Controls.TreeViewNode"; _typeTable[76] = typeof(global::Microsoft.UI.Xaml.Controls.TreeViewNode);
            _typeNameTable[77] = "Microsoft.UI.Xaml.Controls.TreeViewSelectionMode"; _typeTable[77] = typeof(global::Microsoft.UI.Xaml.Controls.TreeViewSelectionMode);
            _typeNameTable[78] = "Microsoft.UI.Xaml.Controls.TreeViewItem"; _typeTable[78] = typeof(global::Microsoft.UI.Xaml.Controls.TreeViewItem);
            _typeNameTable[79] = "System.EventHandler`1<Microsoft.UI.Xaml.Controls.TabViewTabDragStartingEventArgs>"; _typeTable[79] = typeof(global::System.EventHandler<global::Microsoft.UI.Xaml.Controls.TabViewTabDragStartingEventArgs>);
            _typeNameTable[80] = "Microsoft.UI.Xaml.Controls.ContentDialog"; _typeTable[80] = typeof(global::Microsoft.UI.Xaml.Controls.ContentDialog);
            _typeNameTable[81] = "Microsoft.UI.Xaml.Controls.TreeViewItemTemplateSettings"; _typeTable[81] = typeof(global::Microsoft.UI.Xaml.Controls.TreeViewItemTemplateSettings);
            _typeNameTable[83] = "Cydenia.Controls.DragCursorFrame"; _typeTable[83] = typeof(global::Cydenia.Controls.DragCursorFrame);
            _typeNameTable[84] = "Microsoft.UI.Xaml.Markup.MarkupExtension"; _typeTable[84] = typeof(global::Microsoft.UI.Xaml.Markup.MarkupExtension);
            _typeNameTable[85] = "Cydenia.DeskbarWindow"; _typeTable[85] = typeof(global::Cydenia.DeskbarWindow);
            _typeNameTable[87] = "Microsoft.UI.Xaml.FrameworkElement"; _typeTable[87] = typeof(global::Microsoft.UI.Xaml.FrameworkElement);
            _typeNameTable[89] = "Cydenia.Dialogs.IncludeExcludeDialog"; _typeTable[89] = typeof(global::Cydenia.Dialogs.IncludeExcludeDialog);
            _typeNameTable[90] = "Cydenia.Dialogs.InputDialog"; _typeTable[90] = typeof(global::Cydenia.Dialogs.InputDialog);
            _typeNameTable[91] = "Cydenia.Dialogs.MessageBox"; _typeTable[91] = typeof(global::Cydenia.Dialogs.MessageBox);
            _typeNameTable[93] = "Cydenia.Dialogs.ContentDialogResultCustom"; _typeTable[93] = typeof(global::Cydenia.Dialogs.ContentDialogResultCustom);
            _typeNameTable[94] = "Cydenia.Converters.NullBoolConverter"; _typeTable[94] = typeof(global::Cydenia.Converters.NullBoolConverter);
            _typeNameTable[95] = "CommunityToolkit.WinUI.TextBoxExtensions"; _typeTable[95] = typeof(global::CommunityToolkit.WinUI.TextBoxExtensions);
            _typeNameTable[96] = "Microsoft.UI.Xaml.Controls.TextBox"; _typeTable[96] = typeof(global::Microsoft.UI.Xaml.Controls.TextBox);
            _typeNameTable[97] = "CommunityToolkit.WinUI.TextBoxExtensions.ValidationMode"; _typeTable[97] = typeof(global::CommunityToolkit.WinUI.TextBoxExtensions.ValidationMode);
            _typeNameTable[98] = "CommunityToolkit.WinUI.TextBoxExtensions.ValidationType"; _typeTable[98] = typeof(global::CommunityToolkit.WinUI.TextBoxExtensions.ValidationType);
            _typeNameTable[100] = "CommunityToolkit.WinUI.Controls.ColorPickerButton"; _typeTable[100] = typeof(global::CommunityToolkit.WinUI.Controls.ColorPickerButton);
            _typeNameTable[101] = "Microsoft.UI.Xaml.Controls.DropDownButton"; _typeTable[101] = typeof(global::Microsoft.UI.Xaml.Controls.DropDownButton);
            _typeNameTable[102] = "Microsoft.UI.Xaml.Controls.Button"; _typeTable[102] = typeof(global::Microsoft.UI.Xaml.Controls.Button);
            _typeNameTable[103] = "CommunityToolkit.WinUI.Controls.ColorPicker"; _typeTable[103] = typeof(global::CommunityToolkit.WinUI.Controls.ColorPicker);
            _typeNameTable[104] = "Microsoft.UI.Xaml.Controls.ColorPicker"; _typeTable[104] = typeof(global::Microsoft.UI.Xaml.Controls.ColorPicker);
            _typeNameTable[105] = "Windows.UI.Color"; _typeTable[105] = typeof(global::Windows.UI.Color);
            _typeNameTable[107] = "Microsoft.UI.Xaml.DependencyObject"; _typeTable[107] = typeof(global::Microsoft.UI.Xaml.DependencyObject);
            _typeNameTable[108] = "Cydenia.Dialogs.TagPropertiesDialog"; _typeTable[108] = typeof(global::Cydenia.Dialogs.TagPropertiesDialog);
            _typeNameTable[109] = "Cydenia.Model.Tag"; _typeTable[109] = typeof(global::Cydenia.Model.Tag);
            _typeNameTable[110] = "Cydenia.Dialogs.TagsDialog"; _typeTable[110] = typeof(global::Cydenia.Dialogs.TagsDialog);
            _typeNameTable[111] = "CommunityToolkit.Mvvm.Input.IRelayCommand"; _typeTable[111] = typeof(global::CommunityToolkit.Mvvm.Input.IRelayCommand);
            _typeNameTable[112] = "CommunityToolkit.Mvvm.Input.IAsyncRelayCommand"; _typeTable[112] = typeof(global::CommunityToolkit.Mvvm.Input.IAsyncRelayCommand);
            _typeNameTable[113] = "Cydenia.Converters.InverseBoolVisibilityConverter"; _typeTable[113] = typeof(global::Cydenia.Converters.InverseBoolVisibilityConverter);
            _typeNameTable[114] = "Cydenia.Converters.TabTypeVisibilityConverter"; _typeTable[114] = typeof(global::Cydenia.Converters.TabTypeVisibilityConverter);
            _typeNameTable[115] = "Cydenia.Converters.BoolOpacityConverter"; _typeTable[115] = typeof(global::Cydenia.Converters.BoolOpacityConverter);
            _typeNameTable[116] = "Cydenia.Converters.NullVisibilityConverter"; _typeTable[116] = typeof(global::Cydenia.Converters.NullVisibilityConverter);
            _typeNameTable[117] = "Cydenia.Converters.StringVisibilityConverter"; _typeTable[117] = typeof(global::Cydenia.Converters.StringVisibilityConverter);
            _typeNameTable[118] = "Microsoft.UI.Xaml.Controls.ItemContainer"; _typeTable[118] = typeof(global::Microsoft.UI.Xaml.Controls.ItemContainer);
            _typeNameTable[119] = "Cydenia.Controls.HandCursorFrame"; _typeTable[119] = typeof(global::Cydenia.Controls.HandCursorFrame);
            _typeNameTable[120] = "Microsoft.UI.Xaml.Controls.ItemsRepeater"; _typeTable[120] = typeof(global::Microsoft.UI.Xaml.Controls.ItemsRepeater);
            _typeNameTable[121] = "Microsoft.UI.Xaml.Controls.Layout"; _typeTable[121] = typeof(global::Microsoft.UI.Xaml.Controls.Layout);
            _typeNameTable[122] = "Microsoft.UI.Xaml.Controls.ItemCollectionTransitionProvider"; _typeTable[122] = typeof(global::Microsoft.UI.Xaml.Controls.ItemCollectionTransitionProvider);
            _typeNameTable[123] = "Microsoft.UI.Xaml.Controls.ItemsSourceView"; _typeTable[123] = typeof(global::Microsoft.UI.Xaml.Controls.ItemsSourceView);
            _typeNameTable[124] = "Microsoft.UI.Xaml.Controls.StackLayout"; _typeTable[124] = typeof(global::Microsoft.UI.Xaml.Controls.StackLayout);
            _typeNameTable[125] = "Microsoft.UI.Xaml.Controls.VirtualizingLayout"; _typeTable[125] = typeof(global::Microsoft.UI.Xaml.Controls.VirtualizingLayout);
            _typeNameTable[126] = "Microsoft.UI.Xaml.Controls.IndexBasedLayoutOrientation"; _typeTable[126] = typeof(global::Microsoft.UI.Xaml.Controls.IndexBasedLayoutOrientation);
            _typeNameTable[127] = "Microsoft.UI.Xaml.Controls.InfoBar"; _typeTable[127] = typeof(global::Microsoft.UI.Xaml.Controls.InfoBar);
            _typeNameTable[128] = "Microsoft.UI.Xaml.Controls.InfoBarSeverity"; _typeTable[128] = typeof(global::Microsoft.UI.Xaml.Controls.InfoBarSeverity);
            _typeNameTable[129] = "Microsoft.UI.Xaml.Controls.Image"; _typeTable[129] = typeof(global::Microsoft.UI.Xaml.Controls.Image);
            _typeNameTable[130] = "Microsoft.UI.Xaml.Controls.InfoBarTemplateSettings"; _typeTable[130] = typeof(global::Microsoft.UI.Xaml.Controls.InfoBarTemplateSettings);
            _typeNameTable[131] = "Microsoft.UI.Xaml.Controls.ItemsView"; _typeTable[131] = typeof(global::Microsoft.UI.Xaml.Controls.ItemsView);
            _typeNameTable[132] = "Microsoft.UI.Xaml.Controls.ItemsViewSelectionMode"; _typeTable[132] = typeof(global::Microsoft.UI.Xaml.Controls.ItemsViewSelectionMode);
            _typeNameTable[133] = "Microsoft.UI.Xaml.ResourceDictionary"; _typeTable[133] = typeof(global::Microsoft.UI.Xaml.ResourceDictionary);
            _typeNameTable[134] = "Microsoft.UI.Xaml.Controls.ScrollView"; _typeTable[134] = typeof(global::Microsoft.UI.Xaml.Controls.ScrollView);
            _typeNameTable[135] = "System.Collections.Generic.IReadOnlyList`1<Object>"; _typeTable[135] = typeof(global::System.Collections.Generic.IReadOnlyList<object>);
            _typeNameTable[136] = "Microsoft.UI.Xaml.Controls.Primitives.IScrollController"; _typeTable[136] = typeof(global::Microsoft.UI.Xaml.Controls.Primitives.IScrollController);
            _typeNameTable[137] = "Microsoft.UI.Xaml.Controls.LinedFlowLayout"; _typeTable[137] = typeof(global::Microsoft.UI.Xaml.Controls.LinedFlowLayout);
            _typeNameTable[138] = "Microsoft.UI.Xaml.Controls.LinedFlowLayoutItemsJustification"; _typeTable[138] = typeof(global::Microsoft.UI.Xaml.Controls.LinedFlowLayoutItemsJustification);
            _typeNameTable[139] = "Microsoft.UI.Xaml.Controls.LinedFlowLayoutItemsStretch"; _typeTable[139] = typeof(global::Microsoft.UI.Xaml.Controls.LinedFlowLayoutItemsStretch);
            _typeNameTable[140] = "Cydenia.ViewModel.ResourceItemViewModel"; _typeTable[140] = typeof(global::Cydenia.ViewModel.ResourceItemViewModel);
            _typeNameTable[141] = "Cydenia.Pages.SettingsAdvancedPage"; _typeTable[141] = typeof(global::Cydenia.Pages.SettingsAdvancedPage);
            _typeNameTable[142] = "Cydenia.Pages.SettingsClipboardPage"; _typeTable[142] = typeof(global::Cydenia.Pages.SettingsClipboardPage);
            _typeNameTable[143] = "Cydenia.Pages.SettingsGeneralPage"; _typeTable[143] = typeof(global::Cydenia.Pages.SettingsGeneralPage);
            _typeNameTable[144] = "Cydenia.Pages.SettingsHotkeysPage"; _typeTable[144] = typeof(global::Cydenia.Pages.SettingsHotkeysPage);
            _typeNameTable[145] = "Cydenia.Extensions.ListToStringConverter"; _typeTable[145] = typeof(global::Cydenia.Extensions.ListToStringConverter);
            _typeNameTable[146] = "Cydenia.Extensions.IntBoolConverter"; _typeTable[146] = typeof(global::Cydenia.Extensions.IntBoolConverter);
            _typeNameTable[147] = "Cydenia.Pages.SettingsIndexingPage"; _typeTable[147] = typeof(global::Cydenia.Pages.SettingsIndexingPage);
            _typeNameTable[148] = "Microsoft.UI.Xaml.Controls.NavigationView"; _typeTable[148] = typeof(global::Microsoft.UI.Xaml.Controls.NavigationView);
            _typeNameTable[149] = "Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode"; _typeTable[149] = typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode);
            _typeNameTable[150] = "Microsoft.UI.Xaml.Controls.NavigationViewSelectionFollowsFocus"; _typeTable[150] = typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewSelectionFollowsFocus);
            _typeNameTable[151] = "Microsoft.UI.Xaml.Controls.NavigationViewBackButtonVisible"; _typeTable[151] = typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewBackButtonVisible);
            _typeNameTable[152] = "Microsoft.UI.Xaml.Controls.ListView"; _typeTable[152] = typeof(global::Microsoft.UI.Xaml.Controls.ListView);
            _typeNameTable[153] = "Microsoft.UI.Xaml.Controls.NavigationViewDisplayMode"; _typeTable[153] = typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewDisplayMode);
            _typeNameTable[154] = "Microsoft.UI.Xaml.Controls.NavigationViewOverflowLabelMode"; _typeTable[154] = typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewOverflowLabelMode);
            _typeNameTable[155] = "Microsoft.UI.Xaml.Controls.NavigationViewShoulderNavigationEnabled"; _typeTable[155] = typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewShoulderNavigationEnabled);
            _typeNameTable[156] = "Microsoft.UI.Xaml.Controls.NavigationViewTemplateSettings"; _typeTable[156] = typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewTemplateSettings);
            _typeNameTable[157] = "Microsoft.UI.Xaml.Controls.NavigationViewItem"; _typeTable[157] = typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewItem);
            _typeNameTable[158] = "Microsoft.UI.Xaml.Controls.NavigationViewItemBase"; _typeTable[158] = typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewItemBase);
            _typeNameTable[159] = "Microsoft.UI.Xaml.Automation.Peers.ListViewItemAutomationPeer"; _typeTable[159] = typeof(global::Microsoft.UI.Xaml.Automation.Peers.ListViewItemAutomationPeer);
            _typeNameTable[160] = "Microsoft.UI.Xaml.Controls.InfoBadge"; _typeTable[160] = typeof(global::Microsoft.UI.Xaml.Controls.InfoBadge);
            _typeNameTable[161] = "Cydenia.Pages.SettingsTroubleshootPage"; _typeTable[161] = typeof(global::Cydenia.Pages.SettingsTroubleshootPage);
            _typeNameTable[162] = "Cydenia.Pages.SettingsPage"; _typeTable[162] = typeof(global::Cydenia.Pages.SettingsPage);
            _typeNameTable[163] = "PreviewWindow"; _typeTable[163] = typeof(global::PreviewWindow);
        }

        private object Activate_0_XamlControlsResources() { return new global::Microsoft.UI.Xaml.Controls.XamlControlsResources(); }
        private object Activate_4_FilePreviewControl() { return new global::Cydenia.Controls.FilePreviewControl(); }
        private object Activate_7_ViewModelBase() { return new global::Cydenia.ViewModel.ViewModelBase(); }
        private object Activate_12_TagTypeVisibilityConverter() { return new global::Cydenia.Converters.TagTypeVisibilityConverter(); }
        private object Activate_13_FileSearchControl() { return new global::Cydenia.Controls.FileSearchControl(); }
        private object Activate_16_BreadcrumbBar() { return new global::Microsoft.UI.Xaml.Controls.BreadcrumbBar(); }
        private object Activate_18_PathAutoSuggestControl() { return new global::Cydenia.Controls.PathAutoSuggestControl(); }
        private object Activate_19_FolderBreadcrumbControl() { return new global::Cydenia.Controls.FolderBreadcrumbControl(); }
        private object Activate_21_Collection() { return new global::System.Collections.ObjectModel.Collection<global::Cydenia.Controls.BreadcrumbFolder>(); }
        private object Activate_22_BreadcrumbFolder() { return new global::Cydenia.Controls.BreadcrumbFolder(); }
        private object Activate_23_HotkeyTextBoxControl() { return new global::Cydenia.Controls.HotkeyTextBoxControl(); }
        private object Activate_25_BoolVisibilityConverter() { return new global::Cydenia.Converters.BoolVisibilityConverter(); }
        private object Activate_26_MenuBar() { return new global::Microsoft.UI.Xaml.Controls.MenuBar(); }
        private object Activate_28_MenuBarItem() { return new global::Microsoft.UI.Xaml.Controls.MenuBarItem(); }
        private object Activate_31_TeachingTip() { return new global::Microsoft.UI.Xaml.Controls.TeachingTip(); }
        private object Activate_45_ProgressRing() { return new global::Microsoft.UI.Xaml.Controls.ProgressRing(); }
        private object Activate_48_TabView() { return new global::Microsoft.UI.Xaml.Controls.TabView(); }
        private object Activate_54_GridSplitter() { return new global::CommunityToolkit.WinUI.Controls.GridSplitter(); }
        private object Activate_60_TagsPaneControl() { return new global::Cydenia.Controls.TagsPaneControl(); }
        private object Activate_61_NotePaneControl() { return new global::Cydenia.Controls.NotePaneControl(); }
        private object Activate_62_RadioMenuFlyoutItem() { return new global::Microsoft.UI.Xaml.Controls.RadioMenuFlyoutItem(); }
        private object Activate_65_MainWindowControl() { return new global::Cydenia.MainWindowControl(); }
        private object Activate_66_MainWindow() { return new global::Cydenia.MainWindow(); }
        private object Activate_69_FilesCategoryPage() { return new global::Cydenia.Pages.FilesCategoryPage(); }
        private object Activate_70_ColorBrushConverter() { return new global::Cydenia.Converters.ColorBrushConverter(); }
        private object Activate_71_ZoomFontSizeConverter() { return new global::Cydenia.Converters.ZoomFontSizeConverter(); }
        private object Activate_72_TreeView() { return new global::Microsoft.UI.Xaml.Controls.TreeView(); }
        private object Activate_76_TreeViewNode() { return new global::Microsoft.UI.Xaml.Controls.TreeViewNode(); }
        private object Activate_78_TreeViewItem() { return new global::Microsoft.UI.Xaml.Controls.TreeViewItem(); }
        private object Activate_83_DragCursorFrame() { return new global::Cydenia.Controls.DragCursorFrame(); }
        private object Activate_85_DeskbarWindow() { return new global::Cydenia.DeskbarWindow(); }
        private object Activate_91_MessageBox() { return new global::Cydenia.Dialogs.MessageBox(); }
        private object Activate_94_NullBoolConverter() { return new global::Cydenia.Converters.NullBoolConverter(); }
        private object Activate_100_ColorPickerButton() { return new global::CommunityToolkit.WinUI.Controls.ColorPickerButton(); }
        private object Activate_101_DropDownButton() { return new global::Microsoft.UI.Xaml.Controls.DropDownButton(); }
        private object Activate_104_ColorPicker() { return new global::Microsoft.UI.Xaml.Controls.ColorPicker(); }
        private object Activate_113_InverseBoolVisibilityConverter() { return new global::Cydenia.Converters.InverseBoolVisibilityConverter(); }
        private object Activate_114_TabTypeVisibilityConverter() { return new global::Cydenia.Converters.TabTypeVisibilityConverter(); }
        private object Activate_115_BoolOpacityConverter() { return new global::Cydenia.Converters.BoolOpacityConverter(); }
        private object Activate_116_NullVisibilityConverter() { return new global::Cydenia.Converters.NullVisibilityConverter(); }
        private object Activate_117_StringVisibilityConverter() { return new global::Cydenia.Converters.StringVisibilityConverter(); }
        private object Activate_118_ItemContainer() { return new global::Microsoft.UI.Xaml.Controls.ItemContainer(); }
        private object Activate_119_HandCursorFrame() { return new global::Cydenia.Controls.HandCursorFrame(); }
        private object Activate_120_ItemsRepeater() { return new global::Microsoft.UI.Xaml.Controls.ItemsRepeater(); }
        private object Activate_124_StackLayout() { return new global::Microsoft.UI.Xaml.Controls.StackLayout(); }
        private object Activate_125_VirtualizingLayout() { return new global::Microsoft.UI.Xaml.Controls.VirtualizingLayout(); }
        private object Activate_127_InfoBar() { return new global::Microsoft.UI.Xaml.Controls.InfoBar(); }
        private object Activate_131_ItemsView() { return new global::Microsoft.UI.Xaml.Controls.ItemsView(); }
        private object Activate_137_LinedFlowLayout() { return new global::Microsoft.UI.Xaml.Controls.LinedFlowLayout(); }
        private object Activate_141_SettingsAdvancedPage() { return new global::Cydenia.Pages.SettingsAdvancedPage(); }
        private object Activate_142_SettingsClipboardPage() { return new global::Cydenia.Pages.SettingsClipboardPage(); }
        private object Activate_143_SettingsGeneralPage() { return new global::Cydenia.Pages.SettingsGeneralPage(); }
        private object Activate_144_SettingsHotkeysPage() { return new global::Cydenia.Pages.SettingsHotkeysPage(); }
        private object Activate_145_ListToStringConverter() { return new global::Cydenia.Extensions.ListToStringConverter(); }
        private object Activate_146_IntBoolConverter() { return new global::Cydenia.Extensions.IntBoolConverter(); }
        private object Activate_147_SettingsIndexingPage() { return new global::Cydenia.Pages.SettingsIndexingPage(); }
        private object Activate_148_NavigationView() { return new global::Microsoft.UI.Xaml.Controls.NavigationView(); }
        private object Activate_157_NavigationViewItem() { return new global::Microsoft.UI.Xaml.Controls.NavigationViewItem(); }
        private object Activate_161_SettingsTroubleshootPage() { return new global::Cydenia.Pages.SettingsTroubleshootPage(); }
        private object Activate_162_SettingsPage() { return new global::Cydenia.Pages.SettingsPage(); }
        private object Activate_163_PreviewWindow() { return new global::PreviewWindow(); }

        private void StaticInitializer_0_XamlControlsResources() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.XamlControlsResources).TypeHandle); }
        private void StaticInitializer_4_FilePreviewControl() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.Controls.FilePreviewControl).TypeHandle); }
        private void StaticInitializer_6_MainViewModel() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.ViewModel.MainViewModel).TypeHandle); }
        private void StaticInitializer_7_ViewModelBase() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.ViewModel.ViewModelBase).TypeHandle); }
        private void StaticInitializer_8_IntPtr() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.IntPtr).TypeHandle); }
        private void StaticInitializer_9_ValueType() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.ValueType).TypeHandle); }
        private void StaticInitializer_12_TagTypeVisibilityConverter() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.Converters.TagTypeVisibilityConverter).TypeHandle); }
        private void StaticInitializer_13_FileSearchControl() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.Controls.FileSearchControl).TypeHandle); }
        private void StaticInitializer_14_CategoryViewModel() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.ViewModel.CategoryViewModel).TypeHandle); }
        private void StaticInitializer_16_BreadcrumbBar() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.BreadcrumbBar).TypeHandle); }
        private void StaticInitializer_18_PathAutoSuggestControl() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.Controls.PathAutoSuggestControl).TypeHandle); }
        private void StaticInitializer_19_FolderBreadcrumbControl() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.Controls.FolderBreadcrumbControl).TypeHandle); }
        private void StaticInitializer_20_ObservableCollection() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.ObjectModel.ObservableCollection<global::Cydenia.Controls.BreadcrumbFolder>).TypeHandle); }
        private void StaticInitializer_21_Collection() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.ObjectModel.Collection<global::Cydenia.Controls.BreadcrumbFolder>).TypeHandle); }
        private void StaticInitializer_22_BreadcrumbFolder() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.Controls.BreadcrumbFolder).TypeHandle); }
        private void StaticInitializer_23_HotkeyTextBoxControl() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.Controls.HotkeyTextBoxControl).TypeHandle); }
        private void StaticInitializer_25_BoolVisibilityConverter() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.Converters.BoolVisibilityConverter).TypeHandle); }
        private void StaticInitializer_26_MenuBar() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.MenuBar).TypeHandle); }
        private void StaticInitializer_27_IList() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.Generic.IList<global::Microsoft.UI.Xaml.Controls.MenuBarItem>).TypeHandle); }
        private void StaticInitializer_28_MenuBarItem() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.MenuBarItem).TypeHandle); }
        private void StaticInitializer_29_IList() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.Generic.IList<global::Microsoft.UI.Xaml.Controls.MenuFlyoutItemBase>).TypeHandle); }
        private void StaticInitializer_31_TeachingTip() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.TeachingTip).TypeHandle); }
        private void StaticInitializer_34_ICommand() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Windows.Input.ICommand).TypeHandle); }
        private void StaticInitializer_37_TeachingTipHeroContentPlacementMode() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.TeachingTipHeroContentPlacementMode).TypeHandle); }
        private void StaticInitializer_38_Enum() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Enum).TypeHandle); }
        private void StaticInitializer_40_Thickness() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Thickness).TypeHandle); }
        private void StaticInitializer_41_TeachingTipPlacementMode() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode).TypeHandle); }
        private void StaticInitializer_42_TeachingTipTailVisibility() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.TeachingTipTailVisibility).TypeHandle); }
        private void StaticInitializer_43_TeachingTipTemplateSettings() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.TeachingTipTemplateSettings).TypeHandle); }
        private void StaticInitializer_45_ProgressRing() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ProgressRing).TypeHandle); }
        private void StaticInitializer_47_ProgressRingTemplateSettings() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ProgressRingTemplateSettings).TypeHandle); }
        private void StaticInitializer_48_TabView() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.TabView).TypeHandle); }
        private void StaticInitializer_49_IList() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.Generic.IList<object>).TypeHandle); }
        private void StaticInitializer_50_TabViewWidthMode() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.TabViewWidthMode).TypeHandle); }
        private void StaticInitializer_51_TabViewCloseButtonOverlayMode() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.TabViewCloseButtonOverlayMode).TypeHandle); }
        private void StaticInitializer_54_GridSplitter() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.Controls.GridSplitter).TypeHandle); }
        private void StaticInitializer_55_SizerBase() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.Controls.SizerBase).TypeHandle); }
        private void StaticInitializer_56_GridResizeDirection() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.Controls.GridSplitter.GridResizeDirection).TypeHandle); }
        private void StaticInitializer_57_GridResizeBehavior() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.Controls.GridSplitter.GridResizeBehavior).TypeHandle); }
        private void StaticInitializer_58_InputSystemCursorShape() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Input.InputSystemCursorShape).TypeHandle); }
        private void StaticInitializer_60_TagsPaneControl() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.Controls.TagsPaneControl).TypeHandle); }
        private void StaticInitializer_61_NotePaneControl() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.Controls.NotePaneControl).TypeHandle); }
        private void StaticInitializer_62_RadioMenuFlyoutItem() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.RadioMenuFlyoutItem).TypeHandle); }
        private void StaticInitializer_65_MainWindowControl() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.MainWindowControl).TypeHandle); }
        private void StaticInitializer_66_MainWindow() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.MainWindow).TypeHandle); }
        private void StaticInitializer_69_FilesCategoryPage() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.Pages.FilesCategoryPage).TypeHandle); }
        private void StaticInitializer_70_ColorBrushConverter() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.Converters.ColorBrushConverter).TypeHandle); }
        private void StaticInitializer_71_ZoomFontSizeConverter() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.Converters.ZoomFontSizeConverter).TypeHandle); }
        private void StaticInitializer_72_TreeView() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.TreeView).TypeHandle); }
        private void StaticInitializer_75_IList() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.Generic.IList<global::Microsoft.UI.Xaml.Controls.TreeViewNode>).TypeHandle); }
        private void StaticInitializer_76_TreeViewNode() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.TreeViewNode).TypeHandle); }
        private void StaticInitializer_77_TreeViewSelectionMode() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.TreeViewSelectionMode).TypeHandle); }
        private void StaticInitializer_78_TreeViewItem() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.TreeViewItem).TypeHandle); }
        private void StaticInitializer_81_TreeViewItemTemplateSettings() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.TreeViewItemTemplateSettings).TypeHandle); }
        private void StaticInitializer_83_DragCursorFrame() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.Controls.DragCursorFrame).TypeHandle); }
        private void StaticInitializer_85_DeskbarWindow() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.DeskbarWindow).TypeHandle); }
        private void StaticInitializer_89_IncludeExcludeDialog() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.Dialogs.IncludeExcludeDialog).TypeHandle); }
        private void StaticInitializer_90_InputDialog() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.Dialogs.InputDialog).TypeHandle); }
        private void StaticInitializer_91_MessageBox() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.Dialogs.MessageBox).TypeHandle); }
        private void StaticInitializer_93_ContentDialogResultCustom() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.Dialogs.ContentDialogResultCustom).TypeHandle); }
        private void StaticInitializer_94_NullBoolConverter() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.Converters.NullBoolConverter).TypeHandle); }
        private void StaticInitializer_95_TextBoxExtensions() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.TextBoxExtensions).TypeHandle); }
        private void StaticInitializer_97_ValidationMode() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.TextBoxExtensions.ValidationMode).TypeHandle); }
        private void StaticInitializer_98_ValidationType() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.TextBoxExtensions.ValidationType).TypeHandle); }
        private void StaticInitializer_100_ColorPickerButton() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.Controls.ColorPickerButton).TypeHandle); }
        private void StaticInitializer_101_DropDownButton() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.DropDownButton).TypeHandle); }
        private void StaticInitializer_103_ColorPicker() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.Controls.ColorPicker).TypeHandle); }
        private void StaticInitializer_104_ColorPicker() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ColorPicker).TypeHandle); }
        private void StaticInitializer_105_Color() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Windows.UI.Color).TypeHandle); }
        private void StaticInitializer_108_TagPropertiesDialog() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.Dialogs.TagPropertiesDialog).TypeHandle); }
        private void StaticInitializer_109_Tag() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.Model.Tag).TypeHandle); }
        private void StaticInitializer_110_TagsDialog() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.Dialogs.TagsDialog).TypeHandle); }
        private void StaticInitializer_111_IRelayCommand() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.Mvvm.Input.IRelayCommand).TypeHandle); }
        private void StaticInitializer_112_IAsyncRelayCommand() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.Mvvm.Input.IAsyncRelayCommand).TypeHandle); }
        private void StaticInitializer_113_InverseBoolVisibilityConverter() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.Converters.InverseBoolVisibilityConverter).TypeHandle); }
        private void StaticInitializer_114_TabTypeVisibilityConverter() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.Converters.TabTypeVisibilityConverter).TypeHandle); }
        private void StaticInitializer_115_BoolOpacityConverter() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.Converters.BoolOpacityConverter).TypeHandle); }
        private void StaticInitializer_116_NullVisibilityConverter() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.Converters.NullVisibilityConverter).TypeHandle); }
        private void StaticInitializer_117_StringVisibilityConverter() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.Converters.StringVisibilityConverter).TypeHandle); }
        private void StaticInitializer_118_ItemContainer() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ItemContainer).TypeHandle); }
        private void StaticInitializer_119_HandCursorFrame() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.Controls.HandCursorFrame).TypeHandle); }
        private void StaticInitializer_120_ItemsRepeater() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ItemsRepeater).TypeHandle); }
        private void StaticInitializer_121_Layout() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.Layout).TypeHandle); }
        private void StaticInitializer_122_ItemCollectionTransitionProvider() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ItemCollectionTransitionProvider).TypeHandle); }
        private void StaticInitializer_123_ItemsSourceView() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ItemsSourceView).TypeHandle); }
        private void StaticInitializer_124_StackLayout() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.StackLayout).TypeHandle); }
        private void StaticInitializer_125_VirtualizingLayout() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.VirtualizingLayout).TypeHandle); }
        private void StaticInitializer_126_IndexBasedLayoutOrientation() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.IndexBasedLayoutOrientation).TypeHandle); }
        private void StaticInitializer_127_InfoBar() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.InfoBar).TypeHandle); }
        private void StaticInitializer_128_InfoBarSeverity() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.InfoBarSeverity).TypeHandle); }
        private void StaticInitializer_130_InfoBarTemplateSettings() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.InfoBarTemplateSettings).TypeHandle); }
        private void StaticInitializer_131_ItemsView() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ItemsView).TypeHandle); }
        private void StaticInitializer_132_ItemsViewSelectionMode() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ItemsViewSelectionMode).TypeHandle); }
        private int LookupTypeIndexByName(string typeName)
        {
            if (_typeNameTable == null)
            {
                InitTypeTables();
            }
            return global::System.Array.IndexOf(_typeNameTable, typeName);
        }

        private int LookupTypeIndexByType(global::System.Type type)
        {
            if (_typeTable == null)
            {
                InitTypeTables();
            }
            return global::System.Array.IndexOf(_typeTable, type);
        }

        private global::Microsoft.UI.Xaml.Markup.IXamlType CheckOtherMetadataProvidersForName(string typeName)
        {
            return CheckOtherMetadataProviders(provider => provider.GetXamlType(typeName));
        }

        private global::Microsoft.UI.Xaml.Markup.IXamlType CheckOtherMetadataProvidersForType(global::System.Type type)
        {
            return CheckOtherMetadataProviders(provider => provider.GetXamlType(type));
        }

        /// <summary>
        /// The first constructible answer wins; a type that isn't constructible may be a library's
        /// return-type stub, so it is kept only if no provider has better.
        /// </summary>
        private global::Microsoft.UI.Xaml.Markup.IXamlType CheckOtherMetadataProviders(global::System.Func<global::Microsoft.UI.Xaml.Markup.IXamlMetadataProvider, global::Microsoft.UI.Xaml.Markup.IXamlType> getXamlType)
        {
            global::Microsoft.UI.Xaml.Markup.IXamlType foundXamlType = null;
            foreach (var provider in OtherProviders)
            {
                var xamlType = getXamlType(provider);
                if (xamlType != null)
                {
                    if (xamlType.IsConstructible)
                    {
                        return xamlType;
                    }
                    foundXamlType = xamlType;
                }
            }
            return foundXamlType;
        }

        /// <summary>
        /// The members that the program's XAML sets or binds, by the long names that
        /// XamlUserType.GetMember passes on; any other name has no member here.
        /// </summary>
        private global::Microsoft.UI.Xaml.Markup.IXamlMember CreateXamlMember(string longMemberName)
        {
            XamlMember xamlMember = null;
            switch (longMemberName)
            {
                case "Cydenia.Controls.FileSearchControl.ViewModel":
                    xamlMember = new XamlMember(this, "ViewModel", "Cydenia.ViewModel.CategoryViewModel")
                    {
                        Getter = instance => ((global::Cydenia.Controls.FileSearchControl)instance).ViewModel,
                        Setter = (instance, value) => ((global::Cydenia.Controls.FileSearchControl)instance).ViewModel = (global::Cydenia.ViewModel.CategoryViewModel)value,
                    };
                    break;
                case "Cydenia.Controls.FileSearchControl.Text":
                    xamlMember = new XamlMember(this, "Text", "String")
                    {
                        Getter = instance => ((global::Cydenia.Controls.FileSearchControl)instance).Text,
                        Setter = (instance, value) => ((global::Cydenia.Controls.FileSearchControl)instance).Text = (string)value,
                    };
                    break;
                case "Cydenia.Controls.PathAutoSuggestControl.Text":
                    xamlMember = new XamlMember(this, "Text", "String")
                    {
                        Getter = instance => ((global::Cydenia.Controls.PathAutoSuggestControl)instance).Text,
                        Setter = (instance, value) => ((global::Cydenia.Controls.PathAutoSuggestControl)instance).Text = (string)value,
                    };
                    break;
                case "Cydenia.Controls.FolderBreadcrumbControl.Address":
                    xamlMember = new XamlMember(this, "Address", "String")
                    {
                        Getter = instance => ((global::Cydenia.Controls.FolderBreadcrumbControl)instance).Address,
                        Setter = (instance, value) => ((global::Cydenia.Controls.FolderBreadcrumbControl)instance).Address = (string)value,
                    };
                    break;
                case "Cydenia.Controls.FolderBreadcrumbControl.Folders":
                    xamlMember = new XamlMember(this, "Folders", "System.Collections.ObjectModel.ObservableCollection`1<Cydenia.Controls.BreadcrumbFolder>")
                    {
                        Getter = instance => ((global::Cydenia.Controls.FolderBreadcrumbControl)instance).Folders,
                        Setter = (instance, value) => ((global::Cydenia.Controls.FolderBreadcrumbControl)instance).Folders = (global::System.Collections.ObjectModel.ObservableCollection<global::Cydenia.Controls.BreadcrumbFolder>)value,
                    };
                    break;
                case "Cydenia.Controls.BreadcrumbFolder.DisplayName":
                    xamlMember = new XamlMember(this, "DisplayName", "String")
                    {
                        Getter = instance => ((global::Cydenia.Controls.BreadcrumbFolder)instance).DisplayName,
                        Setter = (instance, value) => ((global::Cydenia.Controls.BreadcrumbFolder)instance).DisplayName = (string)value,
                    };
                    break;
                case "Cydenia.Controls.HotkeyTextBoxControl.Hotkey":
                    xamlMember = new XamlMember(this, "Hotkey", "Int32")
                    {
                        Getter = instance => ((global::Cydenia.Controls.HotkeyTextBoxControl)instance).Hotkey,
                        Setter = (instance, value) => ((global::Cydenia.Controls.HotkeyTextBoxControl)instance).Hotkey = (int)value,
                    };
                    break;
                case "Cydenia.Dialogs.InputDialog.Label":
                    xamlMember = new XamlMember(this, "Label", "String")
                    {
                        Getter = instance => ((global::Cydenia.Dialogs.InputDialog)instance).Label,
                        Setter = (instance, value) => ((global::Cydenia.Dialogs.InputDialog)instance).Label = (string)value,
                    };
                    break;
                case "Cydenia.Dialogs.InputDialog.Input":
                    xamlMember = new XamlMember(this, "Input", "String")
                    {
                        Getter = instance => ((global::Cydenia.Dialogs.InputDialog)instance).Input,
                        Setter = (instance, value) => ((global::Cydenia.Dialogs.InputDialog)instance).Input = (string)value,
                    };
                    break;
                case "Cydenia.Dialogs.TagPropertiesDialog.TheTag":
                    xamlMember = new XamlMember(this, "TheTag", "Cydenia.Model.Tag")
                    {
                        Getter = instance => ((global::Cydenia.Dialogs.TagPropertiesDialog)instance).TheTag,
                        Setter = (instance, value) => ((global::Cydenia.Dialogs.TagPropertiesDialog)instance).TheTag = (global::Cydenia.Model.Tag)value,
                    };
                    break;
                case "Microsoft.UI.Xaml.Controls.BreadcrumbBar.ItemsSource":
                    xamlMember = new XamlMember(this, "ItemsSource", "Object")
                    {
                        Getter = instance => ((global::Microsoft.UI.Xaml.Controls.BreadcrumbBar)instance).ItemsSource,
                        Setter = (instance, value) => ((global::Microsoft.UI.Xaml.Controls.BreadcrumbBar)instance).ItemsSource = (object)value,
                    };
                    xamlMember.SetIsDependencyProperty();
                    break;
                case "Microsoft.UI.Xaml.Controls.BreadcrumbBar.ItemTemplate":
                    xamlMember = new XamlMember(this, "ItemTemplate", "Object")
                    {
                        Getter = instance => ((global::Microsoft.UI.Xaml.Controls.BreadcrumbBar)instance).ItemTemplate,
                        Setter = (instance, value) => ((global::Microsoft.UI.Xaml.Controls.BreadcrumbBar)instance).ItemTemplate = (object)value,
                    };
                    xamlMember.SetIsDependencyProperty();
                    break;
                case "Microsoft.UI.Xaml.Controls.NavigationView.IsSettingsVisible":
                    xamlMember = new XamlMember(this, "IsSettingsVisible", "Boolean")
                    {
                        Getter = instance => ((global::Microsoft.UI.Xaml.Controls.NavigationView)instance).IsSettingsVisible,
                        Setter = (instance, value) => ((global::Microsoft.UI.Xaml.Controls.NavigationView)instance).IsSettingsVisible = (bool)value,
                    };
                    xamlMember.SetIsDependencyProperty();
                    break;
                case "Microsoft.UI.Xaml.Controls.NavigationView.IsPaneToggleButtonVisible":
                    xamlMember = new XamlMember(this, "IsPaneToggleButtonVisible", "Boolean")
                    {
                        Getter = instance => ((global::Microsoft.UI.Xaml.Controls.NavigationView)instance).IsPaneToggleButtonVisible,
                        Setter = (instance, value) => ((global::Microsoft.UI.Xaml.Controls.NavigationView)instance).IsPaneToggleButtonVisible = (bool)value,
                    };
                    xamlMember.SetIsDependencyProperty();
                    break;
                case "Microsoft.UI.Xaml.Controls.NavigationView.PaneDisplayMode":
                    xamlMember = new XamlMember(this, "PaneDisplayMode", "Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode")
                    {
                        Getter = instance => ((global::Microsoft.UI.Xaml.Controls.NavigationView)instance).PaneDisplayMode,
                        Setter = (instance, value) => ((global::Microsoft.UI.Xaml.Controls.NavigationView)instance).PaneDisplayMode = (global::Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode)value,
                    };
                    xamlMember.SetIsDependencyProperty();
                    break;
                case "Microsoft.UI.Xaml.Controls.NavigationView.IsBackButtonVisible":
                    xamlMember = new XamlMember(this, "IsBackButtonVisible", "Microsoft.UI.Xaml.Controls.NavigationViewBackButtonVisible")
                    {
                        Getter = instance => ((global::Microsoft.UI.Xaml.Controls.NavigationView)instance).IsBackButtonVisible,
                        Setter = (instance, value) => ((global::Microsoft.UI.Xaml.Controls.NavigationView)instance).IsBackButtonVisible = (global::Microsoft.UI.Xaml.Controls.NavigationViewBackButtonVisible)value,
                    };
                    xamlMember.SetIsDependencyProperty();
                    break;
                case "Microsoft.UI.Xaml.Controls.NavigationView.MenuItems":
                    xamlMember = new XamlMember(this, "MenuItems", "System.Collections.Generic.IList`1<Object>")
                    {
                        Getter = instance => ((global::Microsoft.UI.Xaml.Controls.NavigationView)instance).MenuItems,
                    };
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.SetIsReadOnly();
                    break;
                case "Microsoft.UI.Xaml.Controls.NavigationViewItemBase.IsSelected":
                    xamlMember = new XamlMember(this, "IsSelected", "Boolean")
                    {
                        Getter = instance => ((global::Microsoft.UI.Xaml.Controls.NavigationViewItemBase)instance).IsSelected,
                        Setter = (instance, value) => ((global::Microsoft.UI.Xaml.Controls.NavigationViewItemBase)instance).IsSelected = (bool)value,
                    };
                    xamlMember.SetIsDependencyProperty();
                    break;
                case "Microsoft.UI.Xaml.Controls.TabView.IsAddTabButtonVisible":
                    xamlMember = new XamlMember(this, "IsAddTabButtonVisible", "Boolean")
                    {
                        Getter = instance => ((global::Microsoft.UI.Xaml.Controls.TabView)instance).IsAddTabButtonVisible,
                        Setter = (instance, value) => ((global::Microsoft.UI.Xaml.Controls.TabView)instance).IsAddTabButtonVisible = (bool)value,
                    };
                    xamlMember.SetIsDependencyProperty();
                    break;
                case "Microsoft.UI.Xaml.Controls.TabView.CanReorderTabs":
                    xamlMember = new XamlMember(this, "CanReorderTabs", "Boolean")
                    {
                        Getter = instance => ((global::Microsoft.UI.Xaml.Controls.TabView)instance).CanReorderTabs,
                        Setter = (instance, value) => ((global::Microsoft.UI.Xaml.Controls.TabView)instance).CanReorderTabs = (bool)value,
                    };
                    xamlMember.SetIsDependencyProperty();
                    break;
                case "Microsoft.UI.Xaml.Controls.TabView.CanDragTabs":
                    xamlMember = new XamlMember(this, "CanDragTabs", "Boolean")
                    {
                        Getter = instance => ((global::Microsoft.UI.Xaml.Controls.TabView)instance).CanDragTabs,
                        Setter = (instance, value) => ((global::Microsoft.UI.Xaml.Controls.TabView)instance).CanDragTabs = (bool)value,
                    };
                    xamlMember.SetIsDependencyProperty();
                    break;
                case "Microsoft.UI.Xaml.Controls.TabView.TabWidthMode":
                    xamlMember = new XamlMember(this, "TabWidthMode", "Microsoft.UI.Xaml.Controls.TabViewWidthMode")
                    {
                        Getter = instance => ((global::Microsoft.UI.Xaml.Controls.TabView)instance).TabWidthMode,
                        Setter = (instance, value) => ((global::Microsoft.UI.Xaml.Controls.TabView)instance).TabWidthMode = (global::Microsoft.UI.Xaml.Controls.TabViewWidthMode)value,
                    };
                    xamlMember.SetIsDependencyProperty();
                    break;
                case "Microsoft.UI.Xaml.Controls.TabView.TabStripFooter":
                    xamlMember = new XamlMember(this, "TabStripFooter", "Object")
                    {
                        Getter = instance => ((global::Microsoft.UI.Xaml.Controls.TabView)instance).TabStripFooter,
                        Setter = (instance, value) => ((global::Microsoft.UI.Xaml.Controls.TabView)instance).TabStripFooter = (object)value,
                    };
                    xamlMember.SetIsDependencyProperty();
                    break;
                case "Microsoft.UI.Xaml.Controls.InfoBar.IsOpen":
                    xamlMember = new XamlMember(this, "IsOpen", "Boolean")
                    {
                        Getter = instance => ((global::Microsoft.UI.Xaml.Controls.InfoBar)instance).IsOpen,
                        Setter = (instance, value) => ((global::Microsoft.UI.Xaml.Controls.InfoBar)instance).IsOpen = (bool)value,
                    };
                    xamlMember.SetIsDependencyProperty();
                    break;
                case "Microsoft.UI.Xaml.Controls.InfoBar.Severity":
                    xamlMember = new XamlMember(this, "Severity", "Microsoft.UI.Xaml.Controls.InfoBarSeverity")
                    {
                        Getter = instance => ((global::Microsoft.UI.Xaml.Controls.InfoBar)instance).Severity,
                        Setter = (instance, value) => ((global::Microsoft.UI.Xaml.Controls.InfoBar)instance).Severity = (global::Microsoft.UI.Xaml.Controls.InfoBarSeverity)value,
                    };
                    xamlMember.SetIsDependencyProperty();
                    break;
                case "Microsoft.UI.Xaml.Controls.TreeView.CanDragItems":
                    xamlMember = new XamlMember(this, "CanDragItems", "Boolean")
                    {
                        Getter = instance => ((global::Microsoft.UI.Xaml.Controls.TreeView)instance).CanDragItems,
                        Setter = (instance, value) => ((global::Microsoft.UI.Xaml.Controls.TreeView)instance).CanDragItems = (bool)value,
                    };
                    xamlMember.SetIsDependencyProperty();
                    break;
                case "Microsoft.UI.Xaml.Controls.TreeView.CanReorderItems":
                    xamlMember = new XamlMember(this, "CanReorderItems", "Boolean")
                    {
                        Getter = instance => ((global::Microsoft.UI.Xaml.Controls.TreeView)instance).CanReorderItems,
                        Setter = (instance, value) => ((global::Microsoft.UI.Xaml.Controls.TreeView)instance).CanReorderItems = (bool)value,
                    };
                    xamlMember.SetIsDependencyProperty();
                    break;
                case "Microsoft.UI.Xaml.Controls.TreeView.SelectionMode":
                    xamlMember = new XamlMember(this, "SelectionMode", "Microsoft.UI.Xaml.Controls.TreeViewSelectionMode")
                    {
                        Getter = instance => ((global::Microsoft.UI.Xaml.Controls.TreeView)instance).SelectionMode,
                        Setter = (instance, value) => ((global::Microsoft.UI.Xaml.Controls.TreeView)instance).SelectionMode = (global::Microsoft.UI.Xaml.Controls.TreeViewSelectionMode)value,
                    };
                    xamlMember.SetIsDependencyProperty();
                    break;
                case "CommunityToolkit.WinUI.TextBoxExtensions.ValidationMode":
                    xamlMember = new XamlMember(this, "ValidationMode", "CommunityToolkit.WinUI.TextBoxExtensions.ValidationMode")
                    {
                        Getter = instance => global::CommunityToolkit.WinUI.TextBoxExtensions.GetValidationMode((global::Microsoft.UI.Xaml.Controls.TextBox)instance),
                        Setter = (instance, value) => global::CommunityToolkit.WinUI.TextBoxExtensions.SetValidationMode((global::Microsoft.UI.Xaml.Controls.TextBox)instance, (global::CommunityToolkit.WinUI.TextBoxExtensions.ValidationMode)value),
                    };
                    xamlMember.SetTargetTypeName("Microsoft.UI.Xaml.Controls.TextBox");
                    xamlMember.SetIsAttachable();
                    xamlMember.SetIsDependencyProperty();
                    break;
                case "CommunityToolkit.WinUI.TextBoxExtensions.Regex":
                    xamlMember = new XamlMember(this, "Regex", "String")
                    {
                        Getter = instance => global::CommunityToolkit.WinUI.TextBoxExtensions.GetRegex((global::Microsoft.UI.Xaml.Controls.TextBox)instance),
                        Setter = (instance, value) => global::CommunityToolkit.WinUI.TextBoxExtensions.SetRegex((global::Microsoft.UI.Xaml.Controls.TextBox)instance, (string)value),
                    };
                    xamlMember.SetTargetTypeName("Microsoft.UI.Xaml.Controls.TextBox");
                    xamlMember.SetIsAttachable();
                    xamlMember.SetIsDependencyProperty();
                    break;
            }
            return xamlMember;
        }
    }

    /// <summary>
    /// A type the XAML framework knows itself (primitives, WinUI base classes): only its name and
    /// .NET type are given, so that the program's types can name it as their base.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.2511")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal partial class XamlSystemBaseType : global::Microsoft.UI.Xaml.Markup.IXamlType
    {
        private string _fullName;
        private global::System.Type _underlyingType;

        public XamlSystemBaseType(string fullName, global::System.Type underlyingType)
        {
            _fullName = fullName;
            _underlyingType = underlyingType;
        }

        public string FullName { get { return _fullName; } }
        public global::System.Type UnderlyingType { get { return _underlyingType; } }

        virtual public global::Microsoft.UI.Xaml.Markup.IXamlType BaseType { get { return null; } }
        virtual public global::Microsoft.UI.Xaml.Markup.IXamlType BoxedType { get { return null; } }
        virtual public global::Microsoft.UI.Xaml.Markup.IXamlMember ContentProperty { get { return null; } }
        virtual public global::Microsoft.UI.Xaml.Markup.IXamlMember GetMember(string name) { return null; }
        virtual public bool IsArray { get { return false; } }
        virtual public bool IsCollection { get { return false; } }
        virtual public bool IsConstructible { get { return false; } }
        virtual public bool IsDictionary { get { return false; } }
        virtual public bool IsMarkupExtension { get { return false; } }
        virtual public bool IsBindable { get { return false; } }
        virtual public bool IsReturnTypeStub { get { return false; } }
        virtual public bool IsLocalType { get { return false; } }
        virtual public global::Microsoft.UI.Xaml.Markup.IXamlType ItemType { get { return null; } }
        virtual public global::Microsoft.UI.Xaml.Markup.IXamlType KeyType { get { return null; } }
        virtual public object ActivateInstance() { throw new global::System.NotSupportedException(_fullName); }
        virtual public void AddToMap(object instance, object key, object item) { throw new global::System.NotSupportedException(_fullName); }
        virtual public void AddToVector(object instance, object item) { throw new global::System.NotSupportedException(_fullName); }
        virtual public void RunInitializer() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(_underlyingType.TypeHandle); }
        virtual public object CreateFromString(string input) { throw new global::System.NotSupportedException(_fullName); }
    }

    internal delegate object Activator();
    internal delegate void StaticInitializer();
    internal delegate void AddToCollection(object instance, object item);
    internal delegate void AddToDictionary(object instance, object key, object item);
    internal delegate object Getter(object instance);
    internal delegate void Setter(object instance, object value);

    /// <summary>
    /// A type of the program or of a library, as CreateXamlType describes it: its base, how to
    /// create it, its members by short name, its collection adders and enum values.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.2511")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal partial class XamlUserType : XamlSystemBaseType
    {
        private XamlTypeInfoProvider _provider;
        private global::Microsoft.UI.Xaml.Markup.IXamlType _baseType;
        private bool _isMarkupExtension;
        private bool _isBindable;
        private bool _isReturnTypeStub;
        private bool _isLocalType;
        private string _contentPropertyName;
        private global::System.Collections.Generic.Dictionary<string, string> _memberNames;
        private global::System.Collections.Generic.Dictionary<string, object> _enumValues;

        public XamlUserType(XamlTypeInfoProvider provider, string fullName, global::System.Type fullType, global::Microsoft.UI.Xaml.Markup.IXamlType baseType)
            : base(fullName, fullType)
        {
            _provider = provider;
            _baseType = baseType;
        }

        public Activator Activator { get; set; }
        public StaticInitializer StaticInitializer { get; set; }
        public AddToCollection CollectionAdd { get; set; }
        public AddToDictionary DictionaryAdd { get; set; }

        override public global::Microsoft.UI.Xaml.Markup.IXamlType BaseType { get { return _baseType; } }
        override public bool IsCollection { get { return CollectionAdd != null; } }
        override public bool IsConstructible { get { return Activator != null; } }
        override public bool IsDictionary { get { return DictionaryAdd != null; } }
        override public bool IsMarkupExtension { get { return _isMarkupExtension; } }
        override public bool IsBindable { get { return _isBindable; } }
        override public bool IsReturnTypeStub { get { return _isReturnTypeStub; } }
        override public bool IsLocalType { get { return _isLocalType; } }
        override public global::Microsoft.UI.Xaml.Markup.IXamlMember ContentProperty { get { return _provider.GetMemberByLongName(_contentPropertyName); } }

        override public global::Microsoft.UI.Xaml.Markup.IXamlMember GetMember(string name)
        {
            return _memberNames != null && _memberNames.TryGetValue(name, out var longName) ? _provider.GetMemberByLongName(longName) : null;
        }

        override public object ActivateInstance() { return Activator(); }
        override public void AddToMap(object instance, object key, object item) { DictionaryAdd(instance, key, item); }
        override public void AddToVector(object instance, object item) { CollectionAdd(instance, item); }
        override public void RunInitializer() { StaticInitializer(); }

        /// <summary>
        /// Parses an enum value from markup: names (matched exactly, then ignoring case) or
        /// numbers, several joined by commas for flags.
        /// </summary>
        override public object CreateFromString(string input)
        {
            if (_enumValues == null)
            {
                throw new global::System.ArgumentException(input, FullName);
            }
            int value = 0;
            foreach (string part in input.Split(','))
            {
                string name = part.Trim();
                if (_enumValues.TryGetValue(name, out var enumValue) || TryGetIgnoringCase(name, out enumValue))
                {
                    value |= global::System.Convert.ToInt32(enumValue);
                }
                else if (int.TryParse(name, out int number))
                {
                    value |= number;
                }
                else
                {
                    throw new global::System.ArgumentException(input, FullName);
                }
            }
            return value;
        }

        private bool TryGetIgnoringCase(string name, out object enumValue)
        {
            foreach (var pair in _enumValues)
            {
                if (string.Equals(pair.Key, name, global::System.StringComparison.OrdinalIgnoreCase))
                {
                    enumValue = pair.Value;
                    return true;
                }
            }
            enumValue = null;
            return false;
        }

        public void SetContentPropertyName(string contentPropertyName) { _contentPropertyName = contentPropertyName; }
        public void SetIsMarkupExtension() { _isMarkupExtension = true; }
        public void SetIsBindable() { _isBindable = true; }
        public void SetIsReturnTypeStub() { _isReturnTypeStub = true; }
        public void SetIsLocalType() { _isLocalType = true; }

        public void AddMemberName(string shortName)
        {
            _memberNames ??= new();
            _memberNames.Add(shortName, FullName + "." + shortName);
        }

        public void AddEnumValue(string name, object value)
        {
            _enumValues ??= new();
            _enumValues.Add(name, value);
        }
    }

    /// <summary>
    /// A property as the XAML parser sets and reads it, through the getter and setter that
    /// CreateXamlMember gives it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.2511")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal partial class XamlMember : global::Microsoft.UI.Xaml.Markup.IXamlMember
    {
        private XamlTypeInfoProvider _provider;
        private string _name;
        private string _typeName;
        private string _targetTypeName;
        private bool _isAttachable;
        private bool _isDependencyProperty;
        private bool _isReadOnly;

        public XamlMember(XamlTypeInfoProvider provider, string name, string typeName)
        {
            _provider = provider;
            _name = name;
            _typeName = typeName;
        }

        public string Name { get { return _name; } }
        public global::Microsoft.UI.Xaml.Markup.IXamlType Type { get { return _provider.GetXamlTypeByName(_typeName); } }
        public global::Microsoft.UI.Xaml.Markup.IXamlType TargetType { get { return _provider.GetXamlTypeByName(_targetTypeName); } }
        public bool IsAttachable { get { return _isAttachable; } }
        public bool IsDependencyProperty { get { return _isDependencyProperty; } }
        public bool IsReadOnly { get { return _isReadOnly; } }
        public Getter Getter { get; set; }
        public Setter Setter { get; set; }

        public void SetTargetTypeName(string targetTypeName) { _targetTypeName = targetTypeName; }
        public void SetIsAttachable() { _isAttachable = true; }
        public void SetIsDependencyProperty() { _isDependencyProperty = true; }
        public void SetIsReadOnly() { _isReadOnly = true; }

        public object GetValue(object instance)
        {
            if (Getter == null)
            {
                throw new global::System.InvalidOperationException("GetValue");
            }
            return Getter(instance);
        }

        public void SetValue(object instance, object value)
        {
            if (Setter == null)
            {
                throw new global::System.InvalidOperationException("SetValue");
            }
            Setter(instance, value);
        }
    }
}
