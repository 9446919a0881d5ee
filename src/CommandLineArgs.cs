using System;
using System.Linq;

namespace Cydenia
{
    /// <summary>
    /// The switches the program is started with: /StartUp (run at logon), /showApp (after a
    /// restart) and /resetLayouts. Switches match without regard to case.
    /// </summary>
    public class CommandLineArgs
    {
        public bool StartUp { get; }
        public bool ShowApp { get; }
        public bool ResetLayouts { get; }

        public CommandLineArgs(string[] args)
        {
            // The first entry is the program's own path.
            var switches = args.Skip(1).Select(a => a.Trim().ToLowerInvariant()).ToList();

            StartUp = switches.Contains("/startup");
            ShowApp = switches.Contains("/showapp");
            ResetLayouts = switches.Contains("/resetlayouts");
        }
    }
}
