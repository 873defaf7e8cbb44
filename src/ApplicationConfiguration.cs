using System.Windows.Forms;

namespace NettoyeurAppData
{
    internal static class ApplicationConfiguration
    {
        /// <summary>
        /// Must run before any window exists; otherwise the text-rendering call throws.
        /// </summary>
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
#if NET
            Application.SetHighDpiMode(HighDpiMode.SystemAware);
#endif
        }
    }
}
