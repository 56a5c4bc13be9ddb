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

        public static void Click(object owner, string name)
        {
            object item = Get<object>(owner, name);
            if (item is ToolStripItem)
                ((ToolStripItem)item).PerformClick();
            else
                ((Button)item).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Runs the action; each modal dialog that opens meanwhile is handed in turn to the next
        /// answer (a dialog beyond them is cancelled). Returns what each dialog said.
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
                    if (!form.Modal || !form.Visible || !seen.Add(form))
                        continue;
                    said.Add(Said(form));
                    if (said.Count <= answers.Length)
                        answers[said.Count - 1](form);
                    else
                        form.DialogResult = DialogResult.Cancel;
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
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

        /// <summary>Types the text into the dialog's text box, or a file dialog's file name box, and presses OK or Open.</summary>
        public static Action<Form> Type(string text)
        {
            return form =>
            {
                var fileDialog = form.GetType().Name == "DialogForm" ? Get<FileDialog>(form, "owner") : null;
                if (fileDialog != null)
                {
                    Get<ComboBox>(fileDialog, "fileNameComboBox").Text = text;
                    Get<Button>(fileDialog, "openSaveButton").PerformClick();
                    return;
                }
                form.Controls.OfType<TextBox>().Single().Text = text;
                form.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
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
