/*
 * Test helpers for WinForms code and its surroundings. While an action runs, a timer closes any
 * modal dialog the action opens and records its text. Reflection helpers read private fields and
 * call methods, and a helper shows a control docked on a form. Two disposable classes change
 * process-wide environment variables, one pointing XDG_DATA_HOME at a temporary folder and one
 * putting a logging xdg-open script first on PATH, and each restores the old value on Dispose. A
 * last pair starts the SQL server class with the catalogue beside the test binaries and fills a
 * connect control's login fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SelsaRen.Tests.Support
{
    /// <summary>Helpers for driving WinForms code in tests.</summary>
    internal static class Ui
    {
        /// <summary>Runs the action; every dialog it opens is closed and its text returned.</summary>
        public static List<string> CloseDialogs(Action action)
        {
            List<string> texts = new List<string>();
            // Snapshot of already open forms, such as a host form from Host, so only forms opened
            // by the action are closed.
            Form[] before = Application.OpenForms.Cast<Form>().ToArray();
            // A WinForms timer ticks through the message loop, which a modal dialog's own loop
            // keeps pumping, so it can close that dialog from inside the action.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // ToArray copies the matches because closing a form changes OpenForms while it is
                // being walked.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => !before.Contains(f) && f.Modal).ToArray())
                {
                    texts.Add(DialogText(form));
                    // A modal Yes/No prompt is answered Yes, and setting DialogResult also ends
                    // its modal loop.
                    form.DialogResult = DialogResult.Yes;
                    form.Close();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // Disposing stops the timer, so dialogs opened after the action returns stay open.
                timer.Dispose();
            }
            return texts;
        }

        private static string DialogText(Form form)
        {
            // If the form's type has a private instance field by this name, its value is used;
            // otherwise the text of every child control is used.
            FieldInfo field = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return form.Text + " " + (field == null ? AllText(form) : field.GetValue(form));
        }

        private static string AllText(Control control)
        {
            // Depth-first over all descendants, so a label "Save?" and a button "Yes" give "Save?
            // Yes " with the extra spaces kept.
            return string.Join(" ", control.Controls.Cast<Control>().Select(c => c.Text + " " + AllText(c)));
        }

        public static T Field<T>(object owner, string name)
        {
            // Only the runtime type's own fields are searched, so a private field of a base class
            // is not found and a missing name throws.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            // The lookup is by name alone, so an overloaded method throws, and exceptions from the
            // method arrive wrapped by Invoke.
            return owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, args);
        }

        /// <summary>Puts the control on a shown form, as a host window would.</summary>
        public static Form Host(Control control)
        {
            Form form = new Form { Width = 760, Height = 420 };
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            form.Show();
            // Pending messages are processed so handle creation, layout and Load have happened
            // before the test goes on.
            Application.DoEvents();
            return form;
        }
    }

    /// <summary>Points the user's data folder at a fresh temporary folder for the test's life.</summary>
    internal sealed class TempHome : IDisposable
    {
        /// <summary>
        /// Captured before the constructor changes it, and may be null, in which case restoring it
        /// removes the variable.
        /// </summary>
        private readonly string m_old = Environment.GetEnvironmentVariable("XDG_DATA_HOME");

        public TempHome()
        {
            Folder = Path.Combine(Path.GetTempPath(), "selsaren-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Folder);
        }

        public string Folder { get; private set; }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", m_old);
            // Only IOException is swallowed during cleanup.
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}

namespace SelsaRen.Tests.Support
{
    /// <summary>Puts an xdg-open first on PATH that records the pages it is asked to open.</summary>
    internal sealed class FakeBrowser : IDisposable
    {
        private readonly string m_oldPath = Environment.GetEnvironmentVariable("PATH");
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "selsaren-browser-" + Guid.NewGuid().ToString("N"));
        private readonly string m_log;

        public FakeBrowser()
        {
            Directory.CreateDirectory(m_folder);
            m_log = Path.Combine(m_folder, "opened.txt");
            string script = Path.Combine(m_folder, "xdg-open");
            // Each call appends its first argument as one line to the log.
            File.WriteAllText(script, "#!/bin/sh\necho \"$1\" >> '" + m_log + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
            // Colon-separated and prepended, so processes started afterwards find this script
            // before any other xdg-open.
            Environment.SetEnvironmentVariable("PATH", m_folder + ":" + m_oldPath);
        }

        /// <summary>The pages opened so far, waiting up to five seconds for the first.</summary>
        public string[] Opened(int count)
        {
            // Polls up to 100 times at 50 ms until the log has count lines, then returns whatever
            // is there, possibly fewer.
            for (int i = 0; i < 100 && (!File.Exists(m_log) || File.ReadAllLines(m_log).Length < count); i++)
                System.Threading.Thread.Sleep(50);
            return File.Exists(m_log) ? File.ReadAllLines(m_log) : new string[0];
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("PATH", m_oldPath);
            try { Directory.Delete(m_folder, true); } catch (IOException) { }
        }
    }
}

namespace SelsaRen.Tests.Support
{
    /// <summary>The SQL Server stand-in on a free loopback port, with the sample catalogue.</summary>
    internal static class Sql
    {
        public static SelsaRen.Stubs.SqlServer.SqlServerStandIn Start()
        {
            string catalogue = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "catalogue.xml");
            return SelsaRen.Stubs.SqlServer.SqlServerStandIn.Start(0, catalogue);
        }

        public static void Login(SelsaRen.Common.UI.Controls.AxConnectToDB side, string server, string login, string password, string database)
        {
            side.ServerName = server;
            side.TrustedConnection = false;
            side.Login = login;
            side.Password = password;
            side.DatabaseName = database;
        }
    }
}
