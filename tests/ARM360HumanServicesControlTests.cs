/*
 * xUnit tests that drive ARM360HumanServicesControl only through IARM360Actions, as a host does,
 * and check what it registers with MobileSynchronizer, which message boxes it shows, its licence
 * lock, its toolbar, Order and how it describes itself. Tests rewrite the settings file beside the
 * test assembly, and Dispose puts the shipped text back after each one. Registrations are static,
 * so a test finds its own entry by the Map it passed in, or compares counts before and after.
 * Every Initialize runs through CloseMessageBoxes, so a message box cannot block the run.
 */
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
    /// <summary>
    /// Read once, when the class is first used and before any test rewrites the file.
    /// </summary>
    private static readonly string ShippedSettings = File.ReadAllText(SettingsPath);

    public void Dispose()
    {
        // xUnit disposes each test's instance, so every test starts from the shipped settings,
        // which the first test's 8080 URL and interval of 5 rely on.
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

    // Writes a settings file with that GeneralConfiguration and version (none when null).
    private static void WriteSettings(string generalConfiguration, string version = "1.0")
    {
        // With a null version the ExtensionInfo element is left out entirely, which is the
        // missing-version case.
        string extensionInfo = version == null ? "" : "<ExtensionInfo><Version>" + version + "</Version></ExtensionInfo>";
        File.WriteAllText(SettingsPath, "<ExtensionConfiguration>" + extensionInfo + "<GeneralConfiguration>" + generalConfiguration + "</GeneralConfiguration></ExtensionConfiguration>");
    }

    private static ExtensionConfiguration AppConfig()
    {
        // These values differ from the shipped file's, so a test can tell which source a
        // registration took its URL and interval from.
        return new ExtensionConfiguration { GeneralConfiguration = { URL = "http://localhost:9000/app", SyncInterval = "30" } };
    }

    // Initializes the panel with the application's settings and returns the captions of the message boxes shown.
    private static List<string> Initialize(IARM360Actions panel)
    {
        return CloseMessageBoxes(() => panel.Initialize(AppConfig()));
    }

    private static ToolStripButton HSButton(IARM360Actions panel)
    {
        // If either control is renamed, this lookup returns null and the caller fails with a
        // NullReferenceException.
        return (ToolStripButton)((ToolStrip)panel.Content.Controls["toolStrip1"]).Items["HSButton"];
    }

    // Runs the action, closes every message box it shows, and returns their captions.
    private static List<string> CloseMessageBoxes(Action action)
    {
        var captions = new List<string>();
        // A Windows Forms timer ticks only while messages are pumped, as the modal loop of a
        // message box does. When the action shows no box, it never ticks and the list stays empty.
        using (var timer = new Timer { Interval = 50 })
        {
            timer.Tick += delegate
            {
                // OpenForms is copied first because Close removes the form from that collection.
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

        Assert.Empty(Initialize(panel));

        // Matching on the Map reference picks this panel's entry out of any entries left by other
        // tests.
        var added = MobileSynchronizer.Registrations.Single(r => r.Value.Map == map);
        Assert.Equal("http://localhost:8080/sync", added.Value.URL);
        Assert.Equal(5, added.Value.SyncInterval);
        Assert.Same(caches, added.Value.Caches);
        panel.Shutdown();
        Assert.False(MobileSynchronizer.Registrations.ContainsKey(added.Key));
    }

    [Fact]
    public void Initialize_SettingsWithoutURL_RegistersTheApplicationsURLAndInterval()
    {
        WriteSettings("<SyncInterval>7</SyncInterval>");
        var map = new Map();

        // The file gives an interval of 7 but no URL, and the registration takes both values, the
        // URL and 30, from the application's settings.
        Assert.Empty(Initialize(CreatePanel(map)));

        var added = MobileSynchronizer.Registrations.Values.Single(r => r.Map == map);
        Assert.Equal("http://localhost:9000/app", added.URL);
        Assert.Equal(30, added.SyncInterval);
    }

    [Theory]
    [InlineData("")]
    [InlineData("<URL>http://localhost:8080/sync</URL><SyncInterval>soon</SyncInterval>")]
    public void Initialize_SyncIntervalMissingOrNotANumber_RegistersNothing_AndShutdownRemovesNothing(string generalConfiguration)
    {
        // Another live registration is present, so a Shutdown that removed anything at all would
        // lower the count.
        IARM360Actions other = CreatePanel();
        Initialize(other);
        int registered = MobileSynchronizer.Registrations.Count;
        WriteSettings(generalConfiguration);
        IARM360Actions panel = CreatePanel();

        Assert.Empty(Initialize(panel));
        panel.Shutdown();

        Assert.Equal(registered, MobileSynchronizer.Registrations.Count);
        other.Shutdown();
    }

    [Fact]
    public void Initialize_UnreadableSettings_ShowsTheError_AndRegistersNothing()
    {
        File.WriteAllText(SettingsPath, "not a settings file");
        int registered = MobileSynchronizer.Registrations.Count;

        // The error box is expected to have an empty caption.
        Assert.Equal(new[] { "" }, Initialize(CreatePanel()));
        Assert.Equal(registered, MobileSynchronizer.Registrations.Count);
    }

    [Fact]
    public void Settings_VersionMismatch_WarnsOncePerPanel()
    {
        WriteSettings("<SyncInterval>5</SyncInterval>", "2.5");
        IARM360Actions panel = CreatePanel();

        List<string> captions = Initialize(panel);
        // Order has to read the settings again, and the captions must still hold just one warning.
        // With no Order element the value is 0, which gives -1.
        captions.AddRange(CloseMessageBoxes(() => Assert.Equal(-1, panel.Order)));

        Assert.Equal(new[] { "ARM360 Configuration Warning" }, captions);
    }

    [Theory]
    [InlineData("1.0.3")]
    [InlineData(null)]
    public void Settings_MatchingOrMissingVersion_DoesNotWarn(string version)
    {
        WriteSettings("<SyncInterval>5</SyncInterval>", version);

        Assert.Empty(Initialize(CreatePanel()));
    }

    [Fact]
    public void Licence_UnlicensedPanelLocksUnderItsNotice_AndStillRegistersSync_LicensedHidesIt()
    {
        var map = new Map();
        IARM360Actions unlicensed = CreatePanel(map);
        unlicensed.LicenseType = ARM360LicenseClass.APP_LICENSE_TYPE.UNLICENSED;

        Assert.Equal(new[] { "ARM360 License" }, Initialize(unlicensed));

        Control label = unlicensed.Content.Controls["UnlicensedLabel"];
        Assert.False(unlicensed.Content.Controls["toolStrip1"].Enabled);
        Assert.True(label.Visible);
        Assert.True(label.Enabled);
        // Centred and then shifted 20 left: a panel 300 wide with a label 100 wide gives 150 - 50
        // - 20 = 80.
        Assert.Equal((unlicensed.Content.Width / 2) - (label.Width / 2) - 20, label.Left);
        Assert.Contains(MobileSynchronizer.Registrations.Values, r => r.Map == map);

        IARM360Actions licensed = CreatePanel();
        Initialize(licensed);
        Assert.False(licensed.Content.Controls["UnlicensedLabel"].Visible);
    }

    [Fact]
    public void HSButton_Click_ChecksItAndRaisesTheMessengersClick()
    {
        IARM360Actions panel = CreatePanel();
        Initialize(panel);
        int clicks = 0;
        EventHandler count = delegate { clicks++; };
        MessengerClass.HumanServicesClick += count;

        // A second click leaves the button checked, and each click raises the event once, so the
        // count reaches 2.
        HSButton(panel).PerformClick();
        HSButton(panel).PerformClick();

        // Removed before the asserts, so the handler never stays on the static event.
        MessengerClass.HumanServicesClick -= count;
        Assert.True(HSButton(panel).Checked);
        Assert.Equal(2, clicks);
    }

    [Fact]
    public void ToolStatus_ResetUnchecks_SetControlStatusMatchesTrimmedNameIgnoringCase()
    {
        IARM360Actions panel = CreatePanel();
        Initialize(panel);
        HSButton(panel).PerformClick();

        panel.ResetToolStatus();
        Assert.False(HSButton(panel).Checked);

        // Only tool strip items are matched: the strip's own name leaves the button enabled, while
        // " hsButton " matches after trimming and ignoring case.
        panel.SetControlStatus("toolStrip1", false);
        Assert.True(HSButton(panel).Enabled);
        panel.SetControlStatus(" hsButton ", false);
        Assert.False(HSButton(panel).Enabled);
    }

    [Fact]
    public void Order_PositiveSettingIsReturned_ZeroAndNegativeGiveMinusOne()
    {
        IARM360Actions panel = CreatePanel();
        Initialize(panel);

        // The file is written after Initialize, so each get of Order reads it again.
        WriteSettings("<Order>4</Order>");
        Assert.Equal(4, panel.Order);
        WriteSettings("<Order>0</Order>");
        Assert.Equal(-1, panel.Order);
        WriteSettings("<Order>-2</Order>");
        Assert.Equal(-1, panel.Order);
    }

    [Fact]
    public void DescribesItself_ImageFromTheResources_AndItsOwnAssemblysFileName()
    {
        IARM360Actions panel = CreatePanel();
        Initialize(panel);

        Assert.Equal(new System.Drawing.Size(16, 16), panel.DisplayImage.Size);
        Assert.Equal("ARM360.Extensions.HumanServices.dll", panel.FileName);
    }
}
