using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Tests.PlayScheduleTab
{
    /// <summary>
    /// Answers the modal dialogs a test's action opens, in order, from a watcher thread: a string
    /// clicks the button with that text, a string[] types the file names into an open-file dialog,
    /// an Action&lt;Form&gt; does its own work on the dialog. A dialog
    /// with no answer left is closed and listed in Unexpected, so a test fails instead of hanging.
    /// </summary>
    internal sealed class Dialogs : IDisposable
    {
        private readonly Queue<object> answers;
        private readonly HashSet<Form> seen = new HashSet<Form>();
        private readonly Thread watcher;
        private readonly Thread owner = Thread.CurrentThread;
        private volatile bool stop;

        private Dialogs(object[] answers)
        {
            this.answers = new Queue<object>(answers);
            watcher = new Thread(Watch) { IsBackground = true };
            watcher.Start();
        }

        public static Dialogs Answer(params object[] answers)
        {
            return new Dialogs(answers);
        }

        public int Unanswered
        {
            get { lock (answers) return answers.Count; }
        }

        /// <summary>Texts of the dialogs that came with no answer left; each was closed.</summary>
        public readonly List<string> Unexpected = new List<string>();

        private void Watch()
        {
            while (!stop)
            {
                Thread.Sleep(200);
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (!form.Modal || !seen.Add(form))
                        continue;
                    try
                    {
                        form.BeginInvoke((MethodInvoker)(() => Take(form)));
                    }
                    catch (InvalidOperationException)
                    {
                        // closed meanwhile
                    }
                }
            }
        }

        // Runs on the dialog's own thread. Application.OpenForms also lists the dialogs of tests that
        // run at the same time on other threads: only one shown on the test's own thread is answered.
        private void Take(Form form)
        {
            if (Thread.CurrentThread != owner)
                return;
            object answer;
            lock (answers)
            {
                if (answers.Count == 0)
                {
                    Unexpected.Add(form.Text + ": " + string.Join(" ", form.Controls.OfType<Control>().Select(c => c.Text)));
                    form.Close();
                    return;
                }
                answer = answers.Dequeue();
            }
            Give(form, answer);
        }

        private void Give(Form form, object answer)
        {
            try
            {
                Answer(form, answer);
            }
            catch (Exception e)
            {
                Unexpected.Add(form.Text + ": " + e.Message);
                form.Close();
            }
        }

        private static void Answer(Form form, object answer)
        {
            Action<Form> action = answer as Action<Form>;
            string[] files = answer as string[];
            if (action != null)
                action(form);
            else if (files != null)
            {
                ComboBox name = form.Controls.OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList);
                name.Text = files.Length == 1 ? files[0] : string.Join(" ", files.Select(f => "\"" + f + "\""));
                Click(form, "Open");
            }
            else
                Click(form, (string)answer);
        }

        public static void Click(Form form, string text)
        {
            form.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick();
        }

        public void Dispose()
        {
            stop = true;
            watcher.Join();
        }
    }
}
