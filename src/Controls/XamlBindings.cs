using CommunityToolkit.WinUI;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Windows.Foundation;

namespace Cydenia.Controls
{
    /// <summary>
    /// What the x:Bind classes of the hand-written generated parts share: the bindings are applied
    /// once when the element is loading (Initialize), again on Update, and two-way bindings write
    /// back only while initialized, so not after StopTracking.
    /// </summary>
    internal abstract class XamlBindings
    {
        protected bool initialized;

        public void Loading(FrameworkElement src, object data)
        {
            Initialize();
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
            Update_();
            initialized = true;
        }

        public virtual void StopTracking()
        {
            initialized = false;
        }

        /// <summary>
        /// Applies the bindings.
        /// </summary>
        protected abstract void Update_();

        /// <summary>
        /// A converter named in StaticResource: the element's own resources first, then the
        /// application's.
        /// </summary>
        protected static IValueConverter LookupConverter(FrameworkElement root, string key)
        {
            return (IValueConverter)(root.Resources.ContainsKey(key) ? root.Resources[key] : Application.Current.Resources[key]);
        }

        /// <summary>
        /// An AutoSuggestBox's item template is realised in the suggestion list of its template's
        /// popup; its bindings and events are applied to each container the list fills.
        /// </summary>
        protected static void ConnectSuggestionsList(AutoSuggestBox box, TypedEventHandler<ListViewBase, ContainerContentChangingEventArgs> processBindings)
        {
            var list = (box.FindDescendant<Popup>()?.Child as FrameworkElement)?.FindDescendant<ListView>();
            if (list != null)
            {
                list.ContainerContentChanging -= processBindings;
                list.ContainerContentChanging += processBindings;
            }
        }
    }
}
