/*
 * Contract for the distance in miles between two latitude and longitude points.
 */
using System;

namespace SellaFen.Services
{
	public interface ILocationService
	{
		double DistanceFromInMiles(double fromLatitude, double fromLongitude, double toLatitude, double toLongitude);
	}
}
