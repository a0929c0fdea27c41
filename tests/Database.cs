using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;

namespace CsSQLClient.Tests;

/// <summary>
/// The SQL Server replacement of stubs/SqlServer, started once on a free port, and the program
/// started and logged in to it.
/// </summary>
internal static class Database
{
    public const string User = "tester";
    public const string Password = "test-password";

    private static readonly Lazy<string> connectionString = new(Start);

    public static string ConnectionString => connectionString.Value;

    private static string Start()
    {
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        string server = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll");
        var process = Process.Start(new ProcessStartInfo("dotnet", $"\"{server}\" {User} {Password} {port}")
        {
            UseShellExecute = false,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        });
        process.StandardOutput.ReadLine();
        AppDomain.CurrentDomain.DomainUnload += (sender, e) => process.Kill();
        return $"Data Source=localhost,{port}";
    }

    /// <summary>
    /// Fills the login dialog and presses OK.
    /// </summary>
    public static void LogIn(Form form, string password = Password)
    {
        var login = (LoginDialog)form;
        login.UserName.Text = User;
        login.Password.Text = password;
        login.HostName.Text = ConnectionString;
        login.OK.PerformClick();
    }

    /// <summary>
    /// Opens the main window as Program.Main does, and logs in through its login dialog.
    /// </summary>
    public static Main StartMain()
    {
        var main = new Main();
        Ui.Answer(main.Show, form => LogIn(form));
        return main;
    }

    /// <summary>
    /// Runs Program.Main, the program's start, with an answer for each window that opens.
    /// </summary>
    public static List<string> RunProgram(params Action<Form>[] answers)
    {
        MethodInfo entry = typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
        return Ui.Answer(() => entry.Invoke(null, null), answers);
    }

    public static ToolStripItem MenuItem(Main main, string text)
    {
        foreach (ToolStripMenuItem menu in main.MainMenu.Items)
            foreach (ToolStripItem item in menu.DropDownItems)
                if (item.Text == text)
                    return item;
        throw new ArgumentException(text);
    }
}
