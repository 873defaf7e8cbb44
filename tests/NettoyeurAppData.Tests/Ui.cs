using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NettoyeurAppData.Tests
{
    /// <summary>
    /// Runs each test body against a Form1 shown on one UI thread that lives as long as the tests
    /// (Mono's Windows Forms posts async continuations to the first UI thread only), and closes
    /// the window when the body ends.
    /// </summary>
    static class Ui
    {
        static readonly Control uiThread;

        static Ui()
        {
            // The UI thread may not touch Ui's static fields before this constructor ends.
            var ready = new TaskCompletionSource<Control>();
            var thread = new Thread(() =>
            {
                ApplicationConfiguration.Initialize();
                var control = new Control();
                control.CreateControl();
                ready.SetResult(control);
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            uiThread = ready.Task.Result;
        }

        public static void Run(Func<Form1, Task> body)
        {
            var done = new TaskCompletionSource<bool>();
            uiThread.BeginInvoke((Action)(() =>
            {
                var form = new Form1();
                form.Shown += async (sender, e) =>
                {
                    try { await body(form); done.SetResult(true); }
                    catch (Exception ex) { done.SetException(ex); }
                    form.Close();
                };
                form.Show();
            }));
            Assert.True(done.Task.Wait(TimeSpan.FromMinutes(2)), "the test did not end");
        }

        /// <summary>Answers every message box with answer and keeps "title|text" of each.</summary>
        public static List<string> Answer(Form1 form, DialogResult answer)
        {
            var messages = new List<string>();
            form.showMessage = (text, title, buttons, icon) =>
            {
                messages.Add(title + "|" + text);
                return answer;
            };
            return messages;
        }

        public static Control Find(this Form1 form, string name) => form.Controls.Find(name, true)[0];
    }
}
