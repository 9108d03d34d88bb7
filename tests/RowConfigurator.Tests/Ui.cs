/*
 * All window work is marshalled through Invoke onto one STA thread created on first use. That
 * thread's message loop also runs a 100 ms timer that answers modal dialogs with the static
 * Messages, MessageAnswer, FileToOpen and OnDialog settings. Get, Set and Call reach private
 * fields, methods and handlers by reflection. Open resets the answer state, while tests restore
 * FileToOpen themselves and end with Close; since these statics are shared, tests must not run in
 * parallel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Device = RowDevice.RowDevice;

namespace RowConfigurator.Tests
{
    /// <summary>
    /// Runs the program's windows on one UI thread (its single-instance mutex belongs to a thread)
    /// and answers their modal dialogs as a user would.
    /// </summary>
    internal static class Ui
    {
        /// <summary>
        /// Reaches public and private, instance and static members alike.
        /// </summary>
        private const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        /// <summary>
        /// Hidden control created on the UI thread; its Invoke is how other threads run code there.
        /// </summary>
        private static Control marshal;
        /// <summary>
        /// Set while AnswerDialogs runs, so a timer tick inside a dialog it opened cannot re-enter
        /// it.
        /// </summary>
        private static bool answering;

        // Texts of the message boxes shown, and how to answer them and the other dialogs
        public static readonly List<string> Messages = new List<string>();
        public static string MessageAnswer = "Yes";
        public static string FileToOpen;
        public static Action<Form> OnDialog;

        /// <summary>
        /// Returns the marshalling control and starts the UI thread on the first call; the lock,
        /// taken on Messages, guards only the check.
        /// </summary>
        private static Control UiThread()
        {
            lock (Messages)
            {
                if (marshal != null)
                    return marshal;
            }
            // The caller waits until the control exists, since Invoke needs its handle.
            var ready = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                marshal = new Control();
                marshal.CreateControl();
                // The timer lives on the UI thread, so it keeps ticking in the nested message loop
                // a modal dialog runs while a caller's Invoke is still waiting.
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) => AnswerDialogs();
                timer.Start();
                ready.Set();
                // Message loop with no main form for the rest of the process; IsBackground keeps
                // the thread from holding the process open.
                Application.Run();
            });
            thread.IsBackground = true;
            // STA is required by WinForms controls and by common dialogs such as the open-file
            // dialog.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            return marshal;
        }

        public static T Run<T>(Func<T> f)
        {
            // Invoke waits until the delegate has run and passes its exception on, so a failed
            // assertion inside Run fails the test.
            return (T)UiThread().Invoke(f);
        }

        public static void Run(Action a)
        {
            UiThread().Invoke(a);
        }

        public static T Get<T>(object o, string name)
        {
            // A Type argument reads a static field; any other object, an instance field.
            var type = o as Type ?? o.GetType();
            return (T)type.GetField(name, Members).GetValue(o is Type ? null : o);
        }

        public static void Set(object o, string name, object value)
        {
            // Set and Call look only at the object's own type, so they need an instance.
            o.GetType().GetField(name, Members).SetValue(o, value);
        }

        public static object Call(object o, string name, params object[] args)
        {
            // args must match the method's parameters; event handlers take a sender and EventArgs.
            return o.GetType().GetMethod(name, Members).Invoke(o, args);
        }

        // A click on a control or menu item: its handler, on the UI thread
        public static void Click(object wnd, string handler)
        {
            Run(() => Call(wnd, handler, null, EventArgs.Empty));
        }

        public static bool WaitFor(Func<bool> condition, int seconds = 15)
        {
            // Polls every 100 ms, then checks once more after the deadline so a condition that
            // became true at the end still counts.
            var end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                if (condition())
                    return true;
                Thread.Sleep(100);
            }
            return condition();
        }

        public static MainWnd Open()
        {
            // A new window starts from default answers, so one test's settings do not carry into
            // the next; FileToOpen is left to each test's cleanup.
            Messages.Clear();
            MessageAnswer = "Yes";
            OnDialog = null;
            return Run(() =>
            {
                var wnd = new MainWnd();
                wnd.Show();
                return wnd;
            });
        }

        // A window connected over TCP/IP to the device stand-in
        public static MainWnd Connect(Device device, int address = 1, MainWnd wnd = null)
        {
            // An already open window, as in the calibration test, can be connected later.
            wnd = wnd ?? Open();
            Run(() =>
            {
                // Link type, endpoint and address are set before the connect handler runs.
                Get<ComboBox>(wnd, "commLinkType").SelectedIndex = 3;
                Get<MaskedTextBox>(wnd, "ipInput").Text = "127.0.0.1:" + device.Port;
                Get<NumericUpDown>(wnd, "commAddr").Value = address;
                Call(wnd, "btnConnect_Click", null, EventArgs.Empty);
            });
            return wnd;
        }

        public static void Close(MainWnd wnd)
        {
            // A window the program already closed, as after Exit, is left alone.
            if (Run(() => wnd.IsDisposed))
                return;
            Run(() =>
            {
                // A running read is stopped through the start button's handler, and disposal waits
                // until the worker no longer reports busy.
                if (Get<System.ComponentModel.BackgroundWorker>(wnd, "dataReadThread").IsBusy)
                    Call(wnd, "button_Start_Click", null, EventArgs.Empty);
            });
            WaitFor(() => !Run(() => Get<System.ComponentModel.BackgroundWorker>(wnd, "dataReadThread").IsBusy));
            Run(() => wnd.Dispose());
        }

        public static IEnumerable<Control> All(Control parent)
        {
            // Depth-first: each control comes before its children.
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (var child in All(c))
                    yield return child;
            }
        }

        private static void AnswerDialogs()
        {
            if (answering)
                return;
            answering = true;
            try
            {
                // Only modal forms are answered; the list is copied because pressing a button
                // closes forms and changes OpenForms.
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // A form with a msgbox_text field counts as the program's message box: its
                    // text is recorded and the button labelled MessageAnswer pressed, or the first
                    // button if none matches.
                    var text = form.GetType().GetField("msgbox_text", Members);
                    if (text != null)
                    {
                        Messages.Add(text.GetValue(form).ToString());
                        var button = All(form).OfType<Button>().FirstOrDefault(b => b.Text == MessageAnswer)
                            ?? All(form).OfType<Button>().First();
                        button.PerformClick();
                    }
                    else if (form.GetType().Name == "DialogForm" && FileToOpen != null)
                    {
                        // The file dialog's editable combo box takes the path, then Open is
                        // pressed.
                        All(form).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = FileToOpen;
                        All(form).OfType<Button>().First(b => b.Text == "Open").PerformClick();
                    }
                    else if (OnDialog != null)
                    {
                        // Any other modal form goes to OnDialog on every tick while it stays open,
                        // so the callback must handle repeated calls.
                        OnDialog(form);
                    }
                }
            }
            finally
            {
                answering = false;
            }
        }
    }
}
