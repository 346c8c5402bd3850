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
                    if (!form.Modal || seen.Contains(form))
                        continue;
                    object answer;
                    seen.Add(form);
                    lock (answers)
                    {
                        if (answers.Count == 0)
                        {
                            form.BeginInvoke((MethodInvoker)(() =>
                            {
                                Unexpected.Add(form.Text + ": " + string.Join(" ", form.Controls.OfType<Control>().Select(c => c.Text)));
                                form.Close();
                            }));
                            continue;
                        }
                        answer = answers.Dequeue();
                    }
                    form.BeginInvoke((MethodInvoker)(() => Give(form, answer)));
                }
            }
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
