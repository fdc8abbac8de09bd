using System;
using System.Globalization;

/// <summary>
/// A WGS-84 position in degrees, east and north positive.
/// </summary>
class GpsPoint
{
    public double Lon;
    public double Lat;
    public double Alt;

    public GpsPoint(double lon, double lat)
    {
        Lon = lon;
        Lat = lat;
    }

    public GpsPoint(double lon, double lat, double alt)
    {
        Lon = lon;
        Lat = lat;
        Alt = alt;
    }

    /// <summary>
    /// Reads "西安市钟楼 34,15,39.63N 108,56,32.35E": the word ending in N or S is the latitude,
    /// the one ending in E or W the longitude, each degrees,minutes,seconds. Other words are the
    /// place's name.
    /// </summary>
    public GpsPoint(string str)
    {
        foreach (string word in str.Split(' '))
        {
            if (word.EndsWith("N") || word.EndsWith("S"))
            {
                Lat = ReadDms(word);
            }
            if (word.EndsWith("E") || word.EndsWith("W"))
            {
                Lon = ReadDms(word);
            }
        }
    }

    private static double ReadDms(string word)
    {
        string[] parts = word.Substring(0, word.Length - 1).Split(',');
        double value = 0;
        for (int i = 0; i < parts.Length; i++)
        {
            value += double.Parse(parts[i], CultureInfo.InvariantCulture) / Math.Pow(60, i);
        }
        return word.EndsWith("S") || word.EndsWith("W") ? -value : value;
    }

    /// <summary>
    /// Writes degrees,minutes,seconds with two decimals of a second, as ReadDms reads them.
    /// </summary>
    private static string WriteDms(double value, string positive, string negative)
    {
        long hundredths = (long)Math.Round(Math.Abs(value) * 360000);
        return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2:0.00}{3}",
            hundredths / 360000, hundredths % 360000 / 6000, hundredths % 6000 / 100.0,
            value < 0 ? negative : positive);
    }

    public string getLonStr()
    {
        return WriteDms(Lon - Math.Floor((Lon + 180) / 360) * 360, "E", "W");
    }

    public string getLatStr()
    {
        return WriteDms(Lat, "N", "S");
    }

    /// <summary>
    /// The point in tile units of the Web Mercator tile grid at that level.
    /// </summary>
    public MapPoint getMapPoint(int zoom)
    {
        double n = Math.Pow(2, zoom);
        double lat = Lat * Math.PI / 180.0;
        return new MapPoint(
            (Lon + 180.0) / 360.0 * n,
            (1 - Math.Log(Math.Tan(lat) + 1 / Math.Cos(lat)) / Math.PI) / 2 * n);
    }

    /// <summary>
    /// Turns the geocoder's offset (GCJ-02) coordinates back into WGS-84 by iterating the
    /// published forward transform. A point outside China is returned as it is.
    /// </summary>
    public GpsPoint getTrueGpsPoint()
    {
        if (OutOfChina(Lon, Lat))
        {
            return this;
        }
        GpsPoint wgs = new GpsPoint(Lon, Lat);
        for (int i = 0; i < 30; i++)
        {
            GpsPoint gcj = wgs.ToGcj();
            wgs.Lon += Lon - gcj.Lon;
            wgs.Lat += Lat - gcj.Lat;
        }
        return wgs;
    }

    private static bool OutOfChina(double lon, double lat)
    {
        return lon < 72.004 || lon > 137.8347 || lat < 0.8293 || lat > 55.8271;
    }

    private GpsPoint ToGcj()
    {
        const double a = 6378245.0;
        const double ee = 0.00669342162296594323;
        double x = Lon - 105.0, y = Lat - 35.0;
        double dLat = -100.0 + 2.0 * x + 3.0 * y + 0.2 * y * y + 0.1 * x * y + 0.2 * Math.Sqrt(Math.Abs(x))
            + (20.0 * Math.Sin(6.0 * x * Math.PI) + 20.0 * Math.Sin(2.0 * x * Math.PI)) * 2.0 / 3.0
            + (20.0 * Math.Sin(y * Math.PI) + 40.0 * Math.Sin(y / 3.0 * Math.PI)) * 2.0 / 3.0
            + (160.0 * Math.Sin(y / 12.0 * Math.PI) + 320 * Math.Sin(y * Math.PI / 30.0)) * 2.0 / 3.0;
        double dLon = 300.0 + x + 2.0 * y + 0.1 * x * x + 0.1 * x * y + 0.1 * Math.Sqrt(Math.Abs(x))
            + (20.0 * Math.Sin(6.0 * x * Math.PI) + 20.0 * Math.Sin(2.0 * x * Math.PI)) * 2.0 / 3.0
            + (20.0 * Math.Sin(x * Math.PI) + 40.0 * Math.Sin(x / 3.0 * Math.PI)) * 2.0 / 3.0
            + (150.0 * Math.Sin(x / 12.0 * Math.PI) + 300.0 * Math.Sin(x / 30.0 * Math.PI)) * 2.0 / 3.0;
        double radLat = Lat / 180.0 * Math.PI;
        double magic = 1 - ee * Math.Sin(radLat) * Math.Sin(radLat);
        double sqrtMagic = Math.Sqrt(magic);
        dLat = dLat * 180.0 / ((a * (1 - ee)) / (magic * sqrtMagic) * Math.PI);
        dLon = dLon * 180.0 / (a / sqrtMagic * Math.Cos(radLat) * Math.PI);
        return new GpsPoint(Lon + dLon, Lat + dLat);
    }
}
