// Stand-in for the host client's ARM360.SyncManager, which can't be had. There is no sync server:
// MobileSynchronizer keeps the registrations, so that a host or a test can see what is registered.
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Mobile;
using ESRI.ArcGIS.Mobile.WinForms;

namespace ARM360.SyncManager
{
    public class SyncRegistration
    {
        public List<MobileCache> Caches { get; set; }
        public Map Map { get; set; }
        public List<string> Layers { get; set; }
        public string URL { get; set; }
        public int SyncInterval { get; set; }
    }

    public static class MobileSynchronizer
    {
        private static readonly Dictionary<string, SyncRegistration> registrations = new Dictionary<string, SyncRegistration>();

        public static IReadOnlyDictionary<string, SyncRegistration> Registrations
        {
            get { return registrations; }
        }

        // Registers a sync of the caches and layers with url every interval (a number or its text)
        // and returns its new id.
        public static string Add(List<MobileCache> caches, Map map, List<string> layers, string url, object interval)
        {
            string id = Guid.NewGuid().ToString();
            registrations.Add(id, new SyncRegistration { Caches = caches, Map = map, Layers = layers, URL = url, SyncInterval = Convert.ToInt32(interval) });
            return id;
        }

        // An id that was never registered removes nothing.
        public static void Remove(string id)
        {
            registrations.Remove(id);
        }
    }
}
