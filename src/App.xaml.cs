namespace Cydenia
{
    /// <summary>
    /// The application: it sets up the services and the view model and shows the main window.
    /// </summary>
    public partial class App : Application
    {
        public App()
        {
        }
    }
}
