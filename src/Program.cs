/*
 * Starts the WinUI application: it checks that the process can host XAML, sets up COM wrappers,
 * then starts XAML, whose callback installs a dispatcher synchronization context before creating
 * App.
 */
namespace Cydenia
{
    /// <summary>
    /// The entry point, in the form the XAML compiler generates it.
    /// </summary>
    public static class Program
    {
        [global::System.Runtime.InteropServices.DllImport("Microsoft.ui.xaml.dll")]
        private static extern void XamlCheckProcessRequirements();

        [global::System.STAThreadAttribute]
        static void Main(string[] args)
        {
            XamlCheckProcessRequirements();
            global::WinRT.ComWrappersSupport.InitializeComWrappers();
            global::Microsoft.UI.Xaml.Application.Start((p) =>
            {
                var context = new global::Microsoft.UI.Dispatching.DispatcherQueueSynchronizationContext(global::Microsoft.UI.Dispatching.DispatcherQueue.GetForCurrentThread());
                // This is set before App is created, so awaits in App's code resume on this UI
                // thread.
                global::System.Threading.SynchronizationContext.SetSynchronizationContext(context);
                new App();
            });
        }
    }
}
