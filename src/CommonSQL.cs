namespace CsSQLClient;

/// <summary>
/// The one database connection that the whole application shares, and the calls made on it.
/// </summary>
public static class CommonSQL
{
    public static SqlConnection Connection;

    /// <summary>
    /// Opens the shared connection. The user name and password go into the connection string of
    /// the login's 接続文字列 field.
    /// </summary>
    public static void OpenDatabase(string userName, string password, string connectionString)
    {
        var builder = new SqlConnectionStringBuilder(connectionString) { UserID = userName, Password = password };
        var connection = new SqlConnection(builder.ConnectionString);
        connection.Open();
        Connection?.Dispose();
        Connection = connection;
    }

    /// <summary>
    /// Runs the SQL as written. A statement with a result gives its rows; one without gives an
    /// empty table, with its count of rows affected in recordsAffected.
    /// </summary>
    public static DataTable ExecuteSQL(string sql, out int recordsAffected)
    {
        using var command = new SqlCommand(sql, Connection);
        using var reader = command.ExecuteReader();
        var table = new DataTable();
        table.Load(reader);
        recordsAffected = reader.RecordsAffected;
        return table;
    }
}
