// Module1.ApplicationSettings.cs: the application's settings as the device icons ask for them.

unsafe internal partial class Module1
{
    /// <summary>
    /// The application's user settings.
    /// </summary>
    internal static bc.UserSettings_t GetApplicationSettings() => HomePortApp.MUserSettings;
}
