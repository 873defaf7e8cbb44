using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NettoyeurAppData.Tests
{
    /// <summary>
    /// Runs a test body against a Form1 shown on its own UI thread, as Program.Main builds it,
    /// and closes the window when the body ends.
    /// </summary>
    static class Ui
    {
        static Ui() => ApplicationConfiguration.Initialize();

        public static void Run(Func<Form1, Task> body)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                var form = new Form1();
                form.Shown += async (sender, e) =>
                {
                    try { await body(form); }
                    catch (Exception ex) { error = ex; }
                    form.Close();
                };
                Application.Run(form);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromMinutes(2)), "the window did not close");
            if (error != null) throw new Exception(error.Message, error);
        }

        public static Control Find(this Form1 form, string name) => form.Controls.Find(name, true)[0];
    }
}
