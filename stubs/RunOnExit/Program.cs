// Stand-in for the product's restart helper RunOnExit.exe, which is not in this repository.
// RunOnExit <process id> "<program>" [arguments]: waits for the process with that id to end (goes
// on at once if there is none), then starts the program with the remaining arguments.
using System.ComponentModel;
using System.Diagnostics;

if (args.Length < 2)
{
    return 1;
}

// The program starts it with id 0 when it knows of no process to wait for.
var id = int.Parse(args[0]);
try
{
    if (id != 0)
    {
        using var process = Process.GetProcessById(id);
        process.WaitForExit();
    }
}
catch (Exception e) when (e is ArgumentException or InvalidOperationException or Win32Exception)
{
    // No such process, or none that can be waited for: it has ended already.
}

Process.Start(args[1], args[2..]);
return 0;
