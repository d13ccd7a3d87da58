/*
 * Sets process-wide visual-style, text-rendering and DPI defaults, which must run before Main
 * creates the first window.
 */
namespace SystemIconInstaller;

static class ApplicationConfiguration
{
    public static void Initialize()
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
#if NETCOREAPP
        Application.SetHighDpiMode(HighDpiMode.SystemAware);
#endif
    }
}
