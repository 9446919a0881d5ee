namespace Cydenia.Cydenia_WinUI_XamlTypeInfo
{
    internal partial class XamlTypeInfoProvider
    {

        private global::Microsoft.UI.Xaml.Markup.IXamlType CreateXamlType(int typeIndex)
        {
            XamlSystemBaseType xamlType = null;
            XamlUserType userXamlType;
            global::Microsoft.UI.Xaml.Markup.IXamlType baseType;
            global::System.Type userType;
            string typeName;

            typeName = _typeNameTable[typeIndex];
            userType = _typeTable[typeIndex];

            switch (typeIndex)
            {

                // Controls.XamlControlsResources
                case 0:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.ResourceDictionary");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_0_XamlControlsResources,
                        StaticInitializer = StaticInitializer_0_XamlControlsResources,
                        DictionaryAdd = MapAdd_0_XamlControlsResources
                    };
                    userXamlType.AddMemberName("UseCompactResources");
                    xamlType = userXamlType;
                    break;


                // System.Guid
                case 1:
                    xamlType = new XamlSystemBaseType(typeName, userType);
                    break;


                // System.Type
                case 2:
                    xamlType = new XamlSystemBaseType(typeName, userType);
                    break;


                // Object
                case 3:
                    xamlType = new XamlSystemBaseType(typeName, userType);
                    break;


                // FilePreviewControl
                case 4:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_4_FilePreviewControl,
                        StaticInitializer = StaticInitializer_4_FilePreviewControl,
                    };
                    userXamlType.AddMemberName("ViewModel");
                    userXamlType.AddMemberName("ParentWindowHandle");
                    userXamlType.AddMemberName("PreviewerBounds");
                    userXamlType.AddMemberName("PreviewHandlerContainerHandle");
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Xaml.Controls.UserControl
                case 5:
                    xamlType = new XamlSystemBaseType(typeName, userType);
                    break;


                // Cydenia.ViewModel.MainViewModel
                case 6:
                    baseType = GetXamlTypeByName("Cydenia.ViewModel.ViewModelBase");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_6_MainViewModel,
                    };
                    userXamlType.SetIsReturnTypeStub();
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // Cydenia.ViewModel.ViewModelBase
                case 7:
                    baseType = GetXamlTypeByName("Object");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_7_ViewModelBase,
                        StaticInitializer = StaticInitializer_7_ViewModelBase,
                    };
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // System.IntPtr
                case 8:
                    baseType = GetXamlTypeByName("System.ValueType");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_8_IntPtr,
                    };
                    userXamlType.SetIsReturnTypeStub();
                    xamlType = userXamlType;
                    break;


                // System.ValueType
                case 9:
                    baseType = GetXamlTypeByName("Object");
                    xamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_9_ValueType,
                    };
                    break;


                case 10:
                    xamlType = new XamlSystemBaseType(typeName, userType);
                    break;


                // Cydenia.Converters.TagTypeVisibilityConverter
                case 12:
                    baseType = GetXamlTypeByName("Object");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_12_TagTypeVisibilityConverter,
                        StaticInitializer = StaticInitializer_12_TagTypeVisibilityConverter,
                    };
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // Cydenia.Controls.FileSearchControl
                case 13:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_13_FileSearchControl,
                        StaticInitializer = StaticInitializer_13_FileSearchControl,
                    };
                    userXamlType.AddMemberName("ViewModel");
                    userXamlType.AddMemberName("Text");
                    userXamlType.AddMemberName("PlaceholderText");
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // Cydenia.ViewModel.CategoryViewModel
                case 14:
                    baseType = GetXamlTypeByName("Cydenia.ViewModel.ViewModelBase");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_14_CategoryViewModel,
                    };
                    userXamlType.SetIsReturnTypeStub();
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // String
                case 15:
                    xamlType = new XamlSystemBaseType(typeName, userType);
                    break;


                // BreadcrumbBar
                case 16:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_16_BreadcrumbBar,
                        StaticInitializer = StaticInitializer_16_BreadcrumbBar,
                    };
                    userXamlType.AddMemberName("ItemsSource");
                    userXamlType.AddMemberName("ItemTemplate");
                    xamlType = userXamlType;
                    break;


                // System.Collections.Specialized.NotifyCollectionChangedAction
                case 17:
                    xamlType = new XamlSystemBaseType(typeName, userType);
                    break;


                // Cydenia.Controls.PathAutoSuggestControl
                case 18:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_18_PathAutoSuggestControl,
                        StaticInitializer = StaticInitializer_18_PathAutoSuggestControl,
                    };
                    userXamlType.AddMemberName("Text");
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // Cydenia.Controls.FolderBreadcrumbControl
                case 19:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_19_FolderBreadcrumbControl,
                        StaticInitializer = StaticInitializer_19_FolderBreadcrumbControl,
                    };
                    userXamlType.AddMemberName("Address");
                    userXamlType.AddMemberName("Folders");
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // System.Collections.ObjectModel.ObservableCollection`1<Cydenia.Controls.BreadcrumbFolder>
                case 20:
                    baseType = GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<Cydenia.Controls.BreadcrumbFolder>");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_20_ObservableCollection,
                        CollectionAdd = VectorAdd_20_ObservableCollection,
                    };
                    userXamlType.SetIsReturnTypeStub();
                    xamlType = userXamlType;
                    break;


                // System.Collections.ObjectModel.Collection`1<Cydenia.Controls.BreadcrumbFolder>
                case 21:
                    baseType = GetXamlTypeByName("Object");
                    xamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_21_Collection,
                        StaticInitializer = StaticInitializer_21_Collection,
                        CollectionAdd = VectorAdd_21_Collection,
                    };
                    break;


                // Cydenia.Controls.BreadcrumbFolder
                case 22:
                    baseType = GetXamlTypeByName("Object");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_22_BreadcrumbFolder,
                        StaticInitializer = StaticInitializer_22_BreadcrumbFolder,
                    };
                    userXamlType.AddMemberName("Name");
                    userXamlType.AddMemberName("Address");
                    userXamlType.AddMemberName("ParentAddress");
                    userXamlType.AddMemberName("DisplayName");
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // Cydenia.Controls.HotkeyTextBoxControl
                case 23:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_23_HotkeyTextBoxControl,
                        StaticInitializer = StaticInitializer_23_HotkeyTextBoxControl,
                    };
                    userXamlType.AddMemberName("Hotkey");
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // Int32
                case 24:
                    xamlType = new XamlSystemBaseType(typeName, userType);
                    break;


                // Cydenia.Converters.BoolVisibilityConverter
                case 25:
                    baseType = GetXamlTypeByName("Object");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_25_BoolVisibilityConverter,
                        StaticInitializer = StaticInitializer_25_BoolVisibilityConverter,
                    };
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // MenuBar
                case 26:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_26_MenuBar,
                        StaticInitializer = StaticInitializer_26_MenuBar,
                    };
                    userXamlType.SetContentPropertyName("Microsoft.UI.Xaml.Controls.MenuBar.Items");
                    userXamlType.AddMemberName("Items");
                    xamlType = userXamlType;
                    break;


                // System.Collections.Generic.IList`1<Microsoft.UI.Xaml.Controls.MenuBarItem>
                case 27:
                    baseType = null;
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_27_IList,
                        CollectionAdd = VectorAdd_27_IList,
                    };
                    userXamlType.SetIsReturnTypeStub();
                    xamlType = userXamlType;
                    break;


                // MenuBarItem
                case 28:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_28_MenuBarItem,
                        StaticInitializer = StaticInitializer_28_MenuBarItem,
                    };
                    userXamlType.SetContentPropertyName("Microsoft.UI.Xaml.Controls.MenuBarItem.Items");
                    userXamlType.AddMemberName("Items");
                    userXamlType.AddMemberName("Title");
                    xamlType = userXamlType;
                    break;


                // System.Collections.Generic.IList`1<Microsoft.UI.Xaml.Controls.MenuFlyoutItemBase>
                case 29:
                    baseType = null;
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_29_IList,
                        CollectionAdd = VectorAdd_29_IList,
                    };
                    userXamlType.SetIsReturnTypeStub();
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Xaml.Controls.IconElement
                case 30:
                    xamlType = new XamlSystemBaseType(typeName, userType);
                    break;


                // Microsoft.UI.Xaml.Controls.TeachingTip
                case 31:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentControl");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_31_TeachingTip,
                        StaticInitializer = StaticInitializer_31_TeachingTip,
                    };
                    userXamlType.AddMemberName("Target");
                    userXamlType.AddMemberName("ActionButtonContent");
                    userXamlType.AddMemberName("CloseButtonContent");
                    userXamlType.AddMemberName("ActionButtonCommand");
                    userXamlType.AddMemberName("ActionButtonCommandParameter");
                    userXamlType.AddMemberName("ActionButtonStyle");
                    userXamlType.AddMemberName("CloseButtonCommand");
                    userXamlType.AddMemberName("CloseButtonCommandParameter");
                    userXamlType.AddMemberName("CloseButtonStyle");
                    userXamlType.AddMemberName("HeroContent");
                    userXamlType.AddMemberName("HeroContentPlacement");
                    userXamlType.AddMemberName("IconSource");
                    userXamlType.AddMemberName("IsLightDismissEnabled");
                    userXamlType.AddMemberName("IsOpen");
                    userXamlType.AddMemberName("PlacementMargin");
                    userXamlType.AddMemberName("PreferredPlacement");
                    userXamlType.AddMemberName("ShouldConstrainToRootBounds");
                    userXamlType.AddMemberName("Subtitle");
                    userXamlType.AddMemberName("TailVisibility");
                    userXamlType.AddMemberName("TemplateSettings");
                    userXamlType.AddMemberName("Title");
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Xaml.Controls.IconSource
                case 32:
                    xamlType = new XamlSystemBaseType(typeName, userType);
                    break;


                // Microsoft.UI.Xaml.Controls.ContentControl
                case 33:
                    xamlType = new XamlSystemBaseType(typeName, userType);
                    break;


                // System.Windows.Input.ICommand
                case 34:
                    baseType = null;
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_34_ICommand,
                    };
                    userXamlType.SetIsReturnTypeStub();
                    xamlType = userXamlType;
                    break;


                case 35:
                    xamlType = new XamlSystemBaseType(typeName, userType);
                    break;


                case 36:
                    xamlType = new XamlSystemBaseType(typeName, userType);
                    break;


                // Microsoft.UI.Xaml.Controls.TeachingTipHeroContentPlacementMode
                case 37:
                    baseType = GetXamlTypeByName("System.Enum");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_37_TeachingTipHeroContentPlacementMode,
                    };
                    userXamlType.AddEnumValue("Auto", Microsoft.UI.Xaml.Controls.TeachingTipHeroContentPlacementMode.Auto);
                    userXamlType.AddEnumValue("Top", Microsoft.UI.Xaml.Controls.TeachingTipHeroContentPlacementMode.Top);
                    userXamlType.AddEnumValue("Bottom", Microsoft.UI.Xaml.Controls.TeachingTipHeroContentPlacementMode.Bottom);
                    xamlType = userXamlType;
                    break;


                // System.Enum
                case 38:
                    baseType = GetXamlTypeByName("System.ValueType");
                    xamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_38_Enum,
                    };
                    break;


                // Microsoft.UI.Xaml.ElementTheme
                case 39:
                    xamlType = new XamlSystemBaseType(typeName, userType);
                    break;


                // Microsoft.UI.Xaml.Thickness
                case 40:
                    baseType = GetXamlTypeByName("System.ValueType");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_40_Thickness,
                    };
                    userXamlType.SetIsReturnTypeStub();
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode
                case 41:
                    baseType = GetXamlTypeByName("System.Enum");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_41_TeachingTipPlacementMode,
                    };
                    userXamlType.AddEnumValue("Auto", Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.Auto);
                    userXamlType.AddEnumValue("Top", Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.Top);
                    userXamlType.AddEnumValue("Bottom", Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.Bottom);
                    userXamlType.AddEnumValue("Left", Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.Left);
                    userXamlType.AddEnumValue("Right", Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.Right);
                    userXamlType.AddEnumValue("TopRight", Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.TopRight);
                    userXamlType.AddEnumValue("TopLeft", Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.TopLeft);
                    userXamlType.AddEnumValue("BottomRight", Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.BottomRight);
                    userXamlType.AddEnumValue("BottomLeft", Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.BottomLeft);
                    userXamlType.AddEnumValue("LeftTop", Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.LeftTop);
                    userXamlType.AddEnumValue("LeftBottom", Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.LeftBottom);
                    userXamlType.AddEnumValue("RightTop", Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.RightTop);
                    userXamlType.AddEnumValue("RightBottom", Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.RightBottom);
                    userXamlType.AddEnumValue("Center", Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.Center);
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Xaml.Controls.TeachingTipTailVisibility
                case 42:
                    baseType = GetXamlTypeByName("System.Enum");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_42_TeachingTipTailVisibility,
                    };
                    userXamlType.AddEnumValue("Auto", Microsoft.UI.Xaml.Controls.TeachingTipTailVisibility.Auto);
                    userXamlType.AddEnumValue("Visible", Microsoft.UI.Xaml.Controls.TeachingTipTailVisibility.Visible);
                    userXamlType.AddEnumValue("Collapsed", Microsoft.UI.Xaml.Controls.TeachingTipTailVisibility.Collapsed);
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Xaml.Controls.TeachingTipTemplateSettings
                case 43:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_43_TeachingTipTemplateSettings,
                    };
                    userXamlType.SetIsReturnTypeStub();
                    xamlType = userXamlType;
                    break;


                case 44:
                    xamlType = new XamlSystemBaseType(typeName, userType);
                    break;


                // Microsoft.UI.Xaml.Controls.ProgressRing
                case 45:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_45_ProgressRing,
                        StaticInitializer = StaticInitializer_45_ProgressRing,
                    };
                    userXamlType.AddMemberName("IsActive");
                    userXamlType.AddMemberName("IsIndeterminate");
                    userXamlType.AddMemberName("Maximum");
                    userXamlType.AddMemberName("Minimum");
                    userXamlType.AddMemberName("TemplateSettings");
                    userXamlType.AddMemberName("Value");
                    xamlType = userXamlType;
                    break;


                case 46:
                    xamlType = new XamlSystemBaseType(typeName, userType);
                    break;


                // Microsoft.UI.Xaml.Controls.ProgressRingTemplateSettings
                case 47:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_47_ProgressRingTemplateSettings,
                    };
                    userXamlType.SetIsReturnTypeStub();
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Xaml.Controls.TabView
                case 48:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_48_TabView,
                        StaticInitializer = StaticInitializer_48_TabView,
                    };
                    userXamlType.SetContentPropertyName("Microsoft.UI.Xaml.Controls.TabView.TabItems");
                    userXamlType.AddMemberName("TabItems");
                    userXamlType.AddMemberName("SelectedIndex");
                    userXamlType.AddMemberName("TabWidthMode");
                    userXamlType.AddMemberName("IsAddTabButtonVisible");
                    userXamlType.AddMemberName("AddTabButtonCommand");
                    userXamlType.AddMemberName("AddTabButtonCommandParameter");
                    userXamlType.AddMemberName("AllowDropTabs");
                    userXamlType.AddMemberName("CanDragTabs");
                    userXamlType.AddMemberName("CanReorderTabs");
                    userXamlType.AddMemberName("CanTearOutTabs");
                    userXamlType.AddMemberName("CloseButtonOverlayMode");
                    userXamlType.AddMemberName("SelectedItem");
                    userXamlType.AddMemberName("TabItemTemplate");
                    userXamlType.AddMemberName("TabItemTemplateSelector");
                    userXamlType.AddMemberName("TabItemsSource");
                    userXamlType.AddMemberName("TabStripFooter");
                    userXamlType.AddMemberName("TabStripFooterTemplate");
                    userXamlType.AddMemberName("TabStripHeader");
                    userXamlType.AddMemberName("TabStripHeaderTemplate");
                    xamlType = userXamlType;
                    break;


                // System.Collections.Generic.IList`1<Object>
                case 49:
                    baseType = null;
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_49_IList,
                        CollectionAdd = VectorAdd_49_IList,
                    };
                    userXamlType.SetIsReturnTypeStub();
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Xaml.Controls.TabViewWidthMode
                case 50:
                    baseType = GetXamlTypeByName("System.Enum");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_50_TabViewWidthMode,
                    };
                    userXamlType.AddEnumValue("Equal", Microsoft.UI.Xaml.Controls.TabViewWidthMode.Equal);
                    userXamlType.AddEnumValue("SizeToContent", Microsoft.UI.Xaml.Controls.TabViewWidthMode.SizeToContent);
                    userXamlType.AddEnumValue("Compact", Microsoft.UI.Xaml.Controls.TabViewWidthMode.Compact);
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Xaml.Controls.TabViewCloseButtonOverlayMode
                case 51:
                    baseType = GetXamlTypeByName("System.Enum");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_51_TabViewCloseButtonOverlayMode,
                    };
                    userXamlType.AddEnumValue("Auto", Microsoft.UI.Xaml.Controls.TabViewCloseButtonOverlayMode.Auto);
                    userXamlType.AddEnumValue("OnPointerOver", Microsoft.UI.Xaml.Controls.TabViewCloseButtonOverlayMode.OnPointerOver);
                    userXamlType.AddEnumValue("Always", Microsoft.UI.Xaml.Controls.TabViewCloseButtonOverlayMode.Always);
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Xaml.Controls.TabViewItem
                case 52:
                    xamlType = new XamlSystemBaseType(typeName, userType);
                    break;


                case 53:
                    xamlType = new XamlSystemBaseType(typeName, userType);
                    break;


                // CommunityToolkit.WinUI.Controls.GridSplitter
                case 54:
                    baseType = GetXamlTypeByName("CommunityToolkit.WinUI.Controls.SizerBase");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_54_GridSplitter,
                        StaticInitializer = StaticInitializer_54_GridSplitter,
                    };
                    userXamlType.AddMemberName("ResizeDirection");
                    userXamlType.AddMemberName("ResizeBehavior");
                    userXamlType.AddMemberName("ParentLevel");
                    xamlType = userXamlType;
                    break;


                // CommunityToolkit.WinUI.Controls.SizerBase
                case 55:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_55_SizerBase,
                    };
                    userXamlType.AddMemberName("Cursor");
                    userXamlType.AddMemberName("DragIncrement");
                    userXamlType.AddMemberName("KeyboardIncrement");
                    userXamlType.AddMemberName("Orientation");
                    userXamlType.AddMemberName("IsThumbVisible");
                    xamlType = userXamlType;
                    break;


                // CommunityToolkit.WinUI.Controls.GridSplitter.GridResizeDirection
                case 56:
                    baseType = GetXamlTypeByName("System.Enum");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_56_GridResizeDirection,
                    };
                    userXamlType.AddEnumValue("Auto", CommunityToolkit.WinUI.Controls.GridSplitter.GridResizeDirection.Auto);
                    userXamlType.AddEnumValue("Columns", CommunityToolkit.WinUI.Controls.GridSplitter.GridResizeDirection.Columns);
                    userXamlType.AddEnumValue("Rows", CommunityToolkit.WinUI.Controls.GridSplitter.GridResizeDirection.Rows);
                    xamlType = userXamlType;
                    break;


                // CommunityToolkit.WinUI.Controls.GridSplitter.GridResizeBehavior
                case 57:
                    baseType = GetXamlTypeByName("System.Enum");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_57_GridResizeBehavior,
                    };
                    userXamlType.AddEnumValue("BasedOnAlignment", CommunityToolkit.WinUI.Controls.GridSplitter.GridResizeBehavior.BasedOnAlignment);
                    userXamlType.AddEnumValue("CurrentAndNext", CommunityToolkit.WinUI.Controls.GridSplitter.GridResizeBehavior.CurrentAndNext);
                    userXamlType.AddEnumValue("PreviousAndCurrent", CommunityToolkit.WinUI.Controls.GridSplitter.GridResizeBehavior.PreviousAndCurrent);
                    userXamlType.AddEnumValue("PreviousAndNext", CommunityToolkit.WinUI.Controls.GridSplitter.GridResizeBehavior.PreviousAndNext);
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Input.InputSystemCursorShape
                case 58:
                    baseType = GetXamlTypeByName("System.Enum");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_58_InputSystemCursorShape,
                    };
                    userXamlType.AddEnumValue("Arrow", Microsoft.UI.Input.InputSystemCursorShape.Arrow);
                    userXamlType.AddEnumValue("Cross", Microsoft.UI.Input.InputSystemCursorShape.Cross);
                    userXamlType.AddEnumValue("Hand", Microsoft.UI.Input.InputSystemCursorShape.Hand);
                    userXamlType.AddEnumValue("Help", Microsoft.UI.Input.InputSystemCursorShape.Help);
                    userXamlType.AddEnumValue("IBeam", Microsoft.UI.Input.InputSystemCursorShape.IBeam);
                    userXamlType.AddEnumValue("SizeAll", Microsoft.UI.Input.InputSystemCursorShape.SizeAll);
                    userXamlType.AddEnumValue("SizeNortheastSouthwest", Microsoft.UI.Input.InputSystemCursorShape.SizeNortheastSouthwest);
                    userXamlType.AddEnumValue("SizeNorthSouth", Microsoft.UI.Input.InputSystemCursorShape.SizeNorthSouth);
                    userXamlType.AddEnumValue("SizeNorthwestSoutheast", Microsoft.UI.Input.InputSystemCursorShape.SizeNorthwestSoutheast);
                    userXamlType.AddEnumValue("SizeWestEast", Microsoft.UI.Input.InputSystemCursorShape.SizeWestEast);
                    userXamlType.AddEnumValue("UniversalNo", Microsoft.UI.Input.InputSystemCursorShape.UniversalNo);
                    userXamlType.AddEnumValue("UpArrow", Microsoft.UI.Input.InputSystemCursorShape.UpArrow);
                    userXamlType.AddEnumValue("Wait", Microsoft.UI.Input.InputSystemCursorShape.Wait);
                    userXamlType.AddEnumValue("Pin", Microsoft.UI.Input.InputSystemCursorShape.Pin);
                    userXamlType.AddEnumValue("Person", Microsoft.UI.Input.InputSystemCursorShape.Person);
                    userXamlType.AddEnumValue("AppStarting", Microsoft.UI.Input.InputSystemCursorShape.AppStarting);
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Xaml.Controls.Page
                case 59:
                    xamlType = new XamlSystemBaseType(typeName, userType);
                    break;


                // Cydenia.Controls.TagsPaneControl
                case 60:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_60_TagsPaneControl,
                        StaticInitializer = StaticInitializer_60_TagsPaneControl,
                    };
                    userXamlType.AddMemberName("ViewModel");
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // Cydenia.Controls.NotePaneControl
                case 61:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_61_NotePaneControl,
                        StaticInitializer = StaticInitializer_61_NotePaneControl,
                    };
                    userXamlType.AddMemberName("ViewModel");
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // RadioMenuFlyoutItem
                case 62:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.MenuFlyoutItem");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_62_RadioMenuFlyoutItem,
                        StaticInitializer = StaticInitializer_62_RadioMenuFlyoutItem,
                    };
                    userXamlType.AddMemberName("GroupName");
                    userXamlType.AddMemberName("IsChecked");
                    userXamlType.AddMemberName("AreCheckStatesEnabled");
                    xamlType = userXamlType;
                    break;


                case 63:
                    xamlType = new XamlSystemBaseType(typeName, userType);
                    break;


                // Microsoft.UI.Xaml.Controls.MenuFlyoutItemBase
                case 64:
                    xamlType = new XamlSystemBaseType(typeName, userType);
                    break;


                // Cydenia.MainWindowControl
                case 65:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_65_MainWindowControl,
                        StaticInitializer = StaticInitializer_65_MainWindowControl,
                    };
                    userXamlType.AddMemberName("MainWindow");
                    userXamlType.AddMemberName("ViewModel");
                    userXamlType.AddMemberName("ActiveCategoryViewModel");
                    userXamlType.AddMemberName("ActivePage");
                    userXamlType.AddMemberName("ActiveCategoryPage");
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // Cydenia.MainWindow
                case 66:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Window");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_66_MainWindow,
                        StaticInitializer = StaticInitializer_66_MainWindow,
                    };
                    userXamlType.AddMemberName("Handle");
                    userXamlType.AddMemberName("ViewModel");
                    userXamlType.AddMemberName("ActiveCategoryViewModel");
                    userXamlType.AddMemberName("ActiveCategoryPage");
                    userXamlType.AddMemberName("ExitAppCommand");
                    userXamlType.AddMemberName("ShowFilesTabCommand");
                    userXamlType.AddMemberName("ShowFoldersTabCommand");
                    userXamlType.AddMemberName("ShowClipboardTabCommand");
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // Cydenia.Pages.FilesCategoryPage
                case 69:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_69_FilesCategoryPage,
                        StaticInitializer = StaticInitializer_69_FilesCategoryPage,
                    };
                    userXamlType.AddMemberName("ViewModel");
                    userXamlType.AddMemberName("LastSelectedItem");
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // ColorBrushConverter
                case 70:
                    baseType = GetXamlTypeByName("Object");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_70_ColorBrushConverter,
                        StaticInitializer = StaticInitializer_70_ColorBrushConverter,
                    };
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // ZoomFontSizeConverter
                case 71:
                    baseType = GetXamlTypeByName("Object");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_71_ZoomFontSizeConverter,
                        StaticInitializer = StaticInitializer_71_ZoomFontSizeConverter,
                    };
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // TreeView
                case 72:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_72_TreeView,
                        StaticInitializer = StaticInitializer_72_TreeView,
                    };
                    userXamlType.AddMemberName("CanDragItems");
                    userXamlType.AddMemberName("ItemsSource");
                    userXamlType.AddMemberName("CanReorderItems");
                    userXamlType.AddMemberName("ItemTemplate");
                    userXamlType.AddMemberName("ItemContainerStyle");
                    userXamlType.AddMemberName("ItemContainerStyleSelector");
                    userXamlType.AddMemberName("ItemContainerTransitions");
                    userXamlType.AddMemberName("ItemTemplateSelector");
                    userXamlType.AddMemberName("RootNodes");
                    userXamlType.AddMemberName("SelectedItem");
                    userXamlType.AddMemberName("SelectedItems");
                    userXamlType.AddMemberName("SelectedNode");
                    userXamlType.AddMemberName("SelectedNodes");
                    userXamlType.AddMemberName("SelectionMode");
                    xamlType = userXamlType;
                    break;


                case 73:
                    xamlType = new XamlSystemBaseType(typeName, userType);
                    break;


                case 74:
                    xamlType = new XamlSystemBaseType(typeName, userType);
                    break;


                // System.Collections.Generic.IList`1
                case 75:
                    baseType = null;
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_75_IList,
                        CollectionAdd = VectorAdd_75_IList,
                    };
                    userXamlType.SetIsReturnTypeStub();
                    xamlType = userXamlType;
                    break;


                // TreeViewNode
                case 76:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_76_TreeViewNode,
                        StaticInitializer = StaticInitializer_76_TreeViewNode,
                    };
                    userXamlType.AddMemberName("Children");
                    userXamlType.AddMemberName("Content");
                    userXamlType.AddMemberName("Depth");
                    userXamlType.AddMemberName("HasChildren");
                    userXamlType.AddMemberName("HasUnrealizedChildren");
                    userXamlType.AddMemberName("IsExpanded");
                    userXamlType.AddMemberName("Parent");
                    userXamlType.SetIsBindable();
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Xaml.Controls.TreeViewSelectionMode
                case 77:
                    baseType = GetXamlTypeByName("System.Enum");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_77_TreeViewSelectionMode,
                    };
                    userXamlType.AddEnumValue("None", Microsoft.UI.Xaml.Controls.TreeViewSelectionMode.None);
                    userXamlType.AddEnumValue("Single", Microsoft.UI.Xaml.Controls.TreeViewSelectionMode.Single);
                    userXamlType.AddEnumValue("Multiple", Microsoft.UI.Xaml.Controls.TreeViewSelectionMode.Multiple);
                    xamlType = userXamlType;
                    break;


                // TreeViewItem
                case 78:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ListViewItem");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_78_TreeViewItem,
                        StaticInitializer = StaticInitializer_78_TreeViewItem,
                    };
                    userXamlType.AddMemberName("ItemsSource");
                    userXamlType.AddMemberName("IsExpanded");
                    userXamlType.AddMemberName("CollapsedGlyph");
                    userXamlType.AddMemberName("ExpandedGlyph");
                    userXamlType.AddMemberName("GlyphBrush");
                    userXamlType.AddMemberName("GlyphOpacity");
                    userXamlType.AddMemberName("GlyphSize");
                    userXamlType.AddMemberName("HasUnrealizedChildren");
                    userXamlType.AddMemberName("TreeViewItemTemplateSettings");
                    xamlType = userXamlType;
                    break;


                // System.EventHandler`1<Microsoft.UI.Xaml.Controls.TabViewTabDragStartingEventArgs>
                case 79:
                    xamlType = new XamlSystemBaseType(typeName, userType);
                    break;


                case 80:
                    xamlType = new XamlSystemBaseType(typeName, userType);
                    break;


                // Microsoft.UI.Xaml.Controls.TreeViewItemTemplateSettings
                case 81:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_81_TreeViewItemTemplateSettings,
                    };
                    userXamlType.SetIsReturnTypeStub();
                    xamlType = userXamlType;
                    break;



                // Cydenia.Controls.DragCursorFrame
                case 83:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Frame");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_83_DragCursorFrame,
                        StaticInitializer = StaticInitializer_83_DragCursorFrame,
                    };
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                case 84:
                    xamlType = new XamlSystemBaseType(typeName, userType);
                    break;


                // Cydenia.DeskbarWindow
                case 85:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Window");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_85_DeskbarWindow,
                        StaticInitializer = StaticInitializer_85_DeskbarWindow,
                    };
                    userXamlType.AddMemberName("Handle");
                    userXamlType.AddMemberName("ViewModel");
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                case 87:
                    xamlType = new XamlSystemBaseType(typeName, userType);
                    break;


                // Cydenia.Dialogs.IncludeExcludeDialog
                case 89:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentDialog");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_89_IncludeExcludeDialog,
                    };
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // Cydenia.Dialogs.InputDialog
                case 90:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentDialog");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_90_InputDialog,
                    };
                    userXamlType.AddMemberName("Label");
                    userXamlType.AddMemberName("Input");
                    userXamlType.AddMemberName("ValidationRegex");
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // Cydenia.Dialogs.MessageBox
                case 91:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentDialog");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_91_MessageBox,
                        StaticInitializer = StaticInitializer_91_MessageBox,
                    };
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // Cydenia.Dialogs.ContentDialogResultCustom
                case 93:
                    baseType = GetXamlTypeByName("System.Enum");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_93_ContentDialogResultCustom,
                    };
                    userXamlType.AddEnumValue("None", Cydenia.Dialogs.ContentDialogResultCustom.None);
                    userXamlType.AddEnumValue("ShowActivateDialog", Cydenia.Dialogs.ContentDialogResultCustom.ShowActivateDialog);
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // Cydenia.Converters.NullBoolConverter
                case 94:
                    baseType = GetXamlTypeByName("Object");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_94_NullBoolConverter,
                        StaticInitializer = StaticInitializer_94_NullBoolConverter,
                    };
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // CommunityToolkit.WinUI.TextBoxExtensions
                case 95:
                    baseType = GetXamlTypeByName("Object");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_95_TextBoxExtensions,
                    };
                    userXamlType.AddMemberName("Regex");
                    userXamlType.AddMemberName("Mask");
                    userXamlType.AddMemberName("MaskPlaceholder");
                    userXamlType.AddMemberName("CustomMask");
                    userXamlType.AddMemberName("IsValid");
                    userXamlType.AddMemberName("ValidationMode");
                    userXamlType.AddMemberName("ValidationType");
                    userXamlType.AddMemberName("SurfaceDialOptions");
                    xamlType = userXamlType;
                    break;


                case 96:
                    xamlType = new XamlSystemBaseType(typeName, userType);
                    break;


                // CommunityToolkit.WinUI.TextBoxExtensions.ValidationMode
                case 97:
                    baseType = GetXamlTypeByName("System.Enum");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_97_ValidationMode,
                    };
                    userXamlType.AddEnumValue("Normal", CommunityToolkit.WinUI.TextBoxExtensions.ValidationMode.Normal);
                    userXamlType.AddEnumValue("Forced", CommunityToolkit.WinUI.TextBoxExtensions.ValidationMode.Forced);
                    userXamlType.AddEnumValue("Dynamic", CommunityToolkit.WinUI.TextBoxExtensions.ValidationMode.Dynamic);
                    xamlType = userXamlType;
                    break;


                // CommunityToolkit.WinUI.TextBoxExtensions.ValidationType
                case 98:
                    baseType = GetXamlTypeByName("System.Enum");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_98_ValidationType,
                    };
                    userXamlType.AddEnumValue("Custom", CommunityToolkit.WinUI.TextBoxExtensions.ValidationType.Custom);
                    userXamlType.AddEnumValue("Email", CommunityToolkit.WinUI.TextBoxExtensions.ValidationType.Email);
                    userXamlType.AddEnumValue("Number", CommunityToolkit.WinUI.TextBoxExtensions.ValidationType.Number);
                    userXamlType.AddEnumValue("Decimal", CommunityToolkit.WinUI.TextBoxExtensions.ValidationType.Decimal);
                    userXamlType.AddEnumValue("Characters", CommunityToolkit.WinUI.TextBoxExtensions.ValidationType.Characters);
                    userXamlType.AddEnumValue("PhoneNumber", CommunityToolkit.WinUI.TextBoxExtensions.ValidationType.PhoneNumber);
                    xamlType = userXamlType;
                    break;


                // CommunityToolkit.WinUI.Controls.ColorPickerButton
                case 100:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.DropDownButton");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_100_ColorPickerButton,
                        StaticInitializer = StaticInitializer_100_ColorPickerButton,
                    };
                    userXamlType.AddMemberName("ColorPicker");
                    userXamlType.AddMemberName("ColorPickerStyle");
                    userXamlType.AddMemberName("FlyoutPresenterStyle");
                    userXamlType.AddMemberName("SelectedColor");
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Xaml.Controls.DropDownButton
                case 101:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Button");
                    xamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_101_DropDownButton,
                        StaticInitializer = StaticInitializer_101_DropDownButton,
                    };
                    break;


                // Microsoft.UI.Xaml.Controls.Button
                case 102:
                    xamlType = new XamlSystemBaseType(typeName, userType);
                    break;


                // CommunityToolkit.WinUI.Controls.ColorPicker
                case 103:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ColorPicker");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_103_ColorPicker,
                    };
                    userXamlType.SetIsReturnTypeStub();
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Xaml.Controls.ColorPicker
                case 104:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control");
                    xamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_104_ColorPicker,
                        StaticInitializer = StaticInitializer_104_ColorPicker,
                    };
                    break;


                // Windows.UI.Color
                case 105:
                    baseType = GetXamlTypeByName("System.ValueType");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_105_Color,
                    };
                    userXamlType.SetIsReturnTypeStub();
                    xamlType = userXamlType;
                    break;



                // Microsoft.UI.Xaml.DependencyObject
                case 107:
                    xamlType = new XamlSystemBaseType(typeName, userType);
                    break;


                // Cydenia.Dialogs.TagPropertiesDialog
                case 108:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentDialog");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_108_TagPropertiesDialog,
                    };
                    userXamlType.AddMemberName("TheTag");
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // Tag
                case 109:
                    baseType = GetXamlTypeByName("Cydenia.ViewModel.ViewModelBase");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_109_Tag,
                    };
                    userXamlType.SetIsReturnTypeStub();
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // Cydenia.Dialogs.TagsDialog
                case 110:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentDialog");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_110_TagsDialog,
                    };
                    userXamlType.AddMemberName("ViewModel");
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // IRelayCommand
                case 111:
                    baseType = null;
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_111_IRelayCommand,
                    };
                    userXamlType.SetIsReturnTypeStub();
                    xamlType = userXamlType;
                    break;


                // IAsyncRelayCommand
                case 112:
                    baseType = null;
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_112_IAsyncRelayCommand,
                    };
                    userXamlType.SetIsReturnTypeStub();
                    xamlType = userXamlType;
                    break;


                // Cydenia.Converters.InverseBoolVisibilityConverter
                case 113:
                    baseType = GetXamlTypeByName("Object");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_113_InverseBoolVisibilityConverter,
                        StaticInitializer = StaticInitializer_113_InverseBoolVisibilityConverter,
                    };
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // Cydenia.Converters.TabTypeVisibilityConverter
                case 114:
                    baseType = GetXamlTypeByName("Object");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_114_TabTypeVisibilityConverter,
                        StaticInitializer = StaticInitializer_114_TabTypeVisibilityConverter,
                    };
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // Cydenia.Converters.BoolOpacityConverter
                case 115:
                    baseType = GetXamlTypeByName("Object");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_115_BoolOpacityConverter,
                        StaticInitializer = StaticInitializer_115_BoolOpacityConverter,
                    };
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // Cydenia.Converters.NullVisibilityConverter
                case 116:
                    baseType = GetXamlTypeByName("Object");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_116_NullVisibilityConverter,
                        StaticInitializer = StaticInitializer_116_NullVisibilityConverter,
                    };
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // Cydenia.Converters.StringVisibilityConverter
                case 117:
                    baseType = GetXamlTypeByName("Object");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_117_StringVisibilityConverter,
                        StaticInitializer = StaticInitializer_117_StringVisibilityConverter,
                    };
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Xaml.Controls.ItemContainer
                case 118:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_118_ItemContainer,
                        StaticInitializer = StaticInitializer_118_ItemContainer,
                    };
                    userXamlType.SetContentPropertyName("Microsoft.UI.Xaml.Controls.ItemContainer.Child");
                    userXamlType.AddMemberName("Child");
                    userXamlType.AddMemberName("IsSelected");
                    xamlType = userXamlType;
                    break;


                // Cydenia.Controls.HandCursorFrame
                case 119:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Frame");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_119_HandCursorFrame,
                        StaticInitializer = StaticInitializer_119_HandCursorFrame,
                    };
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Xaml.Controls.ItemsRepeater
                case 120:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.FrameworkElement");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_120_ItemsRepeater,
                        StaticInitializer = StaticInitializer_120_ItemsRepeater,
                    };
                    userXamlType.SetContentPropertyName("Microsoft.UI.Xaml.Controls.ItemsRepeater.ItemTemplate");
                    userXamlType.AddMemberName("ItemTemplate");
                    userXamlType.AddMemberName("ItemsSource");
                    userXamlType.AddMemberName("Layout");
                    userXamlType.AddMemberName("Background");
                    userXamlType.AddMemberName("HorizontalCacheLength");
                    userXamlType.AddMemberName("ItemTransitionProvider");
                    userXamlType.AddMemberName("ItemsSourceView");
                    userXamlType.AddMemberName("VerticalCacheLength");
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Xaml.Controls.Layout
                case 121:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_121_Layout,
                    };
                    userXamlType.AddMemberName("IndexBasedLayoutOrientation");
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Xaml.Controls.ItemCollectionTransitionProvider
                case 122:
                    baseType = GetXamlTypeByName("Object");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_122_ItemCollectionTransitionProvider,
                    };
                    userXamlType.SetIsReturnTypeStub();
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Xaml.Controls.ItemsSourceView
                case 123:
                    baseType = GetXamlTypeByName("Object");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_123_ItemsSourceView,
                    };
                    userXamlType.SetIsReturnTypeStub();
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Xaml.Controls.StackLayout
                case 124:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.VirtualizingLayout");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_124_StackLayout,
                        StaticInitializer = StaticInitializer_124_StackLayout,
                    };
                    userXamlType.AddMemberName("Orientation");
                    userXamlType.AddMemberName("Spacing");
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Xaml.Controls.VirtualizingLayout
                case 125:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Layout");
                    xamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_125_VirtualizingLayout,
                        StaticInitializer = StaticInitializer_125_VirtualizingLayout,
                    };
                    break;


                // Microsoft.UI.Xaml.Controls.IndexBasedLayoutOrientation
                case 126:
                    baseType = GetXamlTypeByName("System.Enum");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_126_IndexBasedLayoutOrientation,
                    };
                    userXamlType.AddEnumValue("None", Microsoft.UI.Xaml.Controls.IndexBasedLayoutOrientation.None);
                    userXamlType.AddEnumValue("TopToBottom", Microsoft.UI.Xaml.Controls.IndexBasedLayoutOrientation.TopToBottom);
                    userXamlType.AddEnumValue("LeftToRight", Microsoft.UI.Xaml.Controls.IndexBasedLayoutOrientation.LeftToRight);
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Xaml.Controls.InfoBar
                case 127:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_127_InfoBar,
                        StaticInitializer = StaticInitializer_127_InfoBar,
                    };
                    userXamlType.SetContentPropertyName("Microsoft.UI.Xaml.Controls.InfoBar.Content");
                    userXamlType.AddMemberName("Content");
                    userXamlType.AddMemberName("Severity");
                    userXamlType.AddMemberName("IsOpen");
                    userXamlType.AddMemberName("IsClosable");
                    userXamlType.AddMemberName("Title");
                    userXamlType.AddMemberName("Message");
                    userXamlType.AddMemberName("ActionButton");
                    userXamlType.AddMemberName("CloseButtonCommand");
                    userXamlType.AddMemberName("CloseButtonCommandParameter");
                    userXamlType.AddMemberName("CloseButtonStyle");
                    userXamlType.AddMemberName("ContentTemplate");
                    userXamlType.AddMemberName("IconSource");
                    userXamlType.AddMemberName("IsIconVisible");
                    userXamlType.AddMemberName("TemplateSettings");
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Xaml.Controls.InfoBarSeverity
                case 128:
                    baseType = GetXamlTypeByName("System.Enum");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_128_InfoBarSeverity,
                    };
                    userXamlType.AddEnumValue("Informational", Microsoft.UI.Xaml.Controls.InfoBarSeverity.Informational);
                    userXamlType.AddEnumValue("Success", Microsoft.UI.Xaml.Controls.InfoBarSeverity.Success);
                    userXamlType.AddEnumValue("Warning", Microsoft.UI.Xaml.Controls.InfoBarSeverity.Warning);
                    userXamlType.AddEnumValue("Error", Microsoft.UI.Xaml.Controls.InfoBarSeverity.Error);
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Xaml.Controls.Image
                case 129:
                    xamlType = new XamlSystemBaseType(typeName, userType);
                    break;


                // Microsoft.UI.Xaml.Controls.InfoBarTemplateSettings
                case 130:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_130_InfoBarTemplateSettings,
                    };
                    userXamlType.SetIsReturnTypeStub();
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Xaml.Controls.ItemsView
                case 131:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_131_ItemsView,
                        StaticInitializer = StaticInitializer_131_ItemsView,
                    };
                    userXamlType.AddMemberName("SelectionMode");
                    userXamlType.AddMemberName("IsItemInvokedEnabled");
                    userXamlType.AddMemberName("ItemTemplate");
                    userXamlType.AddMemberName("Layout");
                    userXamlType.AddMemberName("CurrentItemIndex");
                    userXamlType.AddMemberName("ItemTransitionProvider");
                    userXamlType.AddMemberName("ItemsSource");
                    userXamlType.AddMemberName("ScrollView");
                    userXamlType.AddMemberName("SelectedItem");
                    userXamlType.AddMemberName("SelectedItems");
                    userXamlType.AddMemberName("VerticalScrollController");
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Xaml.Controls.ItemsViewSelectionMode
                case 132:
                    baseType = GetXamlTypeByName("System.Enum");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_132_ItemsViewSelectionMode,
                    };
                    userXamlType.AddEnumValue("None", Microsoft.UI.Xaml.Controls.ItemsViewSelectionMode.None);
                    userXamlType.AddEnumValue("Single", Microsoft.UI.Xaml.Controls.ItemsViewSelectionMode.Single);
                    userXamlType.AddEnumValue("Multiple", Microsoft.UI.Xaml.Controls.ItemsViewSelectionMode.Multiple);
                    userXamlType.AddEnumValue("Extended", Microsoft.UI.Xaml.Controls.ItemsViewSelectionMode.Extended);
                    xamlType = userXamlType;
                    break;


                case 133:
                    xamlType = new XamlSystemBaseType(typeName, userType);
                    break;


                // Microsoft.UI.Xaml.Controls.ScrollView
                case 134:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_134_ScrollView,
                    };
                    userXamlType.SetContentPropertyName("Microsoft.UI.Xaml.Controls.ScrollView.Content");
                    userXamlType.AddMemberName("Content");
                    userXamlType.SetIsReturnTypeStub();
                    xamlType = userXamlType;
                    break;


                // System.Collections.Generic.IReadOnlyList`1<System.Object>
                case 135:
                    baseType = null;
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_135_IReadOnlyList,
                    };
                    userXamlType.SetIsReturnTypeStub();
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Xaml.Controls.Primitives.IScrollController
                case 136:
                    baseType = null;
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_136_IScrollController,
                    };
                    userXamlType.SetIsReturnTypeStub();
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Xaml.Controls.LinedFlowLayout
                case 137:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.VirtualizingLayout");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_137_LinedFlowLayout,
                        StaticInitializer = StaticInitializer_137_LinedFlowLayout,
                    };
                    userXamlType.AddMemberName("MinItemSpacing");
                    userXamlType.AddMemberName("LineSpacing");
                    userXamlType.AddMemberName("ActualLineHeight");
                    userXamlType.AddMemberName("ItemsJustification");
                    userXamlType.AddMemberName("ItemsStretch");
                    userXamlType.AddMemberName("LineHeight");
                    userXamlType.AddMemberName("RequestedRangeLength");
                    userXamlType.AddMemberName("RequestedRangeStartIndex");
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Xaml.Controls.LinedFlowLayoutItemsJustification
                case 138:
                    baseType = GetXamlTypeByName("System.Enum");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_138_LinedFlowLayoutItemsJustification,
                    };
                    userXamlType.AddEnumValue("Start", Microsoft.UI.Xaml.Controls.LinedFlowLayoutItemsJustification.Start);
                    userXamlType.AddEnumValue("Center", Microsoft.UI.Xaml.Controls.LinedFlowLayoutItemsJustification.Center);
                    userXamlType.AddEnumValue("End", Microsoft.UI.Xaml.Controls.LinedFlowLayoutItemsJustification.End);
                    userXamlType.AddEnumValue("SpaceAround", Microsoft.UI.Xaml.Controls.LinedFlowLayoutItemsJustification.SpaceAround);
                    userXamlType.AddEnumValue("SpaceBetween", Microsoft.UI.Xaml.Controls.LinedFlowLayoutItemsJustification.SpaceBetween);
                    userXamlType.AddEnumValue("SpaceEvenly", Microsoft.UI.Xaml.Controls.LinedFlowLayoutItemsJustification.SpaceEvenly);
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Xaml.Controls.LinedFlowLayoutItemsStretch
                case 139:
                    baseType = GetXamlTypeByName("System.Enum");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_139_LinedFlowLayoutItemsStretch,
                    };
                    userXamlType.AddEnumValue("None", Microsoft.UI.Xaml.Controls.LinedFlowLayoutItemsStretch.None);
                    userXamlType.AddEnumValue("Fill", Microsoft.UI.Xaml.Controls.LinedFlowLayoutItemsStretch.Fill);
                    xamlType = userXamlType;
                    break;


                // Cydenia.ViewModel.ResourceItemViewModel
                case 140:
                    baseType = GetXamlTypeByName("Cydenia.ViewModel.ViewModelBase");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_140_ResourceItemViewModel,
                    };
                    userXamlType.SetIsReturnTypeStub();
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // Cydenia.Pages.SettingsAdvancedPage
                case 141:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_141_SettingsAdvancedPage,
                        StaticInitializer = StaticInitializer_141_SettingsAdvancedPage,
                    };
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // Cydenia.Pages.SettingsClipboardPage
                case 142:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_142_SettingsClipboardPage,
                        StaticInitializer = StaticInitializer_142_SettingsClipboardPage,
                    };
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // Cydenia.Pages.SettingsGeneralPage
                case 143:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_143_SettingsGeneralPage,
                        StaticInitializer = StaticInitializer_143_SettingsGeneralPage,
                    };
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // Cydenia.Pages.SettingsHotkeysPage
                case 144:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_144_SettingsHotkeysPage,
                        StaticInitializer = StaticInitializer_144_SettingsHotkeysPage,
                    };
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // Cydenia.Extensions.ListToStringConverter
                case 145:
                    baseType = GetXamlTypeByName("Object");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_145_ListToStringConverter,
                        StaticInitializer = StaticInitializer_145_ListToStringConverter,
                    };
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // Cydenia.Extensions.IntBoolConverter
                case 146:
                    baseType = GetXamlTypeByName("Object");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_146_IntBoolConverter,
                        StaticInitializer = StaticInitializer_146_IntBoolConverter,
                    };
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // Cydenia.Pages.SettingsIndexingPage
                case 147:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_147_SettingsIndexingPage,
                        StaticInitializer = StaticInitializer_147_SettingsIndexingPage,
                    };
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Xaml.Controls.NavigationView
                case 148:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentControl");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_148_NavigationView,
                        StaticInitializer = StaticInitializer_148_NavigationView,
                    };
                    userXamlType.AddMemberName("OpenPaneLength");
                    userXamlType.AddMemberName("IsSettingsVisible");
                    userXamlType.AddMemberName("IsPaneToggleButtonVisible");
                    userXamlType.AddMemberName("PaneDisplayMode");
                    userXamlType.AddMemberName("SelectionFollowsFocus");
                    userXamlType.AddMemberName("IsBackButtonVisible");
                    userXamlType.AddMemberName("MenuItems");
                    userXamlType.AddMemberName("AlwaysShowHeader");
                    userXamlType.AddMemberName("AutoSuggestBox");
                    userXamlType.AddMemberName("CompactModeThresholdWidth");
                    userXamlType.AddMemberName("CompactPaneLength");
                    userXamlType.AddMemberName("ContentOverlay");
                    userXamlType.AddMemberName("DisplayMode");
                    userXamlType.AddMemberName("ExpandedModeThresholdWidth");
                    userXamlType.AddMemberName("FooterMenuItems");
                    userXamlType.AddMemberName("FooterMenuItemsSource");
                    userXamlType.AddMemberName("Header");
                    userXamlType.AddMemberName("HeaderTemplate");
                    userXamlType.AddMemberName("IsBackEnabled");
                    userXamlType.AddMemberName("IsPaneOpen");
                    userXamlType.AddMemberName("IsPaneVisible");
                    userXamlType.AddMemberName("IsTitleBarAutoPaddingEnabled");
                    userXamlType.AddMemberName("MenuItemContainerStyle");
                    userXamlType.AddMemberName("MenuItemContainerStyleSelector");
                    userXamlType.AddMemberName("MenuItemTemplate");
                    userXamlType.AddMemberName("MenuItemTemplateSelector");
                    userXamlType.AddMemberName("MenuItemsSource");
                    userXamlType.AddMemberName("OverflowLabelMode");
                    userXamlType.AddMemberName("PaneCustomContent");
                    userXamlType.AddMemberName("PaneFooter");
                    userXamlType.AddMemberName("PaneHeader");
                    userXamlType.AddMemberName("PaneTitle");
                    userXamlType.AddMemberName("PaneToggleButtonStyle");
                    userXamlType.AddMemberName("SelectedItem");
                    userXamlType.AddMemberName("SettingsItem");
                    userXamlType.AddMemberName("ShoulderNavigationEnabled");
                    userXamlType.AddMemberName("TemplateSettings");
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode
                case 149:
                    baseType = GetXamlTypeByName("System.Enum");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_149_NavigationViewPaneDisplayMode,
                    };
                    userXamlType.AddEnumValue("Auto", Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode.Auto);
                    userXamlType.AddEnumValue("Left", Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode.Left);
                    userXamlType.AddEnumValue("Top", Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode.Top);
                    userXamlType.AddEnumValue("LeftCompact", Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode.LeftCompact);
                    userXamlType.AddEnumValue("LeftMinimal", Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode.LeftMinimal);
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Xaml.Controls.NavigationViewSelectionFollowsFocus
                case 150:
                    baseType = GetXamlTypeByName("System.Enum");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_150_NavigationViewSelectionFollowsFocus,
                    };
                    userXamlType.AddEnumValue("Disabled", Microsoft.UI.Xaml.Controls.NavigationViewSelectionFollowsFocus.Disabled);
                    userXamlType.AddEnumValue("Enabled", Microsoft.UI.Xaml.Controls.NavigationViewSelectionFollowsFocus.Enabled);
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Xaml.Controls.NavigationViewBackButtonVisible
                case 151:
                    baseType = GetXamlTypeByName("System.Enum");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_151_NavigationViewBackButtonVisible,
                    };
                    userXamlType.AddEnumValue("Collapsed", Microsoft.UI.Xaml.Controls.NavigationViewBackButtonVisible.Collapsed);
                    userXamlType.AddEnumValue("Visible", Microsoft.UI.Xaml.Controls.NavigationViewBackButtonVisible.Visible);
                    userXamlType.AddEnumValue("Auto", Microsoft.UI.Xaml.Controls.NavigationViewBackButtonVisible.Auto);
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Xaml.Controls.ListView
                case 152:
                    xamlType = new XamlSystemBaseType(typeName, userType);
                    break;


                // Microsoft.UI.Xaml.Controls.NavigationViewDisplayMode
                case 153:
                    baseType = GetXamlTypeByName("System.Enum");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_153_NavigationViewDisplayMode,
                    };
                    userXamlType.AddEnumValue("Minimal", Microsoft.UI.Xaml.Controls.NavigationViewDisplayMode.Minimal);
                    userXamlType.AddEnumValue("Compact", Microsoft.UI.Xaml.Controls.NavigationViewDisplayMode.Compact);
                    userXamlType.AddEnumValue("Expanded", Microsoft.UI.Xaml.Controls.NavigationViewDisplayMode.Expanded);
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Xaml.Controls.NavigationViewOverflowLabelMode
                case 154:
                    baseType = GetXamlTypeByName("System.Enum");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_154_NavigationViewOverflowLabelMode,
                    };
                    userXamlType.AddEnumValue("MoreLabel", Microsoft.UI.Xaml.Controls.NavigationViewOverflowLabelMode.MoreLabel);
                    userXamlType.AddEnumValue("NoLabel", Microsoft.UI.Xaml.Controls.NavigationViewOverflowLabelMode.NoLabel);
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Xaml.Controls.NavigationViewShoulderNavigationEnabled
                case 155:
                    baseType = GetXamlTypeByName("System.Enum");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_155_NavigationViewShoulderNavigationEnabled,
                    };
                    userXamlType.AddEnumValue("WhenSelectionFollowsFocus", Microsoft.UI.Xaml.Controls.NavigationViewShoulderNavigationEnabled.WhenSelectionFollowsFocus);
                    userXamlType.AddEnumValue("Always", Microsoft.UI.Xaml.Controls.NavigationViewShoulderNavigationEnabled.Always);
                    userXamlType.AddEnumValue("Never", Microsoft.UI.Xaml.Controls.NavigationViewShoulderNavigationEnabled.Never);
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Xaml.Controls.NavigationViewTemplateSettings
                case 156:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_156_NavigationViewTemplateSettings,
                    };
                    userXamlType.SetIsReturnTypeStub();
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Xaml.Controls.NavigationViewItem
                case 157:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationViewItemBase");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_157_NavigationViewItem,
                        StaticInitializer = StaticInitializer_157_NavigationViewItem,
                    };
                    userXamlType.AddMemberName("CompactPaneLength");
                    userXamlType.AddMemberName("HasUnrealizedChildren");
                    userXamlType.AddMemberName("Icon");
                    userXamlType.AddMemberName("InfoBadge");
                    userXamlType.AddMemberName("IsChildSelected");
                    userXamlType.AddMemberName("IsExpanded");
                    userXamlType.AddMemberName("MenuItems");
                    userXamlType.AddMemberName("MenuItemsSource");
                    userXamlType.AddMemberName("SelectsOnInvoked");
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Xaml.Controls.NavigationViewItemBase
                case 158:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentControl");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_158_NavigationViewItemBase,
                    };
                    userXamlType.AddMemberName("IsSelected");
                    xamlType = userXamlType;
                    break;


                // Microsoft.UI.Xaml.Automation.Peers.ListViewItemAutomationPeer
                case 159:
                    xamlType = new XamlSystemBaseType(typeName, userType);
                    break;


                // Microsoft.UI.Xaml.Controls.InfoBadge
                case 160:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        StaticInitializer = StaticInitializer_160_InfoBadge,
                    };
                    userXamlType.SetIsReturnTypeStub();
                    xamlType = userXamlType;
                    break;


                // Cydenia.Pages.SettingsTroubleshootPage
                case 161:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_161_SettingsTroubleshootPage,
                        StaticInitializer = StaticInitializer_161_SettingsTroubleshootPage,
                    };
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // Cydenia.Pages.SettingsPage
                case 162:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_162_SettingsPage,
                        StaticInitializer = StaticInitializer_162_SettingsPage,
                    };
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;


                // PreviewWindow
                case 163:
                    baseType = GetXamlTypeByName("Microsoft.UI.Xaml.Window");
                    userXamlType = new XamlUserType(this, typeName, userType, baseType)
                    {
                        Activator = Activate_163_PreviewWindow,
                        StaticInitializer = StaticInitializer_163_PreviewWindow,
                    };
                    userXamlType.AddMemberName("AutoShow");
                    userXamlType.AddMemberName("Handle");
                    userXamlType.AddMemberName("ViewModel");
                    userXamlType.SetIsLocalType();
                    xamlType = userXamlType;
                    break;

            }
            return xamlType;
        }
    }
}
