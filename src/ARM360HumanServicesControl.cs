using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using ARM360.Interfaces;
using ESRI.ArcGIS.Mobile;
using ESRI.ArcGIS.Mobile.FeatureCaching;
using ARM360.SyncManager;

namespace ARM360.Extensions.HumanServices
{
    public partial class ARM360HumanServicesControl : UserControl,IARM360Actions
    {
        #region PRIVATE FIELDS FOR CLASS
        // get the mobiledatabase and mobilemap
        private ESRI.ArcGIS.Mobile.WinForms.Map _map;
        private List<MobileCache> _mobileCacheList;
        private string _syncID = string.Empty;
        private const string CONFIG_FILE_NAME = "ARM360.Extensions.HumanServices.config";
        private ARM360LicenseClass.APP_LICENSE_TYPE _licenseType = ARM360.Interfaces.ARM360LicenseClass.APP_LICENSE_TYPE.LICENSED;
        private bool showMessage = true;
        #endregion
        #region CONSTRUCTORS
        public ARM360HumanServicesControl()
        {
            InitializeComponent();
        }
        #endregion

        #region PRIVATE METHODS
        /// <summary>
        /// Turn on the Add Human Services Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HSButton_Click(object sender, EventArgs e)
        {
            HSButton.Checked = true;
            MessengerClass.HumanServicesClickEvent();
        }
        #endregion

        #region PUBLIC METHODS

