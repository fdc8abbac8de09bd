using System;

/// <summary>
/// A position in tile units of the Web Mercator tile grid: 2^zoom tiles of 256 px across the
/// world, MapX growing east from 180W, MapY growing south from 85.05N.
/// </summary>
class MapPoint
{
    public double MapX;
    public double MapY;

    public MapPoint(double x, double y)
    {
        MapX = x;
        MapY = y;
    }

    /// <summary>
    /// The inverse of GpsPoint.getMapPoint.
    /// </summary>
    public GpsPoint getGpsPoint(int zoom)
    {
        double n = Math.Pow(2, zoom);
        double lon = MapX / n * 360.0 - 180.0;
        double lat = Math.Atan(Math.Sinh(Math.PI * (1 - 2 * MapY / n))) * 180.0 / Math.PI;
        return new GpsPoint(lon, lat);
    }
}
