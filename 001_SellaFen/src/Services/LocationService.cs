using System;
using SellaFen.Services;

namespace SellaFen.Services
{
	/// <summary>
	/// Great-circle distance between two coordinates, computed with the spherical law of cosines.
	/// </summary>
	public class LocationService : ILocationService
	{
		//Total Radius in meters from an Latitudes/Longitudes
		public const Int32 EquatorRadius = 6378137;

		/// <summary>
		/// Method to get DistanceFrom in Miles
		/// </summary>
		/// <param name="fromLatitude"></param>
		/// <param name="fromLongitude"></param>
		/// <param name="toLatitude"></param>
		/// <param name="toLongitude"></param>
		/// <returns></returns>
		public double DistanceFromInMiles(double fromLatitude, double fromLongitude, double toLatitude, double toLongitude)
		{
			var distance = DistanceFrom(fromLatitude, fromLongitude, toLatitude, toLongitude);

			// Zero and NaN-guarded results both map to 0 miles.
			if (distance > 0)
				return ConvertMetersToMiles(distance);
			else
				return 0;
		}

		/// <summary>
		/// Method to get DistanceFrom in Meters
		/// </summary>
		/// <param name="fromLatitude"></param>
		/// <param name="fromLongitude"></param>
		/// <param name="toLatitude"></param>
		/// <param name="toLongitude"></param>
		/// <returns></returns>
		public virtual double DistanceFrom(double fromLatitude, double fromLongitude, double toLatitude, double toLongitude)
		{
			//if you are entering same lattitude and long, it will get to wrong distance in miles
			//like ...AddressMiles = LocationService.DistanceFromInMiles(41.89296, -87.66504, 41.89296, -87.66504);
			//it will generate AddressMiles = NaN
			if (fromLatitude == toLatitude && fromLongitude == toLongitude)
				return 0;


			var theta = fromLongitude - toLongitude;
			var dist = Math.Sin(deg2rad(fromLatitude)) * Math.Sin(deg2rad(toLatitude))
				+ Math.Cos(deg2rad(fromLatitude)) * Math.Cos(deg2rad(toLatitude))
				* Math.Cos(deg2rad(theta));

			dist = Math.Acos(dist);

			// Acos gives NaN when rounding leaves the cosine outside [-1, 1]; this returns 0
			// instead of passing NaN on.
			if (double.IsNaN(dist))
				return 0;

			dist = rad2deg(dist);

			//Calculated from Miles to Meter and get in return.
			dist = dist * 60 * 1.1515 * 1609.344;

			return (dist);
		}

		/// <summary>
		/// Method to convert Meter to Miles
		/// </summary>
		/// <param name="meters"></param>
		/// <returns></returns>
		public double ConvertMetersToMiles(double meters)
		{
			// 1609.344 m is one statute mile, so 16093.44 m gives 10.
			return (meters / 1609.344);
		}

		//This function converts decimal degrees to radians
		private static double deg2rad(double deg)
		{
			return (deg * Math.PI / (180.0));
		}

		//This function converts radians to decimal degrees
		private static double rad2deg(double rad)
		{
			return rad / Math.PI * 180.0;
		}
	}
}
