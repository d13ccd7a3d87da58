/*
 * Entry point: applies the shared Windows Forms defaults, then runs Form1 until it closes.
 */
namespace SystemIconInstaller
{
    internal static class Program
    {
        
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on its UI thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // To customize application configuration such as set high DPI settings or default font,
            // see https://aka.ms/applicationconfiguration.
            ApplicationConfiguration.Initialize();
            Application.Run(new Form1());
        }
    }
}
