/*
 * Test helper: shows Form1 as the program does, answers its modal dialogs, reaches its controls and
 * handlers, and pumps the message loop until received text has arrived.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZaldaTro.Tests
{
    class Terminal : IDisposable
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        public static readonly string SettingsFile = Application.StartupPath + "/Settings.term";
        public readonly Form1 Form = new Form1();

        /// <summary>
        /// Writes settings (or removes the file when null) and shows the form, answering the
        /// disclaimer with the given button.
        /// </summary>
        public Terminal(string settings = null, string disclaimer = "Accept")
        {
            if (settings == null)
                File.Delete(SettingsFile);
            else
                File.WriteAllText(SettingsFile, settings);
            Answer(disclaimer);
            Form.Show();
        }

        public T Get<T>(string field)
        {
            return (T)typeof(Form1).GetField(field, Any).GetValue(Form);
        }

        /// <summary>
        /// Texts of a combo box's entries, in order.
        /// </summary>
        public string[] Items(string combo)
        {
            return Get<ComboBox>(combo).Items.Cast<object>().Select(o => o.ToString()).ToArray();
        }

        public object Call(string method, params object[] args)
        {
            try
            {
                return typeof(Form1).GetMethod(method, Any).Invoke(Form, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>
        /// Text of a control or a status bar item.
        /// </summary>
        public string Text(string field)
        {
            object item = Get<object>(field);
            return (string)item.GetType().GetProperty("Text").GetValue(item);
        }

        public void Click(string button)
        {
            Get<Button>(button).PerformClick();
        }

        /// <summary>
        /// Raises an event of a control through its On method, which reaches the handler that the
        /// Designer joined to it.
        /// </summary>
        public void Raise(string field, string method, EventArgs args)
        {
            object item = Get<object>(field);
            item.GetType().GetMethod(method, Any).Invoke(item, new object[] { args });
        }

        public void MouseUp(string control, MouseButtons button)
        {
            Raise(control, "OnMouseUp", new MouseEventArgs(button, 1, 0, 0, 0));
        }

        public void KeyDown(string control, Keys key)
        {
            Raise(control, "OnKeyDown", new KeyEventArgs(key));
        }

        /// <summary>
        /// Opens the connection list, picks the entry and presses Connect.
        /// </summary>
        public void Connect(string entry)
        {
            Raise("cmbConnection", "OnDropDown", EventArgs.Empty);
            Get<ComboBox>("cmbConnection").SelectedItem = entry;
            Click("btnConnect");
        }

        /// <summary>
        /// Types a line and presses Send.
        /// </summary>
        public void Send(string line)
        {
            Get<TextBox>("txtSend").Text = line;
            Click("btnSend");
        }

        /// <summary>
        /// Pumps the message loop until the condition holds or the seconds pass.
        /// </summary>
        public static bool Pump(Func<bool> until, double seconds = 10)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!until())
            {
                if (DateTime.Now > end)
                    return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        static readonly Queue<Tuple<string, string[]>> answers = new Queue<Tuple<string, string[]>>();
        static readonly HashSet<Form> answered = new HashSet<Form>();
        static System.Threading.Timer timer;
        /// <summary>
        /// The message or title of each dialog answered, in order.
        /// </summary>
        public static readonly List<string> Said = new List<string>();

        /// <summary>
        /// Queues an answer for the next modal dialog: its text fields get the texts in order,
        /// then the button with the given caption is clicked. Dialogs are looked for from a
        /// background timer and answered on their own thread, since some, such as the certificate
        /// prompt, open on a thread other than the form's.
        /// </summary>
        public static void Answer(string button, params string[] texts)
        {
            lock (answers)
            {
                answers.Enqueue(Tuple.Create(button, texts));
                if (timer == null)
                    timer = new System.Threading.Timer(AnswerDialog, null, 50, 50);
            }
        }

        static void AnswerDialog(object state)
        {
            Form dialog;
            Tuple<string, string[]> answer;
            lock (answers)
            {
                try
                {
                    dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && f.IsHandleCreated && !answered.Contains(f));
                }
                catch (InvalidOperationException)
                {
                    return;
                }
                if (dialog == null || answers.Count == 0)
                    return;
                answered.Add(dialog);
                answer = answers.Dequeue();
            }
            dialog.BeginInvoke((MethodInvoker)delegate
            {
                FieldInfo message = dialog.GetType().GetField("msgbox_text", Any);
                Said.Add(message != null ? (string)message.GetValue(dialog) : dialog.Text);
                Control[] fields = Controls(dialog).Where(c => c is TextBox || (c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown)).ToArray();
                for (int i = 0; i < answer.Item2.Length; i++)
                    fields[i].Text = answer.Item2[i];
                Controls(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == answer.Item1).PerformClick();
            });
        }

        public static IEnumerable<Control> Controls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in Controls(c))
                    yield return d;
            }
        }

        public void Dispose()
        {
            lock (answers)
                answers.Clear();
            Said.Clear();
            if (Get<Button>("btnConnect").Text == "Disconnect")
                Click("btnConnect");
            Form.Dispose();
        }
    }
}
