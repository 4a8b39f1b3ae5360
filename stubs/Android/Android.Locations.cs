// Stand-in for Mono.Android's Android.Locations: one location manager whose listeners get the phone's GPS fixes.
using System.Collections.Generic;
using Android.OS;

namespace Android.Locations
{
    public enum Accuracy
    {
        Fine = 1,
        Coarse = 2,
    }

    public enum Power
    {
        Medium = 2,
    }

    public enum Availability
    {
    }

    public class Criteria : Java.Lang.Object
    {
        public Accuracy Accuracy { get; set; }
        public Power PowerRequirement { get; set; }
    }

    public class Location : Java.Lang.Object
    {
        public Location(string provider)
        {
        }

        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public interface ILocationListener
    {
        void OnLocationChanged(Location location);
        void OnProviderDisabled(string provider);
        void OnProviderEnabled(string provider);
        void OnStatusChanged(string provider, Availability status, Bundle extras);
    }

    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";
        public const string NetworkProvider = "network";
        internal readonly List<ILocationListener> Listeners = new List<ILocationListener>();

        /// <summary>
        /// The provider, minTime and minDistance are ignored: every fix reaches the listener,
        /// unlike Android.
        /// </summary>
        public void RequestLocationUpdates(string provider, long minTime, float minDistance, ILocationListener listener)
        {
            Listeners.Remove(listener);
            Listeners.Add(listener);
        }

        /// <summary>
        /// Chooses by accuracy alone, ignoring which providers exist or are enabled.
        /// </summary>
        public string GetBestProvider(Criteria criteria, bool enabledOnly) => criteria.Accuracy == Accuracy.Fine ? GpsProvider : NetworkProvider;

        public void RemoveUpdates(ILocationListener listener) => Listeners.Remove(listener);
    }
}
