using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Mono's Windows Forms is not for several threads: the test classes run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RegularToy.Tests
{
    /// <summary>
    /// Opens the main form as Program does and works its private controls; each test closes every window it opened.
    /// </summary>
    public abstract class Ui : IDisposable
    {
        /// <summary>Points the application-data folder (where the options and favorites are kept) at a new empty folder.</summary>
        internal static void NewConfigFolder()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
        }

        /// <summary>Shows a new main form, which loads the options and favorites.</summary>
        internal static MainForm Open()
        {
            var form = new MainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        internal static MainForm Start()
        {
            NewConfigFolder();
            return Open();
        }

        internal static T Get<T>(object owner, string field)
        {
            return (T) owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        internal static void Click(object owner, string field)
        {
            var item = Get<object>(owner, field);
            if (item is ToolStripItem)
                ((ToolStripItem) item).PerformClick();
            else
                ((Button) item).PerformClick();
            Application.DoEvents();
        }

        /// <summary>Runs open, which shows a modal dialog; a timer hands the dialog to handle, which must close it.</summary>
        internal static void WithModal(Action open, Action<Form> handle)
        {
            Exception failure = null;
            var timer = new Timer {Interval = 50};
            timer.Tick += delegate
            {
                var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (dialog == null)
                    return;
                timer.Stop();
                try
                {
                    handle(dialog);
                }
                catch (Exception e)
                {
                    failure = e;
                    dialog.Close();
                }
            };
            timer.Start();
            open();
            timer.Dispose();
            if (failure != null)
                throw failure;
        }

        /// <summary>The text of the message box that clicking the button shows.</summary>
        internal static string MessageOf(object owner, string button)
        {
            string text = null;
            WithModal(() => Click(owner, button), box =>
            {
                text = Get<string>(box, "msgbox_text");
                box.Close();
            });
            return text;
        }

        /// <summary>Brings a window to the front as a window manager would; Xvfb has none to do it.</summary>
        internal static void Activated(Form form)
        {
            typeof (Form).GetMethod("OnActivated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] {EventArgs.Empty});
        }

        public void Dispose()
        {
            foreach (var form in Application.OpenForms.Cast<Form>().Reverse().ToList())
                form.Close();
        }
    }
}
