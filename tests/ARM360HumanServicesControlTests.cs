using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ARM360.Extensions.HumanServices;
using ARM360.Interfaces;
using ARM360.SyncManager;
using ESRI.ArcGIS.Mobile;
using ESRI.ArcGIS.Mobile.WinForms;
using Xunit;

// All tests share one settings file on disk and the synchronizer's registrations.
public class ARM360HumanServicesControlTests : IDisposable
{
    private static readonly string SettingsPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ARM360.Extensions.HumanServices.config");
    private static readonly string ShippedSettings = File.ReadAllText(SettingsPath);

    public void Dispose()
    {
        File.WriteAllText(SettingsPath, ShippedSettings);
    }

    // Creates the panel as a host does: a map and caches set.
    private static IARM360Actions CreatePanel(Map map = null, List<MobileCache> caches = null)
    {
        IARM360Actions panel = new ARM360HumanServicesControl();
        panel.Map = map ?? new Map();
        panel.MobileCaches = caches ?? new List<MobileCache> { new MobileCache() };
        return panel;
    }

    private static ExtensionConfiguration AppConfig()
    {
        return new ExtensionConfiguration { GeneralConfiguration = { URL = "http://localhost:9000/app", SyncInterval = "30" } };
    }

    // Runs the action, closes every message box it shows, and returns their captions.
    private static List<string> CloseMessageBoxes(Action action)
    {
        var captions = new List<string>();
        using (var timer = new Timer { Interval = 50 })
        {
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().ToList())
                {
                    captions.Add(box.Text);
                    box.Close();
                }
            };
            timer.Start();
            action();
        }
        return captions;
    }

    [Fact]
    public void Initialize_WithShippedSettings_RegistersItsSync_AndShutdownRemovesIt()
    {
        var map = new Map();
        var caches = new List<MobileCache> { new MobileCache() };
        IARM360Actions panel = CreatePanel(map, caches);

        Assert.Empty(CloseMessageBoxes(() => panel.Initialize(AppConfig())));

        var added = MobileSynchronizer.Registrations.Single(r => r.Value.Map == map);
        Assert.Equal("http://localhost:8080/sync", added.Value.URL);
        Assert.Equal(5, added.Value.SyncInterval);
        Assert.Same(caches, added.Value.Caches);
        panel.Shutdown();
        Assert.False(MobileSynchronizer.Registrations.ContainsKey(added.Key));
    }
}
