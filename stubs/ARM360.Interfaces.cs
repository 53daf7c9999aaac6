// Stand-in for the host client's ARM360.Interfaces, which can't be had: the interface that a host
// drives an extension through, its licence message, its settings file and its messenger.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using ESRI.ArcGIS.Mobile;
using ESRI.ArcGIS.Mobile.FeatureCaching;

namespace ARM360.Interfaces
{
    public interface IARM360Actions
    {
        ARM360LicenseClass.APP_LICENSE_TYPE LicenseType { set; }
        void Initialize(ExtensionConfiguration arm360AppConfig);
        void Shutdown();
        UserControl Content { get; }
        string ControlName { get; }
        string FileName { get; }
        string Version { get; }
        string DisplayText { get; }
        int Order { get; }
        System.Drawing.Image DisplayImage { get; }
        List<string> MapLayers { get; }
        ESRI.ArcGIS.Mobile.WinForms.Map Map { set; }
        List<MobileCache> MobileCaches { set; }
        void ResetToolStatus();
        void SetControlStatus(string controlName, bool enabled);
        void ExecuteCommand(string command);
        void EditFeature(FeatureDataRow ftrDataRow);
    }

    public class ARM360LicenseClass
    {
        public enum APP_LICENSE_TYPE { LICENSED, UNLICENSED }

        public static void ShowFreeRestrictionMessage(Control control)
        {
            MessageBox.Show(control, "These tools need a licence. Contact your application administrator to activate them.",
                "ARM360 License", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

    // An extension's settings, as its XML settings file holds them.
    public class ExtensionConfiguration
    {
        public GeneralConfigurationSettings GeneralConfiguration { get; set; } = new GeneralConfigurationSettings();
        [XmlArrayItem("Layer")]
        public List<string> Layers { get; set; } = new List<string>();
        public ExtensionInfoSettings ExtensionInfo { get; set; } = new ExtensionInfoSettings();

        // Reads the settings file of that name in the program's own folder.
        public ExtensionConfiguration GetConfiguration(string fileName)
        {
            using (FileStream file = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName)))
            {
                return (ExtensionConfiguration)new XmlSerializer(typeof(ExtensionConfiguration)).Deserialize(file);
            }
        }
    }

    public class GeneralConfigurationSettings
    {
        public string URL { get; set; }
        // Text as the file holds it: missing (null), or not a number.
        public string SyncInterval { get; set; }
        public int Order { get; set; }
    }

    public class ExtensionInfoSettings
    {
        public string Version { get; set; }
        public string ConfigFileName { get; set; }
        public string FileName { get; set; }
    }

    public static class MessengerClass
    {
        public static event EventHandler HumanServicesClick;

        // Passes a click on the Human Services button to whatever in the host subscribed.
        public static void HumanServicesClickEvent()
        {
            HumanServicesClick?.Invoke(null, EventArgs.Empty);
        }
    }
}
