using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VirtualCamera.Tests
{
    /// <summary>
    /// Drives the program's forms as a user would: private handlers and controls are reached by
    /// name, and the modal dialogs that a step opens are answered in turn.
    /// </summary>
    static class Ui
    {
        private const BindingFlags ALL = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static object Call(object theTarget, string theMethod, params object[] theArgs)
        {
            Type type = theTarget as Type ?? theTarget.GetType();
            MethodInfo method = type.GetMethods(ALL).First(m => m.Name == theMethod && m.GetParameters().Length == theArgs.Length);
            try
            {
                return method.Invoke(theTarget is Type ? null : theTarget, theArgs);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        public static T Get<T>(object theTarget, string theField)
        {
            return (T)Field(theTarget, theField).GetValue(theTarget);
        }

        public static void Set(object theTarget, string theField, object theValue)
        {
            Field(theTarget, theField).SetValue(theTarget, theValue);
        }

        private static FieldInfo Field(object theTarget, string theField)
        {
            for (Type type = theTarget.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(theField, ALL);
                if (field != null)
                    return field;
            }
            throw new MissingFieldException(theField);
        }

        /// <summary>
        /// Clicks the button whose text, without its mnemonic, starts with the given text, after
        /// checking that its centre lies inside its form, where a user can click it.
        /// </summary>
        public static void Click(Control theRoot, string theText)
        {
            Button button = All(theRoot).OfType<Button>().First(b => b.Visible && b.Text.Replace("&", "").StartsWith(theText));
            Assert.True(button.Enabled, theText + " is disabled");
            Form form = button.FindForm();
            Point centre = new Point(button.Width / 2, button.Height / 2);
            Assert.True(form.ClientRectangle.Contains(form.PointToClient(button.PointToScreen(centre))), theText + " lies outside " + form.GetType().Name);
            button.PerformClick();
        }

        public static IEnumerable<Control> All(Control theRoot)
        {
            foreach (Control child in theRoot.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child))
                    yield return grandChild;
            }
        }

        /// <summary>
        /// The text that a message box shows.
        /// </summary>
        public static string Message(Form theBox)
        {
            for (Type type = theBox.GetType(); type != null; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(ALL).Where(f => f.FieldType == typeof(string)))
                {
                    string value = (string)field.GetValue(theBox);
                    if (!string.IsNullOrEmpty(value) && value != theBox.Text)
                        return value;
                }
            }
            return null;
        }

        /// <summary>
        /// Runs the message loop until the condition holds, failing after the given seconds.
        /// </summary>
        public static void WaitFor(Func<bool> theCondition, int theSeconds)
        {
            DateTime end = DateTime.Now.AddSeconds(theSeconds);
            while (!theCondition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        private static int myDepth;

        /// <summary>
        /// Runs the step; each modal dialog that it opens is handed to the next handler, which
        /// must close it. Dialogs open before the step, and the connecting box that closes
        /// itself, are left alone; a step run inside a handler answers its own dialogs. Returns
        /// the dialogs in the order they opened.
        /// </summary>
        public static List<Form> WithDialogs(Action theStep, params Action<Form>[] theHandlers)
        {
            List<Form> before = Application.OpenForms.Cast<Form>().ToList();
            List<Form> seen = new List<Form>();
            Queue<Action<Form>> handlers = new Queue<Action<Form>>(theHandlers);
            Exception failure = null;
            int depth = ++myDepth;
            Timer timer = new Timer() { Interval = 50 };
            timer.Tick += delegate
            {
                if (depth != myDepth)
                    return;
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible
                    && !before.Contains(f) && !seen.Contains(f) && !(f is VirtualCamera.UI.ConnectingToCameraForm));
                if (dialog == null)
                    return;
                seen.Add(dialog);
                if (handlers.Count == 0)
                {
                    dialog.Close();
                    return;
                }
                // Posted, so that dialogs the handler opens in turn are answered by later ticks.
                // A failing handler closes its dialog and fails the step afterwards.
                Action<Form> handler = handlers.Dequeue();
                dialog.BeginInvoke((Action)delegate
                {
                    try
                    {
                        handler(dialog);
                    }
                    catch (Exception e)
                    {
                        failure = failure ?? e;
                        dialog.Close();
                    }
                });
            };
            System.Threading.ThreadExceptionEventHandler onError = (theSender, theArgs) => failure = failure ?? theArgs.Exception;
            Application.ThreadException += onError;
            timer.Start();
            try
            {
                theStep();
            }
            finally
            {
                timer.Dispose();
                myDepth--;
                Application.ThreadException -= onError;
            }
            if (failure != null)
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw();
            Assert.Empty(handlers);
            return seen;
        }
    }
}
