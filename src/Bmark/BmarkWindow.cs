/*
 * Starts the program by creating the window, handing it to BmarkApplication and loading plugins,
 * and only then running the WPF message loop with that window.
 */
namespace Bmark
{
    using System;
    using System.Windows;
    using Bmark.AppDomain;
    using Bmark.PluginSDK;

    public class BmarkWindow : Window, IBmarkWindow
    {
        /// <summary>
        /// WPF needs the entry thread to be single-threaded apartment, so creating the Window would
        /// fail without this attribute.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            var window = new BmarkWindow();
            var application = new BmarkApplication(window);
            application.LoadPlugins();
            new Application().Run(window);
        }
    }
}
