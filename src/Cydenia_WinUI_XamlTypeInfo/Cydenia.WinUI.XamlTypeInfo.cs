/*
 * Forces the static constructors of a set of WinUI and app types to run, and adds parsed items to
 * collections and dictionaries that reach it only as untyped objects. Each StaticInitializer
 * method passes a type handle to RuntimeHelpers.RunClassConstructor. That call runs the type's
 * static constructor at most once per process, so a repeat call or a call after the type was
 * already used changes nothing. Each adder first casts the instance to a generic collection
 * interface and the item to the element type. A wrong instance or item type therefore fails right
 * away with InvalidCastException, before anything is added.
 */
namespace Cydenia.Cydenia_WinUI_XamlTypeInfo
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.2511")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal partial class XamlTypeInfoProvider
    {

        /// <summary>
        /// Running the class constructor up front means the type's static fields hold their values
        /// before any instance or static member of the type is touched; for a type with no static
        /// constructor the call has nothing to run.
        /// </summary>
        private void StaticInitializer_134_ScrollView() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ScrollView).TypeHandle); }
        /// <summary>
        /// The handle is for the closed generic IReadOnlyList&lt;object&gt;, so only that one
        /// instantiation is initialized, not IReadOnlyList&lt;T&gt; for other element types.
        /// </summary>
        private void StaticInitializer_135_IReadOnlyList() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.Generic.IReadOnlyList<object>).TypeHandle); }
        private void StaticInitializer_136_IScrollController() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.Primitives.IScrollController).TypeHandle); }
        private void StaticInitializer_137_LinedFlowLayout() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.LinedFlowLayout).TypeHandle); }
        /// <summary>
        /// C# enums cannot declare static constructors, so for enum types such as this one the call
        /// completes without running any user code.
        /// </summary>
        private void StaticInitializer_138_LinedFlowLayoutItemsJustification() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.LinedFlowLayoutItemsJustification).TypeHandle); }
        private void StaticInitializer_139_LinedFlowLayoutItemsStretch() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.LinedFlowLayoutItemsStretch).TypeHandle); }
        /// <summary>
        /// App-defined types from the Cydenia namespaces go through the same RunClassConstructor
        /// path as the library controls.
        /// </summary>
        private void StaticInitializer_140_ResourceItemViewModel() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.ViewModel.ResourceItemViewModel).TypeHandle); }
        private void StaticInitializer_141_SettingsAdvancedPage() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.Pages.SettingsAdvancedPage).TypeHandle); }
        private void StaticInitializer_142_SettingsClipboardPage() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.Pages.SettingsClipboardPage).TypeHandle); }
        private void StaticInitializer_143_SettingsGeneralPage() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.Pages.SettingsGeneralPage).TypeHandle); }
        private void StaticInitializer_144_SettingsHotkeysPage() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.Pages.SettingsHotkeysPage).TypeHandle); }
        private void StaticInitializer_145_ListToStringConverter() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.Extensions.ListToStringConverter).TypeHandle); }
        private void StaticInitializer_146_IntBoolConverter() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.Extensions.IntBoolConverter).TypeHandle); }
        private void StaticInitializer_147_SettingsIndexingPage() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.Pages.SettingsIndexingPage).TypeHandle); }
        private void StaticInitializer_148_NavigationView() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.NavigationView).TypeHandle); }
        private void StaticInitializer_149_NavigationViewPaneDisplayMode() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode).TypeHandle); }
        private void StaticInitializer_150_NavigationViewSelectionFollowsFocus() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewSelectionFollowsFocus).TypeHandle); }
        private void StaticInitializer_151_NavigationViewBackButtonVisible() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewBackButtonVisible).TypeHandle); }
        private void StaticInitializer_153_NavigationViewDisplayMode() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewDisplayMode).TypeHandle); }
        private void StaticInitializer_154_NavigationViewOverflowLabelMode() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewOverflowLabelMode).TypeHandle); }
        private void StaticInitializer_155_NavigationViewShoulderNavigationEnabled() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewShoulderNavigationEnabled).TypeHandle); }
        /// <summary>
        /// Template-settings and item types are initialized by the same one-line pattern, each with
        /// its own method, so every type in the list is handled separately.
        /// </summary>
        private void StaticInitializer_156_NavigationViewTemplateSettings() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewTemplateSettings).TypeHandle); }
        private void StaticInitializer_157_NavigationViewItem() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewItem).TypeHandle); }
        private void StaticInitializer_158_NavigationViewItemBase() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewItemBase).TypeHandle); }
        private void StaticInitializer_160_InfoBadge() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.InfoBadge).TypeHandle); }
        private void StaticInitializer_161_SettingsTroubleshootPage() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.Pages.SettingsTroubleshootPage).TypeHandle); }
        private void StaticInitializer_162_SettingsPage() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Cydenia.Pages.SettingsPage).TypeHandle); }
        /// <summary>
        /// PreviewWindow is referenced from the global namespace, not from a Cydenia namespace, so
        /// moving it into a namespace means this typeof must change with it.
        /// </summary>
        private void StaticInitializer_163_PreviewWindow() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::PreviewWindow).TypeHandle); }
        /// <summary>
        /// Adds one key and item pair through IDictionary&lt;object, object&gt;.Add. Under that
        /// interface's contract, a key that is already present raises ArgumentException instead of
        /// replacing the stored item, so duplicate keys fail rather than being overwritten.
        /// </summary>
        private void MapAdd_0_XamlControlsResources(global::System.Object instance, global::System.Object key, global::System.Object item)
        {
            ((global::System.Collections.Generic.IDictionary<global::System.Object,global::System.Object>)instance).Add((global::System.Object)key, (global::System.Object)item);
        }

        /// <summary>
        /// Appends one BreadcrumbFolder to the end of the collection. The item is cast before Add
        /// is called, so a non-BreadcrumbFolder item throws and the collection stays unchanged; a
        /// null item passes the reference cast and is handed to Add.
        /// </summary>
        private void VectorAdd_20_ObservableCollection(global::System.Object instance, global::System.Object item)
        {
            ((global::System.Collections.Generic.ICollection<global::Cydenia.Controls.BreadcrumbFolder>)instance).Add((global::Cydenia.Controls.BreadcrumbFolder)item);
        }

        /// <summary>
        /// The body matches the ObservableCollection adder. Any instance that implements
        /// ICollection&lt;BreadcrumbFolder&gt; is accepted, and the concrete type's own Add decides
        /// what else happens, such as raising change notifications.
        /// </summary>
        private void VectorAdd_21_Collection(global::System.Object instance, global::System.Object item)
        {
            ((global::System.Collections.Generic.ICollection<global::Cydenia.Controls.BreadcrumbFolder>)instance).Add((global::Cydenia.Controls.BreadcrumbFolder)item);
        }

        /// <summary>
        /// Accepts only MenuBarItem items; the instance must implement
        /// ICollection&lt;MenuBarItem&gt;, or the first cast throws.
        /// </summary>
        private void VectorAdd_27_IList(global::System.Object instance, global::System.Object item)
        {
            ((global::System.Collections.Generic.ICollection<global::Microsoft.UI.Xaml.Controls.MenuBarItem>)instance).Add((global::Microsoft.UI.Xaml.Controls.MenuBarItem)item);
        }

        /// <summary>
        /// The cast targets the base class MenuFlyoutItemBase, so any derived flyout item passes,
        /// for example MenuFlyoutItem or MenuFlyoutSeparator.
        /// </summary>
        private void VectorAdd_29_IList(global::System.Object instance, global::System.Object item)
        {
            ((global::System.Collections.Generic.ICollection<global::Microsoft.UI.Xaml.Controls.MenuFlyoutItemBase>)instance).Add((global::Microsoft.UI.Xaml.Controls.MenuFlyoutItemBase)item);
        }

        /// <summary>
        /// With object as the element type, the item cast can never fail, so only the instance cast
        /// can throw; any value, including null, is handed to Add.
        /// </summary>
        private void VectorAdd_49_IList(global::System.Object instance, global::System.Object item)
        {
            ((global::System.Collections.Generic.ICollection<global::System.Object>)instance).Add((global::System.Object)item);
        }

        /// <summary>
        /// Adds a TreeViewNode to the instance through ICollection&lt;TreeViewNode&gt;.Add; an item
        /// of any other type throws at the cast before the collection is touched.
        /// </summary>
        private void VectorAdd_75_IList(global::System.Object instance, global::System.Object item)
        {
            ((global::System.Collections.Generic.ICollection<global::Microsoft.UI.Xaml.Controls.TreeViewNode>)instance).Add((global::Microsoft.UI.Xaml.Controls.TreeViewNode)item);
        }
    }
}
