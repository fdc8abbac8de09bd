/*
 * Pure checks of GpsPoint's text form and of the conversion between degrees and tile units.
 */
using Xunit;

public class CoordinateTests
{
    [Fact]
    public void TextCoordinatesAreReadAndWrittenInTheSameForm()
    {
        GpsPoint bellTower = new GpsPoint("西安市钟楼 34,15,39.63N 108,56,32.35E");
        // 34 + 15/60 + 39.63/3600 = 34.2610083333.
        Assert.Equal(34.2610083333, bellTower.Lat, 9);
        Assert.Equal(108.9423194444, bellTower.Lon, 9);
        Assert.Equal("34,15,39.63N", bellTower.getLatStr());
        Assert.Equal("108,56,32.35E", bellTower.getLonStr());

        GpsPoint southWest = new GpsPoint("33,51,35.00S 151,12,40.50W");
        Assert.Equal(-33.8597222222, southWest.Lat, 9);
        Assert.Equal("33,51,35.00S", southWest.getLatStr());
        Assert.Equal("151,12,40.50W", southWest.getLonStr());

        // 0.9999999° is 359999.964 hundredths of a second, which rounds to 360000, so the carry
        // reaches the degrees.
        Assert.Equal("1,0,0.00E", new GpsPoint(0.9999999, 0).getLonStr());
        // 214.41107 is first wrapped by −360 to −145.58893, hence W.
        Assert.Equal("145,35,20.15W", new GpsPoint(214.41107, 0).getLonStr());
    }

    [Fact]
    public void TileGridPositionsConvertBothWays()
    {
        // Longitude 0 and latitude 0 sit at the middle of the 8×8 grid of level 3.
        MapPoint middle = new GpsPoint(0, 0).getMapPoint(3);
        Assert.Equal(4, middle.MapX, 9);
        Assert.Equal(4, middle.MapY, 9);
        MapPoint corner = new GpsPoint(-180, 85.0511287798).getMapPoint(1);
        Assert.Equal(0, corner.MapX, 9);
        // Looser precision here because the latitude limit is given to ten decimals only.
        Assert.Equal(0, corner.MapY, 6);

        MapPoint bellTower = new GpsPoint(108.9423194444, 34.2610083333).getMapPoint(15);
        Assert.Equal(26300.1720099, bellTower.MapX, 6);
        Assert.Equal(13061.0824003, bellTower.MapY, 6);
        GpsPoint back = bellTower.getGpsPoint(15);
        Assert.Equal(108.9423194444, back.Lon, 9);
        Assert.Equal(34.2610083333, back.Lat, 9);
    }
}
