using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FENRATRA.common;

namespace FENRATRA.Tests
{
    /// <summary>
    /// Answers the dialogs that open on this thread, newest first, each with the next answer, or
    /// closes it when none is left. Seen holds the dialogs' titles. An answer runs after the timer's
    /// tick, so a dialog it opens (a message box) is answered in turn.
    /// </summary>
    internal sealed class Dialogs : IDisposable
    {
        private readonly Queue<Action<Form>> _answers;
        private readonly Timer _timer = new Timer { Interval = 100 };

        /// <summary>
        /// Types the next PIN into eCardPassword and presses OK; closes any other dialog, or
        /// eCardPassword when the next PIN is null.
        /// </summary>
        public Dialogs(params string[] pins)
            : this(pins.Select(pin => (Action<Form>)(form =>
            {
                if (form is eCardPassword && pin != null)
                {
                    form.Controls["PinCode"].Text = pin;
                    ((Button)form.Controls["saveButton"]).PerformClick();
                }
                else
                {
                    form.Close();
                }
            })))
        {
        }

        public Dialogs(IEnumerable<Action<Form>> answers)
        {
            _answers = new Queue<Action<Form>>(answers);
            _timer.Tick += delegate
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.DialogResult == DialogResult.None && f.Modal);
                if (form == null || Busy)
                    return;
                Busy = true;
                Seen.Add(form.Text);
                Action<Form> answer = _answers.Count > 0 ? _answers.Dequeue() : f => f.Close();
                form.BeginInvoke(new Action(() =>
                {
                    Busy = false;
                    answer(form);
                }));
            };
            _timer.Start();
        }

        /// <summary>
        /// The answers to the dialogs, in the order they open.
        /// </summary>
        public static Dialogs Answer(params Action<Form>[] answers)
        {
            return new Dialogs(answers);
        }

        private bool Busy { get; set; }

        public List<string> Seen { get; } = new List<string>();

        /// <summary>
        /// Fills the named text boxes of the dialog (name, text, name, text ...) and presses its button.
        /// </summary>
        public static Action<Form> Press(string button, params string[] texts)
        {
            return form =>
            {
                for (int i = 0; i < texts.Length; i += 2)
                {
                    form.Controls.Find(texts[i], true)[0].Text = texts[i + 1];
                }
                ((Button)form.Controls.Find(button, true)[0]).PerformClick();
            };
        }

        public void Dispose()
        {
            _timer.Dispose();
        }
    }
}
