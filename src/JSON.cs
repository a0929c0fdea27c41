namespace CsSQLClient;

/// <summary>
/// Named by Program's global usings; nothing in the project calls into it yet.
/// </summary>
public static class JSON
{
}
