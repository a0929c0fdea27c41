/*
 * Checks how the program starts and ends through Program.Main and the login dialog. A good login
 * fills in the saved user, sets the SQL mode, opens the connection and saves the login when the
 * program closes. An empty password keeps the dialog open, and Cancel or a refused login end the
 * program through Application.Exit. The assembly attribute makes the tests run one at a time,
 * since they share Program.SQL, Settings.Default, the clipboard and the current directory.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CsSQLClient.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CsSQLClient.Tests;

public class LoginTests
{
    [Fact]
    public void Start_OpensTheSqlEditor_ThenLogsInAndStoresTheLoginWhenTheProgramCloses()
    {
        Ui.Run(() =>
        {
            // This is set beforehand so that the filled user name can only have come from the
            // settings.
            Settings.Default.UserName = "someone";
            string filledUser = null, mode = null;
            ConnectionState state = ConnectionState.Closed;
            Database.RunProgram(login =>
            {
                filledUser = ((LoginDialog)login).UserName.Text;
                Database.LogIn(login);
                // The mode and connection state are read right after the login, while the program
                // is still running.
                mode = Program.SQL.TextMode;
                state = CommonSQL.Connection.State;
                var main = (Form)login.Owner;
                // The main window closes as soon as it is shown, so Program.Main returns and the
                // closing saves the login.
                main.Shown += (sender, e) => main.Close();
            });
            Assert.Equal("someone", filledUser);
            Assert.Equal("SQL", mode);
            Assert.Equal(ConnectionState.Open, state);
            // Reload reads the saved settings again, so the asserts check what was saved and not
            // just the values in memory.
            Settings.Default.Reload();
            Assert.Equal(Database.User, Settings.Default.UserName);
            Assert.Equal(Database.Password, Settings.Default.Password);
            Assert.Equal(Database.ConnectionString, Settings.Default.HostName);
        });
    }

    /// <summary>
    /// Opens the main window as StartMain does, with these answers; gives back what the windows
    /// said and whether Application.Exit closed the main window.
    /// </summary>
    private static (List<string> Said, bool Ended) StartAndEnd(params Action<Form>[] answers)
    {
        var main = new Main();
        bool ended = false;
        // The flag is true only if the closing came from Application.Exit.
        main.FormClosing += (sender, e) => ended = e.CloseReason == CloseReason.ApplicationExitCall;
        var said = Ui.Answer(main.Show, answers);
        // Takes the quit message that Application.Exit may leave for the loop of Program.Main.
        Application.DoEvents();
        return (said, ended && main.IsDisposed);
    }

    [Fact]
    public void EmptyPasswordKeepsTheDialogOpen_CancelEndsTheProgram()
    {
        Ui.Run(() =>
        {
            var afterEmpty = DialogResult.OK;
            var (said, ended) = StartAndEnd(
                login =>
                {
                    Database.LogIn(login, "");
                    // A result of None means the empty password left the dialog open.
                    afterEmpty = login.DialogResult;
                    ((LoginDialog)login).Cancel.PerformClick();
                },
                box => Ui.Click(box, "OK"));
            Assert.Equal("パスワードが正しくありません。もう一度入力してください !", said[1]);
            Assert.Equal(DialogResult.None, afterEmpty);
            Assert.True(ended);
        });
    }

    [Fact]
    public void FailedConnectionShowsItsMessageAndEndsTheProgram()
    {
        Ui.Run(() =>
        {
            // The server refuses the wrong password with error 18456, whose text "Login failed for
            // user" reaches the message.
            var (said, ended) = StartAndEnd(login => Database.LogIn(login, "wrong"), box => Ui.Click(box, "OK"));
            Assert.StartsWith("データベースのオープンで失敗しました。", said[1]);
            Assert.Contains("Login failed", said[1]);
            Assert.True(ended);
        });
    }
}
