/*
 * Shows the device's latitude and longitude in two text views, updating them as location fixes
 * arrive. OnCreate registers the activity as a listener with the GPS provider and with the best
 * enabled coarse, medium-power provider. OnPause removes every registration, and OnResume
 * registers again with one provider: the chosen one, or GPS. GetDistanceBetweenPoints is a
 * separate helper returning the distance in metres between two positions given in degrees.
 */
using System;
using Android.App;
using Android.Content;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Content.PM;
using Java.Lang;

namespace Lordalio
{
    [Activity(Label = "LocationActivity",ScreenOrientation = ScreenOrientation.Portrait)]
    public class LocationActivity : Activity, ILocationListener
    {
        LocationManager locationManager;
        string locationProvider;
        TextView txtlad, txtlong;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.location_native);

            txtlad = FindViewById<TextView>(Resource.Id.txtlad);
            txtlong = FindViewById<TextView>(Resource.Id.txtlong);

            locationManager = (LocationManager)GetSystemService(Context.LocationService);
            // Updates arrive at most every 2000 ms and only after at least 1 metre of movement.
            locationManager.RequestLocationUpdates(LocationManager.GpsProvider, 2000, 1, this);

            Criteria criteria = new Criteria();
            criteria.Accuracy = Accuracy.Coarse;
            criteria.PowerRequirement = Power.Medium;
            // Passing true limits the choice to enabled providers; a null result leaves only the
            // GPS registration.
            locationProvider = locationManager.GetBestProvider(criteria, true);
            if (locationProvider != null)
            {
                locationManager.RequestLocationUpdates(locationProvider, 2000, 1, this);
            }

        }

        public void OnLocationChanged(Android.Locations.Location location)
        {
            txtlad.Text = location.Latitude.ToString();
            txtlong.Text = location.Longitude.ToString();
        }

        public void OnProviderDisabled(string provider)
        {
        }

        public void OnProviderEnabled(string provider)
        {
        }
        public void OnStatusChanged(string provider, [GeneratedEnum] Availability status, Bundle extras)
        {
        }

        protected override void OnPause()
        {
            base.OnPause();
            // RemoveUpdates drops all registrations for this listener, so no fixes arrive while
            // the activity is paused.
            locationManager.RemoveUpdates(this);
        }

        protected override void OnResume()
        {
            base.OnResume();
            // OnResume also runs right after OnCreate, so the listener is registered once more at
            // startup.
            locationManager.RequestLocationUpdates(locationProvider ?? LocationManager.GpsProvider, 2000, 1, this);
        }

        /// <summary>
        /// Latitude and longitude differences are turned into radians by dividing by 360 and
        /// multiplying by 2π. a is the haversine of the central angle and c is the angle itself.
        /// Two equatorial points 1° of longitude apart give c ≈ 0.017453 and R = 6378135, so about
        /// 111.3 km.
        /// </summary>
        public double GetDistanceBetweenPoints(double lat1, double long1, double lat2, double long2)
        {
            double distance = 0;

            // Calculate radial arc distance http://en.wikipedia.org/wiki/Law_of_haversines
            double dLat = (lat2 - lat1) / 360 * 2 * System.Math.PI;
            double dLong = (long2 - long1) / 360 * 2 * System.Math.PI;
            double a = System.Math.Sin(dLat / 2) * System.Math.Sin(dLat / 2) +
            System.Math.Cos(lat1 / 360 * 2 * System.Math.PI) * System.Math.Cos(lat2 / 360 * 2 * System.Math.PI) * System.Math.Sin(dLong / 2) * System.Math.Sin(dLong / 2);
            double c = 2 * System.Math.Atan2(System.Math.Sqrt(a), System.Math.Sqrt(1 - a));

            //Radius of earth in Meter
            double Rearth = 6378135.0; //Radius of earth at sea level
            double Rpolar = 6356750.0; //Radius of earth at poles
            // The radius is the geocentric radius at the first latitude, lying between the
            // equatorial 6378135 m and the polar 6356750 m; at latitude 0 the formula reduces to
            // the equatorial value, and at 90° to the polar one.
            double Ry = (System.Math.Pow(Rearth * Rearth * System.Math.Cos(lat1 / 360 * 2 * System.Math.PI), 2) + System.Math.Pow(Rpolar * Rpolar * System.Math.Sin(lat1 / 360 * 2 * System.Math.PI), 2)) / ((System.Math.Pow(Rearth * System.Math.Cos(lat1 / 360 * 2 * System.Math.PI), 2)) + (System.Math.Pow(Rpolar * System.Math.Sin(lat1 / 360 * 2 * System.Math.PI), 2)));
            double R = System.Math.Sqrt(Ry);

            // Distance in Meter
            distance = R * c;
            return distance;
        }

    }
}
