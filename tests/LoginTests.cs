using System;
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
            Settings.Default.UserName = "someone";
            string filledUser = null, mode = null;
            ConnectionState state = ConnectionState.Closed;
            Database.RunProgram(
                login =>
                {
                    filledUser = ((LoginDialog)login).UserName.Text;
                    Database.LogIn(login);
                },
                main =>
                {
                    mode = Program.SQL.TextMode;
                    state = CommonSQL.Connection.State;
                    main.Close();
                });
            Assert.Equal("someone", filledUser);
            Assert.Equal("SQL", mode);
            Assert.Equal(ConnectionState.Open, state);
            Settings.Default.Reload();
            Assert.Equal(Database.User, Settings.Default.UserName);
            Assert.Equal(Database.Password, Settings.Default.Password);
            Assert.Equal(Database.ConnectionString, Settings.Default.HostName);
        });
    }

    /// <summary>
    /// The main window may show before its message loop ends; Program.Main returns only if the
    /// program ends by itself.
    /// </summary>
    private static void EndsByItself(Form main)
    {
    }

    [Fact]
    public void EmptyPasswordKeepsTheDialogOpen_CancelEndsTheProgram()
    {
        Ui.Run(() =>
        {
            bool openAfterEmpty = false;
            var said = Database.RunProgram(
                login =>
                {
                    Database.LogIn(login, "");
                    openAfterEmpty = login.Visible;
                    ((LoginDialog)login).Cancel.PerformClick();
                },
                box => Ui.Click(box, "OK"),
                EndsByItself);
            Assert.Equal("パスワードが正しくありません。もう一度入力してください !", said[1]);
            Assert.True(openAfterEmpty);
        });
    }

    [Fact]
    public void FailedConnectionShowsItsMessageAndEndsTheProgram()
    {
        Ui.Run(() =>
        {
            var said = Database.RunProgram(login => Database.LogIn(login, "wrong"), box => Ui.Click(box, "OK"), EndsByItself);
            Assert.StartsWith("データベースのオープンで失敗しました。", said[1]);
            Assert.Contains("Login failed", said[1]);
        });
    }
}
