#pragma warning disable 1591

namespace Cydenia.Pages
{
    /// <summary>
    /// FilesCategoryPage
    /// </summary>
    public sealed partial class FilesCategoryPage : global::Microsoft.UI.Xaml.Controls.Page, global::Microsoft.UI.Xaml.Markup.IComponentConnector
    {
        private static partial class XamlBindingSetters
        {
            public static void Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(global::Microsoft.UI.Xaml.Controls.TextBlock obj, global::System.String value, global::System.String targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = targetNullValue;
                }
                obj.Text = value ?? global::System.String.Empty;
            }
            public static void Set_Microsoft_UI_Xaml_Controls_ToolTipService_ToolTip(global::Microsoft.UI.Xaml.DependencyObject obj, global::System.Object value, global::System.String targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::System.Object), targetNullValue);
                }
                global::Microsoft.UI.Xaml.Controls.ToolTipService.SetToolTip(obj, value);
            }
            public static void Set_Microsoft_UI_Xaml_Automation_AutomationProperties_Name(global::Microsoft.UI.Xaml.DependencyObject obj, global::System.String value, global::System.String targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = targetNullValue;
                }
                global::Microsoft.UI.Xaml.Automation.AutomationProperties.SetName(obj, value);
            }
            public static void Set_Microsoft_UI_Xaml_Controls_TextBox_Text(global::Microsoft.UI.Xaml.Controls.TextBox obj, global::System.String value, global::System.String targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = targetNullValue;
                }
                obj.Text = value ?? global::System.String.Empty;
            }
            public static void Set_Microsoft_UI_Xaml_Controls_Border_BorderThickness(global::Microsoft.UI.Xaml.Controls.Border obj, global::Microsoft.UI.Xaml.Thickness value)
            {
                obj.BorderThickness = value;
            }
            public static void Set_Microsoft_UI_Xaml_Controls_Border_CornerRadius(global::Microsoft.UI.Xaml.Controls.Border obj, global::Microsoft.UI.Xaml.CornerRadius value)
            {
                obj.CornerRadius = value;
            }
            public static void Set_Microsoft_UI_Xaml_Controls_TextBlock_FontSize(global::Microsoft.UI.Xaml.Controls.TextBlock obj, double value)
            {
                obj.FontSize = value;
            }
            public static void Set_Microsoft_UI_Xaml_Controls_Control_FontSize(global::Microsoft.UI.Xaml.Controls.Control obj, double value)
            {
                obj.FontSize = value;
            }
            public static void Set_Microsoft_UI_Xaml_Controls_ItemsRepeater_ItemsSource(global::Microsoft.UI.Xaml.Controls.ItemsRepeater obj, global::System.Object value, global::System.String targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::System.Object), targetNullValue);
                }
                obj.ItemsSource = value;
            }
            public static void Set_Microsoft_UI_Xaml_Controls_FontIcon_Glyph(global::Microsoft.UI.Xaml.Controls.FontIcon obj, global::System.String value, global::System.String targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = targetNullValue;
                }
                obj.Glyph = value ?? global::System.String.Empty;
            }
            public static void Set_Microsoft_UI_Xaml_Controls_Image_Source(global::Microsoft.UI.Xaml.Controls.Image obj, global::Microsoft.UI.Xaml.Media.ImageSource value, global::System.String targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = (global::Microsoft.UI.Xaml.Media.ImageSource)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.ImageSource), targetNullValue);
                }
                obj.Source = value;
            }
            public static void Set_Microsoft_UI_Xaml_UIElement_Opacity(global::Microsoft.UI.Xaml.UIElement obj, double value)
            {
                obj.Opacity = value;
            }
            public static void Set_Microsoft_UI_Xaml_Controls_Panel_Background(global::Microsoft.UI.Xaml.Controls.Panel obj, global::Microsoft.UI.Xaml.Media.Brush value, global::System.String targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = (global::Microsoft.UI.Xaml.Media.Brush)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.Brush), targetNullValue);
                }
                obj.Background = value;
            }
            public static void Set_Microsoft_UI_Xaml_UIElement_Visibility(global::Microsoft.UI.Xaml.UIElement obj, global::Microsoft.UI.Xaml.Visibility value)
            {
                obj.Visibility = value;
            }
            public static void Set_Microsoft_UI_Xaml_FrameworkElement_DataContext(global::Microsoft.UI.Xaml.FrameworkElement obj, global::System.Object value, global::System.String targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::System.Object), targetNullValue);
                }
                obj.DataContext = value;
            }
            public static void Set_Cydenia_Controls_FolderBreadcrumbControl_Address(global::Cydenia.Controls.FolderBreadcrumbControl obj, global::System.String value, global::System.String targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = targetNullValue;
                }
                obj.Address = value;
            }
            public static void Set_Cydenia_Controls_FileSearchControl_ViewModel(global::Cydenia.Controls.FileSearchControl obj, global::Cydenia.ViewModel.CategoryViewModel value)
            {
                obj.ViewModel = value;
            }
        }

        private interface IFilesCategoryPage_Bindings
        {
            void Initialize();
            void Update();
            void StopTracking();
            void DisconnectUnloadedObject(int connectionId);
        }

        private IFilesCategoryPage_Bindings Bindings;
        private global::Microsoft.UI.Xaml.DataTemplate _tagTemplate;

        // The item templates. Each element with bindings or events is named c<connection id>, so
        // JoinTemplate can hand it to the page and to the template's bindings object.
        private const string TemplateNamespaces = "xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\" xmlns:controls=\"using:Cydenia.Controls\"";

        private const string PinnedItemTemplateXaml = "<DataTemplate " + TemplateNamespaces + "><ItemContainer x:Name=\"c8\"><ItemContainer.ContextFlyout><MenuFlyout>"
            + "<MenuFlyoutItem x:Name=\"c10\"/><MenuFlyoutItem x:Name=\"c11\"/><MenuFlyoutItem x:Name=\"c12\"/><MenuFlyoutItem x:Name=\"c13\"/><MenuFlyoutItem x:Name=\"c14\"/>"
            + "<MenuFlyoutItem x:Name=\"c15\"/><MenuFlyoutItem x:Name=\"c16\"/><MenuFlyoutItem x:Name=\"c17\"/><MenuFlyoutItem x:Name=\"c18\"/><MenuFlyoutItem x:Name=\"c19\"/>"
            + "</MenuFlyout></ItemContainer.ContextFlyout><controls:HandCursorFrame x:Name=\"c20\" Padding=\"8,4\">"
            + "<TextBlock x:Name=\"c21\" MaxWidth=\"160\" TextTrimming=\"CharacterEllipsis\"/></controls:HandCursorFrame></ItemContainer></DataTemplate>";

        private const string ResourceItemTemplateXaml = "<DataTemplate " + TemplateNamespaces + "><Grid x:Name=\"c23\" Background=\"Transparent\" ColumnSpacing=\"8\" Padding=\"0,2\">"
            + "<Grid.ColumnDefinitions><ColumnDefinition Width=\"Auto\"/><ColumnDefinition/><ColumnDefinition Width=\"Auto\"/><ColumnDefinition Width=\"Auto\"/><ColumnDefinition Width=\"Auto\"/></Grid.ColumnDefinitions>"
            + "<Grid Width=\"32\" Height=\"32\"><Border x:Name=\"c24\" BorderBrush=\"{ThemeResource ControlStrokeColorDefaultBrush}\"><Image x:Name=\"c42\"/></Border>"
            + "<Viewbox x:Name=\"c25\" Width=\"20\" Height=\"20\"><FontIcon x:Name=\"c41\"/></Viewbox>"
            + "<Frame x:Name=\"c26\" HorizontalAlignment=\"Left\" VerticalAlignment=\"Top\" Padding=\"3,0\" Background=\"{ThemeResource AccentFillColorDefaultBrush}\">"
            + "<TextBlock x:Name=\"c40\" FontSize=\"11\" Foreground=\"{ThemeResource TextOnAccentFillColorPrimaryBrush}\"/></Frame></Grid>"
            + "<StackPanel Grid.Column=\"1\" VerticalAlignment=\"Center\"><TextBlock x:Name=\"c38\" TextTrimming=\"CharacterEllipsis\"/><TextBox x:Name=\"c37\" Visibility=\"Collapsed\"/>"
            + "<Grid><TextBlock x:Name=\"c29\" Opacity=\"0.7\" TextTrimming=\"CharacterEllipsis\"/><Rectangle x:Name=\"c30\" Fill=\"Transparent\"/></Grid></StackPanel>"
            + "<StackPanel Grid.Column=\"2\" Orientation=\"Horizontal\" Spacing=\"8\" VerticalAlignment=\"Center\"><Rectangle x:Name=\"c32\" Width=\"1\" Fill=\"{ThemeResource DividerStrokeColorDefaultBrush}\"/>"
            + "<ItemsRepeater x:Name=\"c39\"><ItemsRepeater.Layout><StackLayout Orientation=\"Horizontal\" Spacing=\"4\"/></ItemsRepeater.Layout></ItemsRepeater></StackPanel>"
            + "<Border x:Name=\"c31\" Grid.Column=\"3\" VerticalAlignment=\"Center\"><StackPanel Orientation=\"Horizontal\" Spacing=\"12\" Opacity=\"0.7\">"
            + "<TextBlock x:Name=\"c27\" MinWidth=\"64\" TextAlignment=\"Right\"/><TextBlock x:Name=\"c28\" MinWidth=\"120\"/></StackPanel></Border>"
            + "<StackPanel Grid.Column=\"4\" Orientation=\"Horizontal\" VerticalAlignment=\"Center\">"
            + "<Button x:Name=\"c33\" Padding=\"4\" Background=\"Transparent\" BorderThickness=\"0\"><SymbolIcon Symbol=\"View\"/></Button>"
            + "<Button x:Name=\"c34\" Padding=\"4\" Background=\"Transparent\" BorderThickness=\"0\"><SymbolIcon Symbol=\"OpenLocal\"/></Button>"
            + "<Button x:Name=\"c35\" Padding=\"4\" Background=\"Transparent\" BorderThickness=\"0\"><SymbolIcon Symbol=\"Delete\"/></Button>"
            + "<Button x:Name=\"c36\" Padding=\"4\" Background=\"Transparent\" BorderThickness=\"0\"><SymbolIcon Symbol=\"Comment\"/></Button></StackPanel></Grid></DataTemplate>";

        private const string TagTemplateXaml = "<DataTemplate " + TemplateNamespaces + "><Grid x:Name=\"c44\" CornerRadius=\"4\" Padding=\"4,0\" ColumnSpacing=\"2\">"
            + "<Grid.ColumnDefinitions><ColumnDefinition Width=\"Auto\"/><ColumnDefinition Width=\"Auto\"/></Grid.ColumnDefinitions>"
            + "<Viewbox Width=\"10\" Height=\"10\"><SymbolIcon x:Name=\"c47\" Symbol=\"Tag\"/></Viewbox><TextBlock x:Name=\"c46\" Grid.Column=\"1\" FontSize=\"11\"/></Grid></DataTemplate>";

        /// <summary>
        /// Joins the bindings to the tree built by InitializeLayout: the page's bindings to the
        /// elements they bind, and the item templates to theirs as their items are prepared.
        /// </summary>
        private void InitializeBindings()
        {
            FilesListView.ItemTemplate = (global::Microsoft.UI.Xaml.DataTemplate)global::Microsoft.UI.Xaml.Markup.XamlReader.Load(ResourceItemTemplateXaml);
            FilesListView.ContainerContentChanging += FilesListView_ContainerContentChanging;
            PinnedResourceItemsView.ItemTemplate = (global::Microsoft.UI.Xaml.DataTemplate)global::Microsoft.UI.Xaml.Markup.XamlReader.Load(PinnedItemTemplateXaml);
            PinnedResourceItemsView.Layout = new global::Microsoft.UI.Xaml.Controls.StackLayout { Orientation = global::Microsoft.UI.Xaml.Controls.Orientation.Horizontal, Spacing = 4 };
            _tagTemplate = (global::Microsoft.UI.Xaml.DataTemplate)global::Microsoft.UI.Xaml.Markup.XamlReader.Load(TagTemplateXaml);

            var bindings = GetBindingConnector(1, this);
            bindings.Connect(71, SearchControl);
            bindings.Connect(72, FolderBreadcrumbControl);
            bindings.Connect(75, NewFolderButton);
            bindings.Connect(76, MonitorToggleButton);
        }

        /// <summary>
        /// A template root gets its bindings object the first time it is prepared; each
        /// preparation then binds it to its item.
        /// </summary>
        private void JoinTemplate(int rootId, int lastId, global::Microsoft.UI.Xaml.FrameworkElement root, object item, int index)
        {
            var component = global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.GetDataTemplateComponent(root);
            if (component == null)
            {
                var bindings = GetBindingConnector(rootId, root);
                for (int id = rootId; id <= lastId; id++)
                {
                    var target = id == rootId ? root : root.FindName($"c{id}");
                    if (target != null)
                    {
                        Connect(id, target);
                        bindings.Connect(id, target);
                    }
                }
                component = (global::Microsoft.UI.Xaml.Markup.IDataTemplateComponent)bindings;
            }
            component.ProcessBindings(item, index, 0, out _);
        }

        /// <summary>
        /// Hooks the events of the template elements.
        /// </summary>
        public void Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case >= 10 and <= 19:
                    var menuItem = (global::Microsoft.UI.Xaml.Controls.MenuFlyoutItem)target;
                    menuItem.Tag = _pinnedMenuTags[connectionId - 10];
                    menuItem.Text = $"MenuItem_Pinned{_pinnedMenuTags[connectionId - 10]}".GetResourceString();
                    menuItem.Click += PinnedResourceContextMenu_Item_Click;
                    break;
                case 23:
                    ((global::Microsoft.UI.Xaml.UIElement)target).PointerEntered += ResourceListViewItem_PointerEntered;
                    ((global::Microsoft.UI.Xaml.UIElement)target).PointerExited += ResourceListViewItem_PointerExited;
                    break;
                case 33:
                    ((global::Microsoft.UI.Xaml.Controls.Button)target).Click += PreviewItemButton_Click;
                    break;
                case 34:
                    ((global::Microsoft.UI.Xaml.Controls.Button)target).Click += ExploreHereItemButton_Click;
                    break;
                case 35:
                    ((global::Microsoft.UI.Xaml.Controls.Button)target).Click += DeleteItemButton_Click;
                    break;
                case 36:
                    ((global::Microsoft.UI.Xaml.Controls.Button)target).Click += NoteItemButton_Click;
                    break;
                case 37:
                    ((global::Microsoft.UI.Xaml.Controls.TextBox)target).KeyDown += RenameTextBox_KeyDown;
                    ((global::Microsoft.UI.Xaml.Controls.TextBox)target).LostFocus += RenameTextBox_LostFocus;
                    break;
                case 39:
                    ((global::Microsoft.UI.Xaml.Controls.ItemsRepeater)target).ItemTemplate = _tagTemplate;
                    ((global::Microsoft.UI.Xaml.Controls.ItemsRepeater)target).ElementPrepared += TagsRepeater_ElementPrepared;
                    break;
            }
        }

        /// <summary>
        /// Creates the bindings object of the page (1) or of a template root (8, 23, 44).
        /// </summary>
        public global::Microsoft.UI.Xaml.Markup.IComponentConnector GetBindingConnector(int connectionId, object target)
        {
            global::Microsoft.UI.Xaml.Markup.IComponentConnector returnValue = null;
            switch (connectionId)
            {
                case 1:
                    {
                        var bindings = new FilesCategoryPage_obj1_Bindings();
                        returnValue = bindings;
                        bindings.SetDataRoot(this);
                        bindings.SetConverterLookupRoot(this);
                        this.Bindings = bindings;
                        this.Loading += bindings.Loading;
                    }
                    break;
                case 8:
                    {
                        var element = (global::Microsoft.UI.Xaml.Controls.ItemContainer)target;
                        var bindings = new FilesCategoryPage_obj8_Bindings();
                        returnValue = bindings;
                        bindings.SetDataRoot(element.DataContext);
                        element.DataContextChanged += bindings.DataContextChangedHandler;
                        global::Microsoft.UI.Xaml.DataTemplate.SetExtensionInstance(element, bindings);
                        global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.SetDataTemplateComponent(element, bindings);
                    }
                    break;
                case 23:
                    {
                        var element = (global::Microsoft.UI.Xaml.Controls.Grid)target;
                        var bindings = new FilesCategoryPage_obj23_Bindings();
                        returnValue = bindings;
                        bindings.SetDataRoot(element.DataContext);
                        bindings.SetConverterLookupRoot(this);
                        element.DataContextChanged += bindings.DataContextChangedHandler;
                        global::Microsoft.UI.Xaml.DataTemplate.SetExtensionInstance(element, bindings);
                        global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.SetDataTemplateComponent(element, bindings);
                    }
                    break;
                case 44:
                    {
                        var element = (global::Microsoft.UI.Xaml.Controls.Grid)target;
                        var bindings = new FilesCategoryPage_obj44_Bindings();
                        returnValue = bindings;
                        bindings.SetDataRoot(element.DataContext);
                        bindings.SetConverterLookupRoot(this);
                        element.DataContextChanged += bindings.DataContextChangedHandler;
                        global::Microsoft.UI.Xaml.DataTemplate.SetExtensionInstance(element, bindings);
                        global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.SetDataTemplateComponent(element, bindings);
                    }
                    break;
            }
            return returnValue;
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2511")]
        [global::WinRT.WinRTRuntimeClassName("Microsoft.UI.Xaml.IDataTemplateExtension")]
        private partial class FilesCategoryPage_obj8_Bindings : global::Microsoft.UI.Xaml.IDataTemplateExtension, global::Microsoft.UI.Xaml.Markup.IDataTemplateComponent, global::Microsoft.UI.Xaml.Markup.IComponentConnector, IFilesCategoryPage_Bindings
        {
            private global::Cydenia.ViewModel.ResourceItemViewModel dataRoot;
            private bool initialized = false;
            private const int NOT_PHASED = (1 << 31);
            private const int DATA_CHANGED = (1 << 30);
            private bool removedDataContextHandler = false;

            // Fields for each control that has x:Bind markup
            private global::System.WeakReference obj8;
            private global::Microsoft.UI.Xaml.Controls.MenuFlyoutItem obj10;
            private global::Microsoft.UI.Xaml.Controls.MenuFlyoutItem obj11;
            private global::Microsoft.UI.Xaml.Controls.MenuFlyoutItem obj12;
            private global::Microsoft.UI.Xaml.Controls.MenuFlyoutItem obj13;
            private global::Microsoft.UI.Xaml.Controls.MenuFlyoutItem obj14;
            private global::Microsoft.UI.Xaml.Controls.MenuFlyoutItem obj15;
            private global::Microsoft.UI.Xaml.Controls.MenuFlyoutItem obj16;
            private global::Microsoft.UI.Xaml.Controls.MenuFlyoutItem obj17;
            private global::Microsoft.UI.Xaml.Controls.MenuFlyoutItem obj18;
            private global::Microsoft.UI.Xaml.Controls.MenuFlyoutItem obj19;
            private global::Cydenia.Controls.HandCursorFrame obj20;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj21;

            private FilesCategoryPage_obj8_BindingsTracking bindingsTracking;

            public FilesCategoryPage_obj8_Bindings()
            {
                bindingsTracking = new FilesCategoryPage_obj8_BindingsTracking(this);
            }

            // IComponentConnector

            public void Connect(int connectionId, object target)
            {
                switch(connectionId)
                {
                default:
                    break;
                case 8:
                    obj8 = new global::System.WeakReference(global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.ItemContainer>(target));
                    break;
                case 10:
                    obj10 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.MenuFlyoutItem>(target);
                    break;
                case 11:
                    obj11 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.MenuFlyoutItem>(target);
                    break;
                case 12:
                    obj12 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.MenuFlyoutItem>(target);
                    break;
                case 13:
                    obj13 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.MenuFlyoutItem>(target);
                    break;
                case 14:
                    obj14 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.MenuFlyoutItem>(target);
                    break;
                case 15:
                    obj15 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.MenuFlyoutItem>(target);
                    break;
                case 16:
                    obj16 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.MenuFlyoutItem>(target);
                    break;
                case 17:
                    obj17 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.MenuFlyoutItem>(target);
                    break;
                case 18:
                    obj18 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.MenuFlyoutItem>(target);
                    break;
                case 19:
                    obj19 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.MenuFlyoutItem>(target);
                    break;
                case 20:
                    obj20 = global::WinRT.CastExtensions.As<global::Cydenia.Controls.HandCursorFrame>(target);
                    break;
                case 21:
                    obj21 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                    break;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2511")]
            public global::Microsoft.UI.Xaml.Markup.IComponentConnector GetBindingConnector(int connectionId, object target)
            {
                global::Microsoft.UI.Xaml.Markup.IComponentConnector returnValue = null;
                return returnValue;
            }

            public void DataContextChangedHandler(global::Microsoft.UI.Xaml.FrameworkElement sender, global::Microsoft.UI.Xaml.DataContextChangedEventArgs args)
            {
                object data = args.NewValue;
                if (SetDataRoot(data))
                {
                    Update();
                }
            }

            public bool ProcessBinding(uint phase)
            {
                throw new global::System.NotSupportedException();
            }

            // IFilesCategoryPage_Bindings

            public int ProcessBindings(global::Microsoft.UI.Xaml.Controls.ContainerContentChangingEventArgs args)
            {
                int nextPhase = -1;
                ProcessBindings(args.Item, args.ItemIndex, (int)(args.Phase), out nextPhase);
                return nextPhase;
            }

            public void ResetTemplate()
            {
                Recycle();
            }

            public void ProcessBindings(global::System.Object item, int itemIndex, int phase, out int nextPhase)
            {
                nextPhase = -1;
                if (phase == 0)
                {
                    nextPhase = -1;
                    SetDataRoot(item);
                    if (!removedDataContextHandler)
                    {
                        removedDataContextHandler = true;
                        var _element = obj8.Target as global::Microsoft.UI.Xaml.Controls.ItemContainer;
                        if(_element != null)
                        {
                            _element.DataContextChanged -= DataContextChangedHandler;
                        }
                    }

                    initialized = true;
                }

                Update_(global::WinRT.CastExtensions.As<global::Cydenia.ViewModel.ResourceItemViewModel>(item), 1 << phase);
            }

            public void Recycle()
            {
                bindingsTracking.ReleaseAllListeners();
            }

            // IFilesCategoryPage_Bindings

            public void Initialize()
            {
                if (!initialized)
                {
                    Update();
                }
            }
            
            public void Update()
            {
                Update_(dataRoot, NOT_PHASED);
                initialized = true;
            }

            public void StopTracking()
            {
                bindingsTracking.ReleaseAllListeners();
                initialized = false;
            }

            public void DisconnectUnloadedObject(int connectionId)
            {
                throw new global::System.ArgumentException("No unloadable elements to disconnect.");
            }

            // FilesCategoryPage_obj8_Bindings

            public bool SetDataRoot(object newDataRoot)
            {
                bindingsTracking.ReleaseAllListeners();
                if (newDataRoot != null)
                {
                    dataRoot = global::WinRT.CastExtensions.As<global::Cydenia.ViewModel.ResourceItemViewModel>(newDataRoot);
                    return true;
                }
                return false;
            }

            private void Update_(global::Cydenia.ViewModel.ResourceItemViewModel obj, int phase)
            {
                bindingsTracking.UpdateChildListeners_(obj);
                if (obj != null)
                {
                    if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                    {
                        Update_DisplayName(obj.DisplayName, phase);
                        Update_PinnedTooltip(obj.PinnedTooltip, phase);
                    }
                }
                if ((phase & (NOT_PHASED | (1 << 0))) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_FrameworkElement_DataContext(obj10, obj, null);
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_FrameworkElement_DataContext(obj11, obj, null);
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_FrameworkElement_DataContext(obj12, obj, null);
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_FrameworkElement_DataContext(obj13, obj, null);
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_FrameworkElement_DataContext(obj14, obj, null);
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_FrameworkElement_DataContext(obj15, obj, null);
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_FrameworkElement_DataContext(obj16, obj, null);
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_FrameworkElement_DataContext(obj17, obj, null);
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_FrameworkElement_DataContext(obj18, obj, null);
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_FrameworkElement_DataContext(obj19, obj, null);
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_FrameworkElement_DataContext(obj20, obj, null);
                }
            }
            private void Update_DisplayName(global::System.String obj, int phase)
            {
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(obj21, obj, null);
                }
            }
            private void Update_PinnedTooltip(global::System.String obj, int phase)
            {
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ToolTipService_ToolTip(obj21, obj, null);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2511")]
            private class FilesCategoryPage_obj8_BindingsTracking
            {
                private global::System.WeakReference<FilesCategoryPage_obj8_Bindings> weakRefToBindingObj; 

                public FilesCategoryPage_obj8_BindingsTracking(FilesCategoryPage_obj8_Bindings obj)
                {
                    weakRefToBindingObj = new global::System.WeakReference<FilesCategoryPage_obj8_Bindings>(obj);
                }

                public FilesCategoryPage_obj8_Bindings TryGetBindingObject()
                {
                    FilesCategoryPage_obj8_Bindings bindingObject = null;
                    if (weakRefToBindingObj != null)
                    {
                        weakRefToBindingObj.TryGetTarget(out bindingObject);
                        if (bindingObject == null)
                        {
                            weakRefToBindingObj = null;
                            ReleaseAllListeners();
                        }
                    }
                    return bindingObject;
                }

                public void ReleaseAllListeners()
                {
                   UpdateChildListeners_(null);
                }

                public void PropertyChanged_(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
                {
                    FilesCategoryPage_obj8_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        string propName = e.PropertyName;
                        global::Cydenia.ViewModel.ResourceItemViewModel data = sender as global::Cydenia.ViewModel.ResourceItemViewModel;
                        if (string.IsNullOrEmpty(propName))
                        {
                            if(data != null)
                            {
                                bindings.Update_DisplayName(data.DisplayName, DATA_CHANGED);
                                bindings.Update_PinnedTooltip(data.PinnedTooltip, DATA_CHANGED);
                            }
                        }
                        else
                        {
                            switch(propName)
                            {
                            case "DisplayName":
                                if(data != null)
                                {
                                    bindings.Update_DisplayName(data.DisplayName, DATA_CHANGED);
                                }
                                break;
                            case "PinnedTooltip":
                                if(data != null)
                                {
                                    bindings.Update_PinnedTooltip(data.PinnedTooltip, DATA_CHANGED);
                                }
                                break;
                            default:
                                break;
                            }
                        }
                    }
                }

                public void UpdateChildListeners_(global::Cydenia.ViewModel.ResourceItemViewModel obj)
                {
                    FilesCategoryPage_obj8_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        if (bindings.dataRoot != null)
                        {
                            ((global::System.ComponentModel.INotifyPropertyChanged)bindings.dataRoot).PropertyChanged -= PropertyChanged_;
                        }

                        if (obj != null)
                        {
                            bindings.dataRoot = obj;
                            ((global::System.ComponentModel.INotifyPropertyChanged)obj).PropertyChanged += PropertyChanged_;
                        }
                    }
                }
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2511")]
        [global::WinRT.WinRTRuntimeClassName("Microsoft.UI.Xaml.IDataTemplateExtension")]
        private partial class FilesCategoryPage_obj23_Bindings : global::Microsoft.UI.Xaml.IDataTemplateExtension, global::Microsoft.UI.Xaml.Markup.IDataTemplateComponent, global::Microsoft.UI.Xaml.Markup.IComponentConnector, IFilesCategoryPage_Bindings
        {
            private global::Cydenia.ViewModel.ResourceItemViewModel dataRoot;
            private bool initialized = false;
            private const int NOT_PHASED = (1 << 31);
            private const int DATA_CHANGED = (1 << 30);
            private global::Microsoft.UI.Xaml.ResourceDictionary localResources;
            private global::System.WeakReference<global::Microsoft.UI.Xaml.FrameworkElement> converterLookupRoot;
            private bool removedDataContextHandler = false;

            // Fields for each control that has x:Bind markup
            private global::System.WeakReference obj23;
            private global::Microsoft.UI.Xaml.Controls.Border obj24;
            private global::Microsoft.UI.Xaml.Controls.Viewbox obj25;
            private global::Microsoft.UI.Xaml.Controls.Frame obj26;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj27;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj28;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj29;
            private global::Microsoft.UI.Xaml.Shapes.Rectangle obj30;
            private global::Microsoft.UI.Xaml.Controls.Border obj31;
            private global::Microsoft.UI.Xaml.Shapes.Rectangle obj32;
            private global::Microsoft.UI.Xaml.Controls.Button obj33;
            private global::Microsoft.UI.Xaml.Controls.Button obj34;
            private global::Microsoft.UI.Xaml.Controls.Button obj35;
            private global::Microsoft.UI.Xaml.Controls.Button obj36;
            private global::Microsoft.UI.Xaml.Controls.TextBox obj37;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj38;
            private global::Microsoft.UI.Xaml.Controls.ItemsRepeater obj39;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj40;
            private global::Microsoft.UI.Xaml.Controls.FontIcon obj41;
            private global::Microsoft.UI.Xaml.Controls.Image obj42;

            private FilesCategoryPage_obj23_BindingsTracking bindingsTracking;

            public FilesCategoryPage_obj23_Bindings()
            {
                bindingsTracking = new FilesCategoryPage_obj23_BindingsTracking(this);
            }

            // IComponentConnector

            public void Connect(int connectionId, object target)
            {
                switch(connectionId)
                {
                default:
                    break;
                case 23:
                    obj23 = new global::System.WeakReference(global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Grid>(target));
                    break;
                case 24:
                    obj24 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Border>(target);
                    break;
                case 25:
                    obj25 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Viewbox>(target);
                    break;
                case 26:
                    obj26 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Frame>(target);
                    break;
                case 27:
                    obj27 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                    break;
                case 28:
                    obj28 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                    break;
                case 29:
                    obj29 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                    break;
                case 30:
                    obj30 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Shapes.Rectangle>(target);
                    break;
                case 31:
                    obj31 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Border>(target);
                    break;
                case 32:
                    obj32 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Shapes.Rectangle>(target);
                    break;
                case 33:
                    obj33 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Button>(target);
                    break;
                case 34:
                    obj34 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Button>(target);
                    break;
                case 35:
                    obj35 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Button>(target);
                    break;
                case 36:
                    obj36 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Button>(target);
                    break;
                case 37:
                    obj37 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBox>(target);
                    break;
                case 38:
                    obj38 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                    break;
                case 39:
                    obj39 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.ItemsRepeater>(target);
                    break;
                case 40:
                    obj40 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                    break;
                case 41:
                    obj41 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.FontIcon>(target);
                    break;
                case 42:
                    obj42 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Image>(target);
                    break;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2511")]
            public global::Microsoft.UI.Xaml.Markup.IComponentConnector GetBindingConnector(int connectionId, object target)
            {
                global::Microsoft.UI.Xaml.Markup.IComponentConnector returnValue = null;
                return returnValue;
            }

            public void DataContextChangedHandler(global::Microsoft.UI.Xaml.FrameworkElement sender, global::Microsoft.UI.Xaml.DataContextChangedEventArgs args)
            {
                object data = args.NewValue;
                if (SetDataRoot(data))
                {
                    Update();
                }
            }

            public bool ProcessBinding(uint phase)
            {
                throw new global::System.NotSupportedException();
            }

            // IFilesCategoryPage_Bindings

            public int ProcessBindings(global::Microsoft.UI.Xaml.Controls.ContainerContentChangingEventArgs args)
            {
                int nextPhase = -1;
                ProcessBindings(args.Item, args.ItemIndex, (int)(args.Phase), out nextPhase);
                return nextPhase;
            }

            public void ResetTemplate()
            {
                Recycle();
            }

            public void ProcessBindings(global::System.Object item, int itemIndex, int phase, out int nextPhase)
            {
                nextPhase = -1;
                if (phase == 0)
                {
                    nextPhase = -1;
                    SetDataRoot(item);
                    if (!removedDataContextHandler)
                    {
                        removedDataContextHandler = true;
                        var _element = obj23.Target as global::Microsoft.UI.Xaml.Controls.Grid;
                        if(_element != null)
                        {
                            _element.DataContextChanged -= DataContextChangedHandler;
                        }
                    }

                    initialized = true;
                }

                Update_(global::WinRT.CastExtensions.As<global::Cydenia.ViewModel.ResourceItemViewModel>(item), 1 << phase);
            }

            public void Recycle()
            {
                bindingsTracking.ReleaseAllListeners();
            }

            // IFilesCategoryPage_Bindings

            public void Initialize()
            {
                if (!initialized)
                {
                    Update();
                }
            }
            
            public void Update()
            {
                Update_(dataRoot, NOT_PHASED);
                initialized = true;
            }

            public void StopTracking()
            {
                bindingsTracking.ReleaseAllListeners();
                initialized = false;
            }

            public void DisconnectUnloadedObject(int connectionId)
            {
                throw new global::System.ArgumentException("No unloadable elements to disconnect.");
            }

            // FilesCategoryPage_obj23_Bindings

            public bool SetDataRoot(object newDataRoot)
            {
                bindingsTracking.ReleaseAllListeners();
                if (newDataRoot != null)
                {
                    dataRoot = global::WinRT.CastExtensions.As<global::Cydenia.ViewModel.ResourceItemViewModel>(newDataRoot);
                    return true;
                }
                return false;
            }

            public void SetConverterLookupRoot(global::Microsoft.UI.Xaml.FrameworkElement rootElement)
            {
                converterLookupRoot = new global::System.WeakReference<global::Microsoft.UI.Xaml.FrameworkElement>(rootElement);
            }

            public global::Microsoft.UI.Xaml.Data.IValueConverter LookupConverter(string key)
            {
                if (localResources == null)
                {
                    converterLookupRoot.TryGetTarget(out global::Microsoft.UI.Xaml.FrameworkElement overrideElement);
                    localResources = overrideElement.Resources;
                    converterLookupRoot = null;
                }
                return (global::Microsoft.UI.Xaml.Data.IValueConverter)(localResources.ContainsKey(key) ? localResources[key] : global::Microsoft.UI.Xaml.Application.Current.Resources[key]);
            }

            private void Update_(global::Cydenia.ViewModel.ResourceItemViewModel obj, int phase)
            {
                bindingsTracking.UpdateChildListeners_(obj);
                if (obj != null)
                {
                    if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                    {
                        Update_Name(obj.Name, phase);
                    }
                    if ((phase & (NOT_PHASED | (1 << 0))) != 0)
                    {
                        Update_IconBorderThickness(obj.IconBorderThickness, phase);
                        Update_IconCornerRadius(obj.IconCornerRadius, phase);
                        Update_ShowIconImage(obj.ShowIconImage, phase);
                        Update_ShowClipboardGlyph(obj.ShowClipboardGlyph, phase);
                    }
                    if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                    {
                        Update_ShortcutText(obj.ShortcutText, phase);
                        Update_SizeFormatted(obj.SizeFormatted, phase);
                        Update_ModifiedOnFormatted(obj.ModifiedOnFormatted, phase);
                        Update_ContainingFolder(obj.ContainingFolder, phase);
                    }
                    if ((phase & (NOT_PHASED | (1 << 0))) != 0)
                    {
                        Update_Browsing(obj.Browsing, phase);
                    }
                    if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                    {
                        Update_AllowPreview(obj.AllowPreview, phase);
                        Update_AllowExploreHere(obj.AllowExploreHere, phase);
                        Update_ItemSelected(obj.ItemSelected, phase);
                        Update_Note(obj.Note, phase);
                        Update_DisplayName(obj.DisplayName, phase);
                        Update_ExcerptText(obj.ExcerptText, phase);
                    }
                    if ((phase & (NOT_PHASED | (1 << 0))) != 0)
                    {
                        Update_Tags(obj.Tags, phase);
                        Update_ClipboardGlyph(obj.ClipboardGlyph, phase);
                    }
                    if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                    {
                        Update_Icon(obj.Icon, phase);
                        Update_Hidden(obj.Hidden, phase);
                    }
                }
                Update_Cydenia_Model_Globals_App(global::Cydenia.Model.Globals.App, phase);
            }
            private void Update_Name(global::System.String obj, int phase)
            {
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    if(obj23.Target as global::Microsoft.UI.Xaml.Controls.Grid != null)
                    {
                        XamlBindingSetters.Set_Microsoft_UI_Xaml_Automation_AutomationProperties_Name(obj23.Target as global::Microsoft.UI.Xaml.Controls.Grid, obj, null);
                    }
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBox_Text(obj37, obj, null);
                }
            }
            private void Update_IconBorderThickness(global::Microsoft.UI.Xaml.Thickness obj, int phase)
            {
                if ((phase & (NOT_PHASED | (1 << 0))) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Border_BorderThickness(obj24, obj);
                }
            }
            private void Update_IconCornerRadius(global::Microsoft.UI.Xaml.CornerRadius obj, int phase)
            {
                if ((phase & (NOT_PHASED | (1 << 0))) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Border_CornerRadius(obj24, obj);
                }
            }
            private void Update_ShowIconImage(bool obj, int phase)
            {
                if ((phase & (NOT_PHASED | (1 << 0))) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj24, (global::Microsoft.UI.Xaml.Visibility)LookupConverter("BoolVisibilityConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Visibility), null, null));
                }
            }
            private void Update_ShowClipboardGlyph(bool obj, int phase)
            {
                if ((phase & (NOT_PHASED | (1 << 0))) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj25, (global::Microsoft.UI.Xaml.Visibility)LookupConverter("BoolVisibilityConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Visibility), null, null));
                }
            }
        }
    }
}

#pragma warning restore 1591
