/*
 * Starts the program. It loads the settings file next to the executable, opens the databases and
 * builds the main window with one draggable view. It then picks a cell tower or NMEA locator
 * according to the UseCelltower setting and sends its data to the main window. The locator is
 * opened on a background thread once the window is first shown and closed when the window closes;
 * the databases close after the message loop ends.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Jaltevik.Geocaching;
using Jaltevik.Locator;
using Jaltevik.Views;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Geocaching.Tests")]

namespace Jaltevik
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            Config.Load(Path.Combine(folder, "Geocaching.settings"));
            Database.Open(folder);
            Groundspeak.GS_LIVE_URL = Config.GetString("LiveApiUrl");

            TabContainerView mainView = new TabContainerView();
            DraggableViewPanel panel = new DraggableViewPanel(mainView);
            mainView.AddView(panel);
            mainView.ShowView(panel);

            // The cast gives both branches of the conditional a common type.
            Locator.Locator locator = Config.GetBool("UseCelltower") ? (Locator.Locator)new CelltowerLocator() : new NmeaLocator();
            locator.LocationDataReceived += mainView.OnLocationDataReceived;
            locator.ConnectionString = Config.GetString("GpsConnection");
            // The port is looked for and opened in the background, so the window shows at once.
            mainView.Shown += delegate
            {
                Thread opener = new Thread(delegate()
                {
                    // With no GpsConnection set, Scan searches for a port first; if it finds none,
                    // Open is never called.
                    if (locator.ConnectionString != "" || locator.Scan())
                        locator.Open();
                });
                opener.IsBackground = true;
                opener.Start();
            };
            mainView.FormClosed += delegate { locator.Close(); };

            Application.Run(mainView);
            Database.Close();
        }
    }
}
