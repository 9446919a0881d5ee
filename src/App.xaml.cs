using System;
using System.IO;
using Microsoft.Extensions.DependencyInjection;

namespace Cydenia
{
    /// <summary>
    /// The application: it sets up the services and the view model and shows the main window.
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Holds the one DataService that pages and controls resolve.
        /// </summary>
        public static IServiceProvider DiServiceProvider { get; private set; }

        public DataService DataService { get; private set; }

        public MainViewModel AppViewModel { get; private set; }

        public MainWindow MainWindow { get; private set; }

        public CommandLineArgs CommandLineArgs { get; private set; }

        /// <summary>
        /// The restart helper beside the program: it waits for a process to end, then runs a command.
        /// </summary>
        public string RunOnExitFilePath { get; private set; }

        public App()
        {
            InitializeComponent();

            Globals.App = this;
            CommandLineArgs = new CommandLineArgs(Environment.GetCommandLineArgs());
            RunOnExitFilePath = Path.Combine(AppContext.BaseDirectory, "RunOnExit.exe");

            var services = new ServiceCollection();
            services.AddSingleton<DataService>();
            DiServiceProvider = services.BuildServiceProvider();

            // MainViewModel's constructor reads App.DataService and CommandLineArgs, so both are set first.
            DataService = DiServiceProvider.GetService<DataService>();
            AppViewModel = new MainViewModel(DataService);

            // The theme can only be set before a window exists, so a change applies on the next start.
            RequestedTheme = DataService.SettingsService.SettingsGeneralViewModel.Theme == AppTheme.Dark ?
                ApplicationTheme.Dark : ApplicationTheme.Light;
        }

        protected override void OnLaunched(LaunchActivatedEventArgs args)
        {
            MainWindow = new MainWindow();
            MainWindow.LoadTabs();

            // Started with Windows, the program waits in the tray or the deskbar.
            if (!CommandLineArgs.StartUp || CommandLineArgs.ShowApp)
            {
                MainWindow.ShowWindow();
            }
        }
    }
}
