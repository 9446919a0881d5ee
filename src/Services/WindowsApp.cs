/*
 * Holds one installed app's identity and paths. LaunchPath builds a shell:AppsFolder address from
 * FamilyName and Id, joined by '!'.
 */
namespace Cydenia.Services;

public sealed class WindowsApp
{

    public string Id { get; set; }


    public string DisplayName { get; set; }

    public string FamilyName { get; set; }

    public string FullName { get; set; }

    public string LaunchPath => string.Format(@"shell:AppsFolder\{0}!{1}", FamilyName, Id);

    public string InstalledPath { get; set; }
    public string ExecutablePath { get; set; }
    public string LogoPath { get; set; }
}
