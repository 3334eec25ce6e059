using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Windows Forms runs on one thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FileEyes.Tests
{
    /// <summary>
    /// Reaches the forms' own private handlers and controls, as a user's clicks would.
    /// </summary>
    static class Ui
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object owner, string field)
        {
            for (Type type = owner.GetType(); ; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, Any);
                if (info != null)
                    return (T)info.GetValue(owner);
            }
        }

        public static object Call(object owner, string method, params object[] args)
        {
            try
            {
                return owner.GetType().GetMethod(method, Any).Invoke(owner, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>A click on a handler that takes (sender, EventArgs).</summary>
        public static void Click(object owner, string handler)
        {
            Call(owner, handler, owner, EventArgs.Empty);
        }

        /// <summary>
        /// Answers the next file or folder dialog that opens: picks its filter entry (1-based; 0
        /// leaves it), types the file name or picks the folder, and presses its OK button.
        /// </summary>
        public static void AnswerFileDialog(string fileName, int filterIndex = 0)
        {
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible);
                if (form == null)
                    return;
                timer.Stop();
                if (Get<CommonDialog>(form, "owner") is FolderBrowserDialog)
                {
                    FolderBrowserDialog folders = Get<FolderBrowserDialog>(form, "owner");
                    folders.SelectedPath = fileName;
                    Get<Button>(folders, "okButton").PerformClick();
                    return;
                }
                FileDialog dialog = Get<FileDialog>(form, "owner");
                if (filterIndex > 0)
                    Get<ComboBox>(dialog, "fileTypeComboBox").SelectedIndex = filterIndex - 1;
                Get<ComboBox>(dialog, "fileNameComboBox").Text = fileName;
                Get<Button>(dialog, "openSaveButton").PerformClick();
            };
            timer.Start();
        }

        /// <summary>
        /// Closes each message box that opens until the returned timer stops, keeping its text.
        /// </summary>
        public static Timer CloseMessageBoxes(System.Collections.Generic.List<string> texts)
        {
            Timer closer = new Timer();
            closer.Interval = 100;
            closer.Tick += delegate
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                if (box == null)
                    return;
                texts.Add(Get<string>(box, "msgbox_text"));
                box.Close();
            };
            closer.Start();
            return closer;
        }

        /// <summary>Shows the main window and opens the file through its start screen.</summary>
        public static void OpenFromStartScreen(frmMain main, string path)
        {
            main.Show();
            WaitFor(() => main.MdiChildren.OfType<frmBlank>().Any());
            Call(main.MdiChildren.OfType<frmBlank>().Single(), "OpenFiles", path);
        }

        /// <summary>Pumps messages until the condition holds, failing after the timeout.</summary>
        public static void WaitFor(Func<bool> condition, int milliseconds = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }
    }
}
