using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace PDFWatermark.Tests
{
    /// <summary>Drives the program's window the way a user does: clicks, typing and answers to its dialogs.</summary>
    static class Ui
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, Any);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>Clicks the button or menu item; a dialog that it opens and no answer expects fails the test.</summary>
        public static void Click(object owner, string name)
        {
            object item = Get<object>(owner, name);
            Action click = item is ToolStripItem ? (Action)((ToolStripItem)item).PerformClick : ((Button)item).PerformClick;
            if (watching)
                click();
            else
                Dialogs(click);
            Application.DoEvents();
        }

        static bool watching;

        /// <summary>
        /// Runs the action; each modal dialog that opens meanwhile is handed in turn to the next answer.
        /// A dialog beyond them is cancelled with every dialog still open, and then the call fails.
        /// Returns what each dialog said.
        /// </summary>
        public static List<string> Dialogs(Action action, params Action<Form>[] answers)
        {
            var said = new List<string>();
            var seen = new HashSet<Form>();
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!form.Modal || !form.Visible)
                        continue;
                    if (seen.Add(form))
                    {
                        said.Add(Said(form));
                        if (said.Count <= answers.Length)
                            form.BeginInvoke(answers[said.Count - 1], form);
                    }
                    if (said.Count > answers.Length)
                        form.DialogResult = DialogResult.Cancel;
                }
            };
            timer.Start();
            watching = true;
            try
            {
                action();
            }
            finally
            {
                watching = false;
                timer.Dispose();
            }
            if (said.Count > answers.Length)
                throw new InvalidOperationException("A dialog that no answer expects: " + string.Join(" / ", said));
            return said;
        }

        static string Said(Form form)
        {
            var message = form.GetType().GetField("msgbox_text", Any);
            if (message != null)
                return (string)message.GetValue(form);
            return string.Join("|", new[] { form.Text }.Concat(form.Controls.Cast<Control>().Select(c => c.Text)));
        }

        public static Action<Form> Reply(DialogResult result)
        {
            return form => form.DialogResult = result;
        }

        /// <summary>Types the text into the dialog's text box and presses OK.</summary>
        public static Action<Form> Type(string text)
        {
            return form =>
            {
                form.Controls.OfType<TextBox>().Single().Text = text;
                form.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            };
        }

        /// <summary>
        /// Chooses the files in a file dialog as a user does, whatever folder it opens in:
        /// types their folder and presses Open, then types their quoted names and presses Open.
        /// </summary>
        public static Action<Form> Files(params string[] paths)
        {
            return form =>
            {
                var dialog = Get<FileDialog>(form, "owner");
                foreach (string text in new[] { Path.GetDirectoryName(paths[0]), string.Join(" ", paths.Select(p => "\"" + Path.GetFileName(p) + "\"")) })
                {
                    Get<ComboBox>(dialog, "fileNameComboBox").Text = text;
                    Get<Button>(dialog, "openSaveButton").PerformClick();
                }
            };
        }

        /// <summary>The lines the browser stand-in has been asked to open, waiting up to 10 s for the count.</summary>
        public static string[] Browsed(string log, int count)
        {
            for (int i = 0; i < 100 && (!File.Exists(log) || File.ReadAllLines(log).Length < count); i++)
                Thread.Sleep(100);
            return File.Exists(log) ? File.ReadAllLines(log) : new string[0];
        }
    }
}
