using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Zeitplaner.Tests
{
    /// <summary>
    /// Answers the modal dialogs and message boxes that a command of the program shows: a timer
    /// hands each open modal form to the answer while the command runs.
    /// </summary>
    internal static class Dialogs
    {
        private static readonly FieldInfo _messageText = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic).GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);

        public static T Answer<T>(Func<T> action, Action<Form> answer)
        {
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.DialogResult == DialogResult.None).ToList())
                        answer(f);
                };
                timer.Start();
                return action();
            }
        }

        public static void Answer(Action action, Action<Form> answer)
        {
            Answer(() => { action(); return true; }, answer);
        }

        /// <summary>
        /// The text of a message box (Mono's MessageBoxForm), null for any other form.
        /// </summary>
        public static string MessageText(Form form)
        {
            return _messageText.DeclaringType.IsInstanceOfType(form) ? (string)_messageText.GetValue(form) : null;
        }

        /// <summary>
        /// Runs the command, answers each message box with result and keeps its text.
        /// </summary>
        public static List<string> Messages(Action command, DialogResult result = DialogResult.Cancel)
        {
            List<string> messages = new List<string>();
            Answer(command, box =>
            {
                string text = MessageText(box);
                if (text == null)
                    return;
                messages.Add(text);
                box.DialogResult = result;
            });
            return messages;
        }
    }
}
