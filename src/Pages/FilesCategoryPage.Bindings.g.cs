using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using Windows.UI;
using Microsoft.UI.Xaml.Controls;
using Windows.Foundation;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Cydenia.Controls;
using Cydenia.Model;
using Cydenia.Services;
using Cydenia.ViewModel;
using CommunityToolkit.WinUI.Helpers;

namespace Cydenia.Pages
{
    public sealed partial class FilesCategoryPage : global::Microsoft.UI.Xaml.Controls.Page, global::Microsoft.UI.Xaml.Markup.IComponentConnector
    {
        private partial class FilesCategoryPage_obj23_Bindings : global::Microsoft.UI.Xaml.IDataTemplateExtension, global::Microsoft.UI.Xaml.Markup.IDataTemplateComponent, global::Microsoft.UI.Xaml.Markup.IComponentConnector, IFilesCategoryPage_Bindings
        {
            private void Update_ShortcutText(string obj, int phase)
            {
                // Phase bits: NOT_PHASED marks a full Update, DATA_CHANGED marks a property-change
                // notification, and 1 << 0 marks container phase 0. Phase 1 from ProcessBindings
                // gives 1 << 1 = 2, which matches none of them, so only phase 0 writes values.
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    // ShortcutText sets both the text of obj40 and the visibility of obj26 through
                    // NullVisibilityConverter.
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj26, (global::Microsoft.UI.Xaml.Visibility)LookupConverter("NullVisibilityConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Visibility), null, null));
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(obj40, obj, null);
                }
            }
            private void Update_SizeFormatted(string obj, int phase)
            {
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(obj27, obj, null);
                }
            }
            private void Update_ModifiedOnFormatted(string obj, int phase)
            {
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(obj28, obj, null);
                }
            }
            private void Update_ContainingFolder(string obj, int phase)
            {
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    // The folder path is the text of obj29 and the tooltip of both obj29 and
                    // obj30.
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ToolTipService_ToolTip(obj29, obj, null);
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(obj29, obj, null);
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ToolTipService_ToolTip(obj30, obj, null);
                }
            }
            private void Update_Browsing(bool obj, int phase)
            {
                // This mask leaves out DATA_CHANGED, so Browsing is written only on a full update
                // or in phase 0. PropertyChanged_ also has no case for it, so a later change to
                // Browsing is not shown until the item is bound again.
                if ((phase & (NOT_PHASED | (1 << 0))) != 0)
                {
                    // Browsing swaps two sets of elements: obj29 and obj32 show when it is false,
                    // and obj31 shows when it is true.
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj29, (global::Microsoft.UI.Xaml.Visibility)LookupConverter("InverseBoolVisibilityConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Visibility), null, null));
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj31, (global::Microsoft.UI.Xaml.Visibility)LookupConverter("BoolVisibilityConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Visibility), null, null));
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj32, (global::Microsoft.UI.Xaml.Visibility)LookupConverter("InverseBoolVisibilityConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Visibility), null, null));
                }
            }
            /// <summary>
            /// When App is null nothing is updated: ZoomLevel keeps its last font sizes, and the
            /// AppViewModel listener is left as it was.
            /// </summary>
            private void Update_Cydenia_Model_Globals_App(App obj, int phase)
            {
                if (obj != null)
                {
                    if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                    {
                        Update_Cydenia_Model_Globals_App_AppViewModel(obj.AppViewModel, phase);
                    }
                }
            }
            private void Update_Cydenia_Model_Globals_App_AppViewModel(Cydenia.ViewModel.MainViewModel obj, int phase)
            {
                // Listeners are updated before the null check, so a null AppViewModel still
                // detaches the handler from the previous one.
                bindingsTracking.UpdateChildListeners_Cydenia_Model_Globals_App_AppViewModel(obj);
                if (obj != null)
                {
                    if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                    {
                        Update_Cydenia_Model_Globals_App_AppViewModel_ZoomLevel(obj.ZoomLevel, phase);
                    }
                }
            }
            private void Update_Cydenia_Model_Globals_App_AppViewModel_ZoomLevel(int obj, int phase)
            {
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    // The string parameter is the base size handed to ZoomFontSizeConverter. obj29
                    // uses "12" while obj37 and obj38 use "14", so each element scales from its
                    // own base.
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_FontSize(obj29, (double)LookupConverter("ZoomFontSizeConverter").Convert(obj, typeof(global::System.Double), "12", null));
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Control_FontSize(obj37, (double)LookupConverter("ZoomFontSizeConverter").Convert(obj, typeof(global::System.Double), "14", null));
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_FontSize(obj38, (double)LookupConverter("ZoomFontSizeConverter").Convert(obj, typeof(global::System.Double), "14", null));
                }
            }
            private void Update_AllowPreview(bool obj, int phase)
            {
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj33, (global::Microsoft.UI.Xaml.Visibility)LookupConverter("BoolVisibilityConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Visibility), null, null));
                }
            }
            private void Update_AllowExploreHere(bool obj, int phase)
            {
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj34, (global::Microsoft.UI.Xaml.Visibility)LookupConverter("BoolVisibilityConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Visibility), null, null));
                }
            }
            private void Update_ItemSelected(bool obj, int phase)
            {
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj35, (global::Microsoft.UI.Xaml.Visibility)LookupConverter("BoolVisibilityConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Visibility), null, null));
                }
            }
            private void Update_Note(string obj, int phase)
            {
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ToolTipService_ToolTip(obj36, obj, null);
                    // Note is both the tooltip and the visibility source for obj36, through
                    // StringVisibilityConverter.
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj36, (global::Microsoft.UI.Xaml.Visibility)LookupConverter("StringVisibilityConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Visibility), null, null));
                }
            }
            private void Update_DisplayName(string obj, int phase)
            {
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(obj38, obj, null);
                }
            }
            private void Update_ExcerptText(string obj, int phase)
            {
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ToolTipService_ToolTip(obj38, obj, null);
                }
            }
            private void Update_Tags(global::System.Collections.ObjectModel.ObservableCollection<Cydenia.Model.Tag> obj, int phase)
            {
                // Tags is set as ItemsSource only once per binding. Changes inside the
                // ObservableCollection reach the ItemsRepeater through the collection itself;
                // replacing the whole collection is not picked up here.
                if ((phase & (NOT_PHASED | (1 << 0))) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ItemsRepeater_ItemsSource(obj39, obj, null);
                }
            }
            private void Update_ClipboardGlyph(string obj, int phase)
            {
                // The glyph is one-time in the same way: it is absent from the PropertyChanged_
                // switch, and DATA_CHANGED is not in the mask.
                if ((phase & (NOT_PHASED | (1 << 0))) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_FontIcon_Glyph(obj41, obj, null);
                }
            }
            private void Update_Icon(global::Microsoft.UI.Xaml.Media.ImageSource obj, int phase)
            {
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Image_Source(obj42, obj, null);
                }
            }
            private void Update_Hidden(bool obj, int phase)
            {
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    // Hidden changes only the icon's opacity, through BoolOpacityConverter. The
                    // row itself stays visible.
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Opacity(obj42, (double)LookupConverter("BoolOpacityConverter").Convert(obj, typeof(global::System.Double), null, null));
                }
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler", "3.0.0.2511")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            private class FilesCategoryPage_obj23_BindingsTracking
            {
                /// <summary>
                /// The tracking object holds its bindings weakly, so source PropertyChanged
                /// subscriptions do not keep a recycled template alive.
                /// </summary>
                private global::System.WeakReference<FilesCategoryPage_obj23_Bindings> weakRefToBindingObj;

                private Cydenia.ViewModel.MainViewModel cache_Cydenia_Model_Globals_App_AppViewModel = null;

                public FilesCategoryPage_obj23_BindingsTracking(FilesCategoryPage_obj23_Bindings obj)
                {
                    weakRefToBindingObj = new global::System.WeakReference<FilesCategoryPage_obj23_Bindings>(obj);
                }

                public FilesCategoryPage_obj23_Bindings TryGetBindingObject()
                {
                    FilesCategoryPage_obj23_Bindings bindingObject = null;
                    if (weakRefToBindingObj != null)
                    {
                        weakRefToBindingObj.TryGetTarget(out bindingObject);
                        if (bindingObject == null)
                        {
                            // Clear the reference before releasing listeners. ReleaseAllListeners
                            // reaches UpdateChildListeners_, which calls back into this method;
                            // with the field already null that inner call returns null at once
                            // instead of recursing.
                            weakRefToBindingObj = null;
                            ReleaseAllListeners();
                        }
                    }
                    return bindingObject;
                }

                public void ReleaseAllListeners()
                {
                    UpdateChildListeners_(null);
                    // The AppViewModel handler is detached through the cache, which does not need
                    // the bindings object to still be alive.
                    UpdateChildListeners_Cydenia_Model_Globals_App_AppViewModel(null);
                }

                public void PropertyChanged_(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
                {
                    FilesCategoryPage_obj23_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        string propName = e.PropertyName;
                        // Notifications from any sender that is not a ResourceItemViewModel are
                        // dropped by the null checks below.
                        Cydenia.ViewModel.ResourceItemViewModel item = sender as Cydenia.ViewModel.ResourceItemViewModel;
                        // A null or empty property name means every property changed, so every
                        // property tracked here is refreshed. Browsing, Tags and ClipboardGlyph
                        // are not in this list or in the switch below.
                        if (string.IsNullOrEmpty(propName))
                        {
                            if (item != null)
                            {
                                // Name
                                bindings.Update_Name(item.Name, DATA_CHANGED);
                                // ShortcutText
                                bindings.Update_ShortcutText(item.ShortcutText, DATA_CHANGED);
                                // SizeFormatted
                                bindings.Update_SizeFormatted(item.SizeFormatted, DATA_CHANGED);
                                // ModifiedOnFormatted
                                bindings.Update_ModifiedOnFormatted(item.ModifiedOnFormatted, DATA_CHANGED);
                                // ContainingFolder
                                bindings.Update_ContainingFolder(item.ContainingFolder, DATA_CHANGED);
                                // AllowPreview
                                bindings.Update_AllowPreview(item.AllowPreview, DATA_CHANGED);
                                // AllowExploreHere
                                bindings.Update_AllowExploreHere(item.AllowExploreHere, DATA_CHANGED);
                                // ItemSelected
                                bindings.Update_ItemSelected(item.ItemSelected, DATA_CHANGED);
                                // Note
                                bindings.Update_Note(item.Note, DATA_CHANGED);
                                // DisplayName
                                bindings.Update_DisplayName(item.DisplayName, DATA_CHANGED);
                                // ExcerptText
                                bindings.Update_ExcerptText(item.ExcerptText, DATA_CHANGED);
                                // Icon
                                bindings.Update_Icon(item.Icon, DATA_CHANGED);
                                // Hidden
                                bindings.Update_Hidden(item.Hidden, DATA_CHANGED);
                            }
                        }
                        else
                        {
                            // Names not listed here are ignored. The cases must match the item's
                            // property names exactly, because the switch is case-sensitive.
                            switch (propName)
                            {
                                case "Name":
                                    {
                                        if (item != null)
                                        {
                                            bindings.Update_Name(item.Name, DATA_CHANGED);
                                        }
                                    }
                                    break;
                                case "ShortcutText":
                                    {
                                        if (item != null)
                                        {
                                            bindings.Update_ShortcutText(item.ShortcutText, DATA_CHANGED);
                                        }
                                    }
                                    break;
                                case "SizeFormatted":
                                    {
                                        if (item != null)
                                        {
                                            bindings.Update_SizeFormatted(item.SizeFormatted, DATA_CHANGED);
                                        }
                                    }
                                    break;
                                case "ModifiedOnFormatted":
                                    {
                                        if (item != null)
                                        {
                                            bindings.Update_ModifiedOnFormatted(item.ModifiedOnFormatted, DATA_CHANGED);
                                        }
                                    }
                                    break;
                                case "ContainingFolder":
                                    {
                                        if (item != null)
                                        {
                                            bindings.Update_ContainingFolder(item.ContainingFolder, DATA_CHANGED);
                                        }
                                    }
                                    break;
                                case "AllowPreview":
                                    {
                                        if (item != null)
                                        {
                                            bindings.Update_AllowPreview(item.AllowPreview, DATA_CHANGED);
                                        }
                                    }
                                    break;
                                case "AllowExploreHere":
                                    {
                                        if (item != null)
                                        {
                                            bindings.Update_AllowExploreHere(item.AllowExploreHere, DATA_CHANGED);
                                        }
                                    }
                                    break;
                                case "ItemSelected":
                                    {
                                        if (item != null)
                                        {
                                            bindings.Update_ItemSelected(item.ItemSelected, DATA_CHANGED);
                                        }
                                    }
                                    break;
                                case "Note":
                                    {
                                        if (item != null)
                                        {
                                            bindings.Update_Note(item.Note, DATA_CHANGED);
                                        }
                                    }
                                    break;
                                case "DisplayName":
                                    {
                                        if (item != null)
                                        {
                                            bindings.Update_DisplayName(item.DisplayName, DATA_CHANGED);
                                        }
                                    }
                                    break;
                                case "ExcerptText":
                                    {
                                        if (item != null)
                                        {
                                            bindings.Update_ExcerptText(item.ExcerptText, DATA_CHANGED);
                                        }
                                    }
                                    break;
                                case "Icon":
                                    {
                                        if (item != null)
                                        {
                                            bindings.Update_Icon(item.Icon, DATA_CHANGED);
                                        }
                                    }
                                    break;
                                case "Hidden":
                                    {
                                        if (item != null)
                                        {
                                            bindings.Update_Hidden(item.Hidden, DATA_CHANGED);
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                }

                /// <summary>
                /// This always detaches from the current dataRoot first and then attaches to obj,
                /// so rebinding the same item never subscribes twice. Passing null only detaches;
                /// dataRoot keeps its old value.
                /// </summary>
                public void UpdateChildListeners_(Cydenia.ViewModel.ResourceItemViewModel obj)
                {
                    FilesCategoryPage_obj23_Bindings bindings = TryGetBindingObject();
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

                public void PropertyChanged_Cydenia_Model_Globals_App_AppViewModel(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
                {
                    FilesCategoryPage_obj23_Bindings bindings = TryGetBindingObject();
                    if (bindings != null)
                    {
                        string propName = e.PropertyName;
                        Cydenia.ViewModel.MainViewModel mainViewModel = sender as Cydenia.ViewModel.MainViewModel;
                        // An empty name is treated as a change to ZoomLevel, the only AppViewModel
                        // property this template reads.
                        if (string.IsNullOrEmpty(propName))
                        {
                            if (mainViewModel != null)
                            {
                                // ZoomLevel
                                bindings.Update_Cydenia_Model_Globals_App_AppViewModel_ZoomLevel(mainViewModel.ZoomLevel, DATA_CHANGED);
                            }
                        }
                        else
                        {
                            switch (propName)
                            {
                                case "ZoomLevel":
                                    {
                                        if (mainViewModel != null)
                                        {
                                            bindings.Update_Cydenia_Model_Globals_App_AppViewModel_ZoomLevel(mainViewModel.ZoomLevel, DATA_CHANGED);
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                }

                /// <summary>
                /// This compares with the cached instance, so seeing the same AppViewModel again
                /// does nothing and never adds a second PropertyChanged handler. Passing null
                /// detaches the old handler and clears the cache.
                /// </summary>
                public void UpdateChildListeners_Cydenia_Model_Globals_App_AppViewModel(Cydenia.ViewModel.MainViewModel obj)
                {
                    if (obj != cache_Cydenia_Model_Globals_App_AppViewModel)
                    {
                        if (cache_Cydenia_Model_Globals_App_AppViewModel != null)
                        {
                            ((global::System.ComponentModel.INotifyPropertyChanged)cache_Cydenia_Model_Globals_App_AppViewModel).PropertyChanged -= PropertyChanged_Cydenia_Model_Globals_App_AppViewModel;
                            cache_Cydenia_Model_Globals_App_AppViewModel = null;
                        }
                        if (obj != null)
                        {
                            cache_Cydenia_Model_Globals_App_AppViewModel = obj;
                            ((global::System.ComponentModel.INotifyPropertyChanged)obj).PropertyChanged += PropertyChanged_Cydenia_Model_Globals_App_AppViewModel;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Bindings for one tag chip. Its Grid background comes from Tag.Color, and the TextBlock
        /// text is bound both ways to Tag.Path.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler", "3.0.0.2511")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::WinRT.WinRTRuntimeClassName("Microsoft.UI.Xaml.IDataTemplateExtension")]
        private partial class FilesCategoryPage_obj44_Bindings : global::Microsoft.UI.Xaml.IDataTemplateExtension, global::Microsoft.UI.Xaml.Markup.IDataTemplateComponent, global::Microsoft.UI.Xaml.Markup.IComponentConnector, IFilesCategoryPage_Bindings
        {
            private Cydenia.Model.Tag dataRoot;
            private bool initialized = false;
            /// <summary>
            /// Bit 31 is the int sign bit, so this equals int.MinValue. The unchecked cast is
            /// needed because 2147483648 does not fit in an int.
            /// </summary>
            private const int NOT_PHASED = unchecked((int)(1U << 31));
            private const int DATA_CHANGED = (1 << 30);
            private global::Microsoft.UI.Xaml.ResourceDictionary localResources = null;
            private global::System.WeakReference<global::Microsoft.UI.Xaml.FrameworkElement> converterLookupRoot = null;
            private bool removedDataContextHandler = false;

            /// <summary>
            /// The root Grid is held weakly, while the child elements are held directly.
            /// </summary>
            private global::System.WeakReference obj44;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj46;
            private global::Microsoft.UI.Xaml.Controls.SymbolIcon obj47;
            private FilesCategoryPage_obj44_BindingsTracking bindingsTracking;

            public FilesCategoryPage_obj44_Bindings()
            {
                bindingsTracking = new FilesCategoryPage_obj44_BindingsTracking(this);
            }

            public void Connect(int connectionId, object target)
            {
                switch (connectionId)
                {
                    case 44:
                        {
                            obj44 = new global::System.WeakReference(((global::Microsoft.UI.Xaml.Controls.Grid)target));
                        }
                        break;
                    case 46:
                        {
                            obj46 = ((global::Microsoft.UI.Xaml.Controls.TextBlock)target);
                            // The two-way listener is registered as soon as obj46 connects, before
                            // any data root exists. UpdateTwoWay_46_Text covers that window.
                            bindingsTracking.RegisterTwoWayListener_46(obj46);
                        }
                        break;
                    case 47:
                        {
                            obj47 = ((global::Microsoft.UI.Xaml.Controls.SymbolIcon)target);
                        }
                        break;
                }
            }

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler", "3.0.0.2511")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public global::Microsoft.UI.Xaml.Markup.IComponentConnector GetBindingConnector(int connectionId, object target)
            {
                // This template has no nested connectors, so the result is always null.
                global::Microsoft.UI.Xaml.Markup.IComponentConnector returnValue = null;
                return returnValue;
            }

            public void DataContextChangedHandler(global::Microsoft.UI.Xaml.FrameworkElement sender, global::Microsoft.UI.Xaml.DataContextChangedEventArgs args)
            {
                // A null DataContext makes SetDataRoot return false, so the elements keep showing
                // the previous Tag.
                if (SetDataRoot(args.NewValue))
                {
                    Update();
                }
            }

            public bool ProcessBinding(uint phase)
            {
                return false;
            }

            public int ProcessBindings(global::Microsoft.UI.Xaml.Controls.ContainerContentChangingEventArgs args)
            {
                // A nextPhase of -1 tells the container that no further phases are needed.
                int nextPhase = -1;
                ProcessBindings(args.Item, args.ItemIndex, (int)args.Phase, out nextPhase);
                return nextPhase;
            }

            public void ResetTemplate()
            {
                // Resetting a template only releases listeners, so a recycled container stops
                // reacting to its previous Tag.
                Recycle();
            }

            public void ProcessBindings(object item, int itemIndex, int phase, out int nextPhase)
            {
                nextPhase = -1;

                if (phase == 0)
                {
                    nextPhase = -1;
                    SetDataRoot(item);
                    if (!removedDataContextHandler)
                    {
                        // Once containers drive the data root through phases, the Grid's
                        // DataContextChanged handler is removed. Otherwise a DataContext change
                        // would update the same bindings a second time. The flag makes this happen
                        // only once per bindings object.
                        removedDataContextHandler = true;
                        // obj44 is held weakly. If the Grid is already gone there is nothing to
                        // unhook, and the flag stays set.
                        global::Microsoft.UI.Xaml.Controls.Grid element44 = obj44.Target as global::Microsoft.UI.Xaml.Controls.Grid;
                        if (element44 != null)
                        {
                            element44.DataContextChanged -= DataContextChangedHandler;
                        }
                    }
                    // This is set before Update_ runs, so the two-way Text callback fired by the
                    // phase 0 write to obj46 already sees initialized as true.
                    initialized = true;
                }

                // Phase n becomes bit 1 << n. Only phase 0 matches the masks in the update
                // methods.
                Update_((item as Cydenia.Model.Tag), (1 << phase));
            }

            public void Recycle()
            {
                bindingsTracking.ReleaseAllListeners();
            }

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
                // Clearing initialized makes the next Initialize run a full Update again.
                initialized = false;
            }

            public void DisconnectUnloadedObject(int connectionId)
            {
                // No element of this template is loaded on demand, so this always throws.
                throw new global::System.ArgumentException("No unloadable elements to disconnect.");
            }

            public bool SetDataRoot(object newDataRoot)
            {
                // Listeners are released even when the new root is null and false is returned.
                bindingsTracking.ReleaseAllListeners();
                if (newDataRoot != null)
                {
                    // The root is cast to Tag through the WinRT cast helper rather than a plain C#
                    // cast.
                    dataRoot = global::WinRT.CastExtensions.As<global::Cydenia.Model.Tag>(newDataRoot);
                    return true;
                }
                return false;
            }

            public void SetConverterLookupRoot(global::Microsoft.UI.Xaml.FrameworkElement rootElement)
            {
                this.converterLookupRoot = new global::System.WeakReference<global::Microsoft.UI.Xaml.FrameworkElement>(rootElement);
            }

            public global::Microsoft.UI.Xaml.Data.IValueConverter LookupConverter(string key)
            {
                // The root's resources are read once and cached, and the weak reference is then
                // dropped. Later lookups use only the cached dictionary.
                if (localResources == null)
                {
                    converterLookupRoot.TryGetTarget(out global::Microsoft.UI.Xaml.FrameworkElement context);
                    localResources = context.Resources;
                    converterLookupRoot = null;
                }
                // A key in the root's resources wins; otherwise the key is looked up in the
                // application resources.
                return localResources.ContainsKey(key)
                    ? (global::Microsoft.UI.Xaml.Data.IValueConverter)localResources[key]
                    : (global::Microsoft.UI.Xaml.Data.IValueConverter)global::Microsoft.UI.Xaml.Application.Current.Resources[key];
            }

            // Update methods for each path node used in binding steps.
            private void Update_(Cydenia.Model.Tag obj, int phase)
            {
                // Listeners move to the new Tag before the null check, so a null Tag still
                // detaches from the old one.
                bindingsTracking.UpdateChildListeners_(obj);
                if (obj != null)
                {
                    if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                    {
                        // Tag.Color
                        this.Update_Color(obj.Color, phase);
                        // Tag.Path
                        this.Update_Path(obj.Path, phase);
                    }
                }

                // DataContext for obj46 and obj47 is set only on a full update or in phase 0,
                // never from a property change.
                if ((phase & (NOT_PHASED | (1 << 0))) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_FrameworkElement_DataContext(obj46, obj, null);
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_FrameworkElement_DataContext(obj47, obj, null);
                }
            }
            private void Update_Color(global::Windows.UI.Color obj, int phase)
            {
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    // If the Grid has been collected, the color change is skipped.
                    global::Microsoft.UI.Xaml.Controls.Grid element44 = obj44.Target as global::Microsoft.UI.Xaml.Controls.Grid;
                    if (element44 != null)
                    {
                        XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Panel_Background(element44, (global::Microsoft.UI.Xaml.Media.Brush)LookupConverter("ColorBrushConverter").Convert(obj, typeof(global::Microsoft.UI.Xaml.Media.Brush), null, null), null);
                    }
                }
            }
            private void Update_Path(string obj, int phase)
            {
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(obj46, obj, null);
                }
            }
            private void UpdateTwoWay_46_Text()
            {
                // Nothing is written back before the first Update or after StopTracking, and
                // nothing is written while there is no Tag. Text changes made during setup
                // therefore do not reach Path.
                if (initialized && dataRoot != null)
                {
                    // This is the write-back half of the Path binding. Every change to obj46.Text
                    // goes to the Tag, including the value that Update_Path just pushed in.
                    dataRoot.Path = obj46.Text;
                }
            }

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler", "3.0.0.2511")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            private class FilesCategoryPage_obj44_BindingsTracking
            {
                private global::System.WeakReference<FilesCategoryPage_obj44_Bindings> weakRefToBindingObj;

                public FilesCategoryPage_obj44_BindingsTracking(FilesCategoryPage_obj44_Bindings obj)
                {
                    weakRefToBindingObj = new global::System.WeakReference<FilesCategoryPage_obj44_Bindings>(obj);
                }

                public FilesCategoryPage_obj44_Bindings TryGetBindingObject()
                {
                    FilesCategoryPage_obj44_Bindings bindingObject = null;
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
                    FilesCategoryPage_obj44_Bindings obj = TryGetBindingObject();
                    if (obj != null)
                    {
                        string propName = e.PropertyName;
                        Cydenia.Model.Tag tag = sender as Cydenia.Model.Tag;
                        if (string.IsNullOrEmpty(propName))
                        {
                            if (tag != null)
                            {
                                // Color
                                obj.Update_Color(tag.Color, DATA_CHANGED);
                                // Path
                                obj.Update_Path(tag.Path, DATA_CHANGED);
                            }
                        }
                        else
                        {
                            switch (propName)
                            {
                                case "Color":
                                    {
                                        if (tag != null)
                                        {
                                            obj.Update_Color(tag.Color, DATA_CHANGED);
                                        }
                                    }
                                    break;
                                case "Path":
                                    {
                                        if (tag != null)
                                        {
                                            obj.Update_Path(tag.Path, DATA_CHANGED);
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                }

                /// <summary>
                /// This follows the same detach-then-attach order as the item tracker. A null Tag
                /// only detaches.
                /// </summary>
                public void UpdateChildListeners_(Cydenia.Model.Tag obj)
                {
                    FilesCategoryPage_obj44_Bindings bindings = TryGetBindingObject();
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

                public void RegisterTwoWayListener_46(global::Microsoft.UI.Xaml.Controls.TextBlock sourceObject)
                {
                    // The callback captures this tracking object, which holds the bindings only
                    // weakly, so the TextBlock does not keep the bindings object alive. Once it is
                    // collected, the callback does nothing.
                    sourceObject.RegisterPropertyChangedCallback(global::Microsoft.UI.Xaml.Controls.TextBlock.TextProperty, (sender, prop) =>
                    {
                        FilesCategoryPage_obj44_Bindings obj = TryGetBindingObject();
                        if (obj != null)
                        {
                            obj.UpdateTwoWay_46_Text();
                        }
                    });
                }
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler", "3.0.0.2511")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::WinRT.WinRTRuntimeClassName("Microsoft.UI.Xaml.Markup.IComponentConnector")]
        private partial class FilesCategoryPage_obj1_Bindings : global::Microsoft.UI.Xaml.Markup.IComponentConnector, IFilesCategoryPage_Bindings
        {
            /// <summary>
            /// The page-level bindings. dataRoot is the page itself, and Update pushes every value
            /// with NOT_PHASED.
            /// </summary>
            private FilesCategoryPage dataRoot;
            private bool initialized = false;
            private const int NOT_PHASED = unchecked((int)(1U << 31));
            private const int DATA_CHANGED = (1 << 30);
            private global::Microsoft.UI.Xaml.ResourceDictionary localResources = null;
            private global::System.WeakReference<global::Microsoft.UI.Xaml.FrameworkElement> converterLookupRoot = null;

            private Cydenia.Controls.FileSearchControl obj71;
            private Cydenia.Controls.FolderBreadcrumbControl obj72;
            private global::Microsoft.UI.Xaml.Controls.Button obj75;
            private global::Microsoft.UI.Xaml.Controls.Button obj76;
            private FilesCategoryPage_obj1_BindingsTracking bindingsTracking;

            public FilesCategoryPage_obj1_Bindings()
            {
                bindingsTracking = new FilesCategoryPage_obj1_BindingsTracking(this);
            }

            public void Connect(int connectionId, object target)
            {
                switch (connectionId)
                {
                    case 71:
                        {
                            this.obj71 = ((Cydenia.Controls.FileSearchControl)target);
                        }
                        break;
                    case 72:
                        {
                            this.obj72 = ((Cydenia.Controls.FolderBreadcrumbControl)target);
                        }
                        break;
                    case 75:
                        {
                            this.obj75 = ((global::Microsoft.UI.Xaml.Controls.Button)target);
                        }
                        break;
                    case 76:
                        {
                            this.obj76 = ((global::Microsoft.UI.Xaml.Controls.Button)target);
                        }
                        break;
                }
            }

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler", "3.0.0.2511")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public global::Microsoft.UI.Xaml.Markup.IComponentConnector GetBindingConnector(int connectionId, object target)
            {
                global::Microsoft.UI.Xaml.Markup.IComponentConnector returnValue = null;
                return returnValue;
            }

            public void Initialize()
            {
                // Initialize does a full Update only the first time, or again after StopTracking.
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
                // This always throws, because no element of the page is loaded on demand.
                throw new global::System.ArgumentException("No unloadable elements to disconnect.");
            }

            public void Loading(global::Microsoft.UI.Xaml.FrameworkElement src, object data)
            {
                Initialize();
            }

            public bool SetDataRoot(object newDataRoot)
            {
                bindingsTracking.ReleaseAllListeners();
                if (newDataRoot != null)
                {
                    dataRoot = (FilesCategoryPage)newDataRoot;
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
                    converterLookupRoot.TryGetTarget(out global::Microsoft.UI.Xaml.FrameworkElement context);
                    localResources = context.Resources;
                    converterLookupRoot = null;
                }
                return (global::Microsoft.UI.Xaml.Data.IValueConverter)(localResources.ContainsKey(key) ? localResources[key] : global::Microsoft.UI.Xaml.Application.Current.Resources[key]);
            }

            // ViewModel and ViewModel.Tab.Type bind once; ViewModel.Tab.Address follows its changes.
            private void Update_(FilesCategoryPage obj, int phase)
            {
                if (obj != null && (phase & (NOT_PHASED | (1 << 0))) != 0)
                {
                    Update_ViewModel(obj.ViewModel, phase);
                }
            }
            private void Update_ViewModel(CategoryViewModel obj, int phase)
            {
                bindingsTracking.UpdateChildListeners_ViewModel(obj);
                if ((phase & (NOT_PHASED | (1 << 0))) != 0)
                {
                    XamlBindingSetters.Set_Cydenia_Controls_FileSearchControl_ViewModel(obj71, obj);
                }
                if (obj != null)
                {
                    Update_ViewModel_Tab(obj.Tab, phase);
                }
            }
            private void Update_ViewModel_Tab(Tab obj, int phase)
            {
                bindingsTracking.UpdateChildListeners_ViewModel_Tab(obj);
                if (obj != null)
                {
                    Update_ViewModel_Tab_Address(obj.Address, phase);
                    Update_ViewModel_Tab_Type(obj.Type, phase);
                }
            }
            private void Update_ViewModel_Tab_Address(string obj, int phase)
            {
                if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    XamlBindingSetters.Set_Cydenia_Controls_FolderBreadcrumbControl_Address(obj72, obj, null);
                }
            }
            private void Update_ViewModel_Tab_Type(TabType obj, int phase)
            {
                if ((phase & (NOT_PHASED | (1 << 0))) != 0)
                {
                    // The breadcrumb and the new-folder button belong to the browse tab, the monitor
                    // toggle to the clipboard tab.
                    var converter = LookupConverter("TabTypeVisibilityConverter");
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj72, (global::Microsoft.UI.Xaml.Visibility)converter.Convert(obj, typeof(global::Microsoft.UI.Xaml.Visibility), "BrowseTab", null));
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj75, (global::Microsoft.UI.Xaml.Visibility)converter.Convert(obj, typeof(global::Microsoft.UI.Xaml.Visibility), "BrowseTab", null));
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj76, (global::Microsoft.UI.Xaml.Visibility)converter.Convert(obj, typeof(global::Microsoft.UI.Xaml.Visibility), "ClipboardTab", null));
                }
            }

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler", "3.0.0.2511")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            private class FilesCategoryPage_obj1_BindingsTracking
            {
                private global::System.WeakReference<FilesCategoryPage_obj1_Bindings> weakRefToBindingObj;
                private CategoryViewModel cache_ViewModel = null;
                private Tab cache_ViewModel_Tab = null;

                public FilesCategoryPage_obj1_BindingsTracking(FilesCategoryPage_obj1_Bindings obj)
                {
                    weakRefToBindingObj = new global::System.WeakReference<FilesCategoryPage_obj1_Bindings>(obj);
                }

                public FilesCategoryPage_obj1_Bindings TryGetBindingObject()
                {
                    FilesCategoryPage_obj1_Bindings bindingObject = null;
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
                    UpdateChildListeners_ViewModel(null);
                    UpdateChildListeners_ViewModel_Tab(null);
                }

                public void PropertyChanged_ViewModel(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
                {
                    FilesCategoryPage_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null && sender is CategoryViewModel viewModel && (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "Tab"))
                    {
                        bindings.Update_ViewModel_Tab(viewModel.Tab, DATA_CHANGED);
                    }
                }

                public void PropertyChanged_ViewModel_Tab(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
                {
                    FilesCategoryPage_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null && sender is Tab tab && (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "Address"))
                    {
                        bindings.Update_ViewModel_Tab_Address(tab.Address, DATA_CHANGED);
                    }
                }

                public void UpdateChildListeners_ViewModel(CategoryViewModel obj)
                {
                    if (obj != cache_ViewModel)
                    {
                        if (cache_ViewModel != null)
                        {
                            ((global::System.ComponentModel.INotifyPropertyChanged)cache_ViewModel).PropertyChanged -= PropertyChanged_ViewModel;
                            cache_ViewModel = null;
                        }
                        if (obj != null)
                        {
                            cache_ViewModel = obj;
                            ((global::System.ComponentModel.INotifyPropertyChanged)obj).PropertyChanged += PropertyChanged_ViewModel;
                        }
                    }
                }

                public void UpdateChildListeners_ViewModel_Tab(Tab obj)
                {
                    if (obj != cache_ViewModel_Tab)
                    {
                        if (cache_ViewModel_Tab != null)
                        {
                            ((global::System.ComponentModel.INotifyPropertyChanged)cache_ViewModel_Tab).PropertyChanged -= PropertyChanged_ViewModel_Tab;
                            cache_ViewModel_Tab = null;
                        }
                        if (obj != null)
                        {
                            cache_ViewModel_Tab = obj;
                            ((global::System.ComponentModel.INotifyPropertyChanged)obj).PropertyChanged += PropertyChanged_ViewModel_Tab;
                        }
                    }
                }
            }
        }
    };
}
