// Example host: does the host client's part, and no more, to load the Human Services panel
// through IARM360Actions.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ARM360.Extensions.HumanServices;
using ARM360.Interfaces;
using ARM360.SyncManager;
using ESRI.ArcGIS.Mobile;
using ESRI.ArcGIS.Mobile.WinForms;

/// <summary>
/// Opens the Human Services panel in a window of its own, driving it only through IARM360Actions as
/// a host client would.
/// </summary>
static class Program
{
    [STAThread]
    static void Main()
    {
        // The map and caches are set before Initialize, in the same order the tests' CreatePanel
        // uses.
        IARM360Actions extension = new ARM360HumanServicesControl();
        extension.Map = new Map();
        extension.MobileCaches = new List<MobileCache> { new MobileCache() };
        // No licence can be had here: the panel opens locked under its notice.
        extension.LicenseType = ARM360LicenseClass.APP_LICENSE_TYPE.UNLICENSED;
        MessengerClass.HumanServicesClick += delegate { Console.WriteLine("Human Services clicked"); };
        // The initializer fills the GeneralConfiguration that ExtensionConfiguration already
        // creates, and SyncInterval is given as text, the way the settings file holds it.
        var appConfig = new ExtensionConfiguration { GeneralConfiguration = { URL = "http://localhost:8080/app-sync", SyncInterval = "60" } };

        // Content is read before Initialize, so the window takes the panel's own size.
        var window = new Form { Text = extension.DisplayText, ClientSize = extension.Content.Size };
        extension.Content.Dock = DockStyle.Fill;
        window.Controls.Add(extension.Content);
        window.Load += delegate
        {
            // The unlicensed panel shows its licence box from here, while the window loads.
            extension.Initialize(appConfig);
            Console.WriteLine("Loaded {0} {1}: {2}, order {3}", extension.FileName, extension.Version, extension.ControlName, extension.Order);
            WriteSync("after Initialize");
        };
        window.FormClosed += delegate
        {
            // Shutdown removes the sync that Initialize registered, which the second WriteSync
            // shows.
            extension.Shutdown();
            WriteSync("after Shutdown");
        };
        Application.Run(window);
    }

    static void WriteSync(string when)
    {
        // Each key is the id that MobileSynchronizer.Add returned.
        Console.WriteLine("MobileSynchronizer {0}: {1} registered", when, MobileSynchronizer.Registrations.Count);
        foreach (var sync in MobileSynchronizer.Registrations)
            Console.WriteLine("  {0}: {1} every {2}", sync.Key, sync.Value.URL, sync.Value.SyncInterval);
    }
}
