namespace CsSQLClient;

/// <summary>
/// What the newer SDKs generate for Program.Main; net48 does not, so it is written here.
/// </summary>
internal static class ApplicationConfiguration
{
    public static void Initialize()
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
    }
}
