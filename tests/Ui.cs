using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace CsSQLClient.Tests;

/// <summary>
/// Runs the tests' window work on one STA thread, from the folder that holds the program's files,
/// as the program runs; and answers the modal windows that the program opens. One thread for all:
/// Mono posts the quit message of Application.Exit to the queue of the first thread that opened
/// a window.
/// </summary>
internal static class Ui
{
    private static readonly BlockingCollection<Action> work = new();

    static Ui()
    {
        var thread = new Thread(() =>
        {
            foreach (Action action in work.GetConsumingEnumerable())
                action();
        });
        thread.SetApartmentState(ApartmentState.STA);
        thread.IsBackground = true;
        thread.Start();
    }

    public static void Run(Action body)
    {
        Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        Exception failure = null;
        using var done = new ManualResetEventSlim();
        work.Add(() =>
        {
            try
            {
                body();
            }
            catch (Exception ex)
            {
                failure = ex;
            }
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
            done.Set();
        });
        if (!done.Wait(TimeSpan.FromMinutes(1)))
            throw new TimeoutException("The windows did not close.");
        if (failure != null)
            ExceptionDispatchInfo.Capture(failure).Throw();
    }

    /// <summary>
    /// Runs open, and answers each modal window that opens meanwhile, the newest first, with the
    /// next answer. Gives back what each window said: a message box's text, else the window's title.
    /// A window whose answer fails is closed, and the failure thrown once open returns.
    /// </summary>
    public static List<string> Answer(Action open, params Action<Form>[] answers)
    {
        var said = new List<string>();
        var seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
        int next = 0;
        Exception failure = null;
        using var timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (sender, e) =>
        {
            Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal && !seen.Contains(f));
            if (form == null)
                return;
            seen.Add(form);
            said.Add(form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) as string ?? form.Text);
            Action<Form> answer = next < answers.Length ? answers[next++] : null;
            // Answered later from the message loop: a timer does not tick again while its own
            // handler runs, and the answer may open the next window.
            form.BeginInvoke(new Action(() =>
            {
                try
                {
                    answer(form);
                }
                catch (Exception ex)
                {
                    failure ??= ex;
                    form.Close();
                }
            }));
        };
        timer.Start();
        open();
        timer.Stop();
        if (failure != null)
            ExceptionDispatchInfo.Capture(failure).Throw();
        return said;
    }

    /// <summary>
    /// Clicks the button with that caption, as in a message box.
    /// </summary>
    public static void Click(Form form, string caption)
    {
        form.Controls.OfType<Button>().First(button => button.Text == caption).PerformClick();
    }
}