        public ARM360LicenseClass.APP_LICENSE_TYPE LicenseType
        {
            set { _licenseType = value; }
        }
        // Initialize is called when the extension is loaded
        public void Initialize(ExtensionConfiguration arm360AppConfig)
        {
            try
            {
                // The license UI is set before sync is registered, so an unlicensed panel still
                // registers its map data for sync.
                SetUIForLicense();
                // Settings are read through Configuration, which rereads the settings file and can
                // show the version warning on the first read. If SyncInterval is null, it does not
                // parse, and then sync is not registered at all.
                string syncInterval = Configuration.GeneralConfiguration.SyncInterval;
                int result;
                // Sync is registered only when the extension's own SyncInterval parses as an
                // integer. If it does not, no sync ID is stored and Shutdown removes the empty ID.
                if (int.TryParse(syncInterval,out result))
                {
                    // An extension URL overrides the application's. In the fallback, both the URL
                    // and the interval come from the application settings, not the parsed
                    // interval.
                    if (!string.IsNullOrEmpty(Configuration.GeneralConfiguration.URL)) _syncID = MobileSynchronizer.Add(_mobileCacheList, this._map, Configuration.Layers, Configuration.GeneralConfiguration.URL, result);
                    else _syncID = MobileSynchronizer.Add(_mobileCacheList, this._map, Configuration.Layers, arm360AppConfig.GeneralConfiguration.URL, arm360AppConfig.GeneralConfiguration.SyncInterval);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        // Shutdown is called when the extension is unloaded
        public void Shutdown()
        {
            // This uses the ID returned by MobileSynchronizer.Add. It is still empty if Initialize
            // never registered sync.
            MobileSynchronizer.Remove(_syncID);
            _map = null;
        }
        // A reference to the UserControl that will be displayed
        public UserControl Content
        {
            get { return this; }
        }
        public string ControlName
        {
            get
            {
                return "Human Services";
            }
        }
        /// <summary>
        /// The file name of the extension
        /// </summary>
        public string FileName
        {
            get
            {
                Assembly currentasm = Assembly.GetExecutingAssembly();
                return currentasm.GetName().Name + ".dll";
            }
        }
        public string Version
        {
            get
            {
                Assembly currentasm = Assembly.GetExecutingAssembly();
                return currentasm.GetName().Version.ToString();
            }
        }
        // A reference to the display text used in the Combobox
        public string DisplayText
        {
            get { return "Human Service"; }
        }
        /// <summary>
        /// The order of the extension in the combobox
        /// </summary>
        public int Order
        {
            get
            {
                int order = Configuration.GeneralConfiguration.Order;
                // Zero and negative settings both become -1.
                return (order > 0) ? order : -1;
            }
        }

        /// <summary>
        /// A reference to the display image used in the Combobox
        /// </summary>
        public System.Drawing.Image DisplayImage
        {
            // This assumes imageList1 holds at least one image. The designer loads one.
            get { return imageList1.Images[0]; }
        }
        /// <summary>
        /// The map layers used by the extension
        /// </summary>
        public List<string> MapLayers
        {
            // A new, empty list is returned on every call, so this extension declares no map
            // layers.
            get { return new List<string>(); }
        }
        /// <summary>
        /// Set to the Map object running in the ARM360 Client
        /// </summary>
        public ESRI.ArcGIS.Mobile.WinForms.Map Map
        {
            set {
                _map = value;
            }
        }

        /// <summary>
        /// Set to the MobileCache collection running in the ARM360 Client
        /// </summary>
        public List<MobileCache> MobileCaches
        {
            set { _mobileCacheList = value; }
        }
        /// <summary>
        /// Resets all buttons to Checked = false
        /// </summary>
        public void ResetToolStatus()
        {
            ToolStripItemCollection buttons = this.toolStrip1.Items;
            foreach (object o in buttons)
            {
                try
                {
                    // Items that are not ToolStripButton become null. The empty catch skips them,
                    // so only buttons are unchecked.
                    ToolStripButton b = o as ToolStripButton;
                    b.Checked = false;
                }
                catch { }
            }

        }
        /// <summary>
        /// Allows for enable or disabling of tools
        /// </summary>
        /// <param name="controlName">string name of the tool</param>
        /// <param name="enabled">true/false</param>
        public void SetControlStatus(string controlName, bool enabled)
        {
            ToolStripItemCollection buttons = this.toolStrip1.Items;
            foreach (object o in buttons)
            {
                try
                {
                    ToolStripButton b = o as ToolStripButton;
                    // Names are matched after trimming and lower-casing, so " hsbutton " matches
                    // HSButton. Only the first match is changed.
                    if (b.Name.Trim().ToLower() == controlName.Trim().ToLower())
                    {
                        b.Enabled = enabled;
                        return;
                    }
                }
                catch { }
            }
        }


        #region IARM360Actions Members


        public void ExecuteCommand(string command)
        {

        }

        #endregion
        #endregion
        /// <summary>
        /// Gets the configuration file for the extension
        /// </summary>
        public ExtensionConfiguration Configuration
        {
            get
            {
                // The settings file is reread and the version is checked on every access, so each
                // property that reads Configuration pays for a file load.
                ExtensionConfiguration configuration = new ExtensionConfiguration().GetConfiguration(CONFIG_FILE_NAME);
                Assembly currentasm = Assembly.GetExecutingAssembly();
                string extVersion = currentasm.GetName().Version.ToString();
                string[] splitVersion = extVersion.Split('.');
                string version = splitVersion[0] + "." + splitVersion[1];
                string cfgExtVersion = configuration.ExtensionInfo.Version;
                // A settings file with no version is never checked.
                if (cfgExtVersion == null) return configuration;
                var splitCfgVersion = cfgExtVersion.Split('.');
                cfgExtVersion = splitCfgVersion[0] + "." + splitCfgVersion[1];
                if (version != cfgExtVersion)
                {
                    // The warning is shown once per control instance, however often Configuration
                    // is read.
                    if (showMessage)
                    {
                        MessageBox.Show( 
                            string.Format("WARNING: Your configuration file {0} does not match the version of the extension you are running in the file {1}.\n\nPlease contact your application administrator for assistance.",configuration.ExtensionInfo.ConfigFileName,configuration.ExtensionInfo.FileName),
                            "ARM360 Configuration Warning",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning
                            );
                        showMessage = false;
                    }
                }
                return configuration;
            }
        }

        private void SetUIForLicense()
        {
            if (_licenseType == ARM360LicenseClass.APP_LICENSE_TYPE.UNLICENSED) 
            {
                UnLicensed();
                return;
            }
            LicensedState();
        }

        private void UnLicensed()
        {
            // Every child control is disabled, including the label. It is turned back on below.
            foreach (System.Windows.Forms.Control c in this.Controls) c.Enabled = false;
            ARM360LicenseClass.ShowFreeRestrictionMessage(this);
            this.UnlicensedLabel.Visible = true;
            // The label is centred on the panel's width, then shifted 20 pixels left. A 435-wide
            // panel with a 308-wide label gives 217 - 154 - 20 = 43.
            this.UnlicensedLabel.Left = (this.Width / 2) - (this.UnlicensedLabel.Width / 2) - 20;
            this.UnlicensedLabel.Enabled = true;
        }
        private void LicensedState()
        {
            // The licensed state only hides the label. It does not re-enable controls that
            // UnLicensed disabled.
            this.UnlicensedLabel.Visible = false;
        }

        public void EditFeature(FeatureDataRow ftrDataRow)
        {

        }
    }
}
