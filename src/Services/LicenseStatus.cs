/*
 * Four license states: unknown, trial running, trial expired, and registered.
 */
namespace Cydenia.Services
{
    public enum LicenseStatus
    {
        LicenseUnknown,
        LicenseTrialRunning,
        LicenseTrialExpired,
        LicenseRegistered
    }
}
