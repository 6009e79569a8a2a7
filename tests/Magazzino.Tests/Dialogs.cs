/*
 * Runs an action while a WinForms timer, every 100 ms, closes each modal form in
 * Application.OpenForms and records its text. A modal form runs its own message loop, so the timer
 * keeps ticking even while the action is blocked showing it. The assembly attribute runs tests one
 * at a time, which keeps the shared configuration and open windows from mixing between tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Magazzino.Tests
{
    // closes the modal windows (message boxes, dialogs) that the code opens while an action runs,
    // and returns what each one said
    public static class Dialogs
    {
        public static List<string> CloseModals(Action action)
        {
            List<string> seen = new List<string>();
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // ToList takes a snapshot, because closing a form changes OpenForms during the
                // loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    seen.Add(TextOf(form));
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
                // Stopping in finally keeps the timer from closing windows of later code when the
                // action throws.
                timer.Stop();
                timer.Dispose();
            }
            return seen;
        }

        /// <summary>
        /// Joins the caption with every string field declared on the form's own classes below Form,
        /// so caption "T" with one field "m" gives "T|m"; a plain Form gives only its caption.
        /// </summary>
        private static string TextOf(Form form)
        {
            string text = form.Text;
            for (Type type = form.GetType(); type != typeof(Form); type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    if (field.FieldType == typeof(string))
                        text += "|" + field.GetValue(form);
            return text;
        }
    }
}
