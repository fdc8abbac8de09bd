/*
 * These tests drive the map form through its controls and check the results on the map, the status
 * bar, the tile cache and the count of recorded requests. Each test opens a fresh form with
 * Open(). It acts through Ui helpers: mouse events, menu clicks and dialog answers. It waits for
 * tile loading with Ui.WaitTiles before comparing screen pixels with pixels taken from the
 * expected tile template. The zoom and label tests also check the tile cache, and the last test
 * switches between offline and online mode.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using 谷歌地图;

public class MapViewTests : MapTest
{
    [Fact]
    public void LeftDragMovesTheCentreAgainstTheDragAndReloads()
    {
        FormMain form = Open();
        PictureBox pic = Ui.Get<PictureBox>(form, "PicBox");
        MapBox box = Ui.Get<MapBox>(form, "box");
        // Map coordinates are in tile units, so one unit equals 256 screen pixels, as the later
        // asserts show.
        MapPoint before = box.MapCenterGps.getMapPoint(box.MapZoom);

        Ui.Mouse(pic, "Down", MouseButtons.Left, 300, 200);
        // The drag moves (300,200) to (428,136), a delta of (+128,−64), and the picture box
        // follows the cursor by exactly that much while the button is held.
        Ui.Mouse(pic, "Move", MouseButtons.Left, 428, 136);
        Assert.Equal(new Point(128, -64), pic.Location);
        // On release, the centre moves against the drag: −128/256 = −0.5 tiles in X and +64/256 =
        // +0.25 in Y. The picture box snaps back to the origin, and the tiles are reloaded.
        Ui.Mouse(pic, "Up", MouseButtons.Left, 428, 136);
        Ui.WaitTiles();

        MapPoint after = box.MapCenterGps.getMapPoint(box.MapZoom);
        Assert.Equal(before.MapX - 0.5, after.MapX, 9);
        Assert.Equal(before.MapY + 0.25, after.MapY, 9);
        Assert.Equal(Point.Empty, pic.Location);
        Assert.Equal(Ui.TilePixel(form, GoogleMap.GM_StarMap, 10, 10), Ui.Pixel(form, 10, 10));
    }

    [Fact]
    public void WheelChangesOneLevelAndStopsAtTheEnds()
    {
        FormMain form = Open();
        MapBox box = Ui.Get<MapBox>(form, "box");
        ToolStripStatusLabel level = Ui.Get<ToolStripStatusLabel>(form, "toolMsg");
        int start = box.MapZoom;

        // A delta of 120 is one wheel notch up. It raises the zoom by one and writes the new level
        // into toolMsg.
        Ui.Mouse(form, "Wheel", MouseButtons.None, 100, 100, 120);
        Assert.Equal(start + 1, box.MapZoom);
        Assert.Equal((start + 1).ToString(), level.Text);
        Ui.WaitTiles();
        // Cached tile file names end in "_z=<level>.png", so this proves that tiles were fetched
        // at the new level.
        Assert.Contains(CachedFiles(), f => f.EndsWith("_z=" + (start + 1) + ".png"));
        Ui.Mouse(form, "Wheel", MouseButtons.None, 100, 100, -120);
        Assert.Equal(start, box.MapZoom);

        box.MapZoom = MapBox.MaxZoom;
        // The label is cleared first, so the empty-text asserts below prove that no level was
        // written when the wheel hit MaxZoom or MinZoom.
        level.Text = "";
        Ui.Mouse(form, "Wheel", MouseButtons.None, 100, 100, 120);
        Assert.Equal(MapBox.MaxZoom, box.MapZoom);
        Assert.Equal("", level.Text);
        box.MapZoom = MapBox.MinZoom;
        Ui.Mouse(form, "Wheel", MouseButtons.None, 100, 100, -120);
        Assert.Equal(MapBox.MinZoom, box.MapZoom);
        Assert.Equal("", level.Text);
    }

    [Fact]
    public void MouseMoveShowsThePositionUnderTheCursor()
    {
        FormMain form = Open();
        PictureBox pic = Ui.Get<PictureBox>(form, "PicBox");
        MapBox box = Ui.Get<MapBox>(form, "box");

        // The cursor sits 256 pixels right of the picture centre, which is one tile. At zoom z
        // that spans 360/2^z degrees of longitude, and the latitude stays that of the centre.
        Ui.Mouse(pic, "Move", MouseButtons.None, pic.Width / 2 + 256, pic.Height / 2);
        // The two status labels are joined as latitude, then longitude, and parsed back into a
        // GpsPoint.
        GpsPoint shown = new GpsPoint(Ui.Get<ToolStripStatusLabel>(form, "toolGpsY").Text + " "
            + Ui.Get<ToolStripStatusLabel>(form, "toolGpsX").Text);

        Assert.Equal(box.MapCenterGps.Lon + 360.0 / (1 << box.MapZoom), shown.Lon, 5);
        Assert.Equal(box.MapCenterGps.Lat, shown.Lat, 5);
    }

    [Fact]
    public void EachBaseMapLoadsItsOwnTilesAndIsChecked()
    {
        FormMain form = Open();
        // The label layer and the grid are turned off, so the screen pixels come from the base
        // tile alone.
        Ui.Click(form, "不显示地标ToolStripMenuItem");
        Ui.Click(form, "ToolGpsShow");
        var items = new[] { "卫星图谷歌MapsToolStripMenuItem", "卫星图谷歌DituToolStripMenuItem", "地形图谷歌DituToolStripMenuItem", "道路图谷歌DituToolStripMenuItem" };
        var templates = new[] { GoogleMap.GM_StarMap, GoogleMap.GD_StarMap, GoogleMap.GD_LandMap, GoogleMap.GD_MapsMap };

        // The items are walked from the last to the first. The first click therefore leaves
        // GM_StarMap, which is the base shown at start, and the loop ends back on it.
        for (int i = 3; i >= 0; i--)
        {
            Ui.Click(form, items[i]);
            Ui.WaitTiles();
            // Single also fails if more than one item is checked, so exactly one base map is
            // ticked at a time.
            Assert.Equal(items[i], items.Single(item => Ui.Get<ToolStripMenuItem>(form, item).Checked));
            Assert.Equal(Ui.TilePixel(form, templates[i], 433, 252), Ui.Pixel(form, 433, 252));
            Assert.Equal(Ui.TilePixel(form, templates[i], 5, 5), Ui.Pixel(form, 5, 5));
        }
    }

    [Fact]
    public void LabelLayerIsDrawnOverTheBaseMapAndNoneDrawsNone()
    {
        FormMain form = Open();
        Ui.Click(form, "ToolGpsShow");
        Ui.Click(form, "地形地标谷歌DituToolStripMenuItem");
        Ui.WaitTiles();
        Point mark = Point.Empty;
        // The scan looks for the first fully opaque pixel of the label tile. Only there must the
        // screen show the label rather than the base map beneath it.
        for (int x = 0; x < 256 && mark.IsEmpty; x++)
        {
            for (int y = 0; y < 256 && mark.IsEmpty; y++)
            {
                if (Ui.TilePixel(form, GoogleMap.GD_LandMark, x, y).A == 255) { mark = new Point(x, y); }
            }
        }
        Assert.False(mark.IsEmpty);
        Assert.Equal(Ui.TilePixel(form, GoogleMap.GD_LandMark, mark.X, mark.Y), Ui.Pixel(form, mark.X, mark.Y));
        Assert.True(Ui.Get<ToolStripMenuItem>(form, "地形地标谷歌DituToolStripMenuItem").Checked);
        Assert.False(Ui.Get<ToolStripMenuItem>(form, "卫星地标谷歌DituToolStripMenuItem").Checked);

        // The count is taken before choosing no labels. Comparing it afterwards shows that
        // switching the layer off sends no further request.
        int asked = StandIn.Requests.Count;
        Ui.Click(form, "不显示地标ToolStripMenuItem");
        Ui.WaitTiles();
        // Once the layer is off, the same pixel shows the GM_StarMap base tile again.
        Assert.Equal(Ui.TilePixel(form, GoogleMap.GM_StarMap, mark.X, mark.Y), Ui.Pixel(form, mark.X, mark.Y));
        Assert.Equal(asked, StandIn.Requests.Count);
    }

    [Fact]
    public void GridTogglesAndTakesTheChosenColour()
    {
        FormMain form = Open();
        MapBox box = Ui.Get<MapBox>(form, "box");
        ToolStripMenuItem show = Ui.Get<ToolStripMenuItem>(form, "ToolGpsShow");
        // The grid is on when the form opens, so its colour already appears on screen.
        Assert.True(Ui.Count(form, box.GpsGridColor) > 0);

        Ui.Click(form, "ToolGpsShow");
        Assert.False(show.Checked);
        Assert.Equal(0, Ui.Count(form, box.GpsGridColor));
        Ui.Click(form, "ToolGpsShow");
        Assert.True(show.Checked);

        ColorDialog colours = Ui.Get<ColorDialog>(form, "colorDialog1");
        // Ui.Answering runs the click and lets the callback answer the colour dialog that opens,
        // setting Cyan before pressing OK.
        Ui.Answering(() => Ui.Click(form, "ToolGpsGridColor"), dialog => { colours.Color = Color.Cyan; Ui.Press(dialog, "OK"); });
        Assert.Equal(Color.Cyan, box.GpsGridColor);
        Assert.True(Ui.Count(form, Color.Cyan) > 0);
    }

    [Fact]
    public void ClearCacheDeletesTheCachedFilesAfterYes()
    {
        FormMain form = Open();
        int files = CachedFiles().Length;
        Assert.True(files > 0);

        // Answering No to the confirmation shows only that one dialog and deletes nothing.
        var seen = Ui.Answering(() => Ui.Click(form, "清空缓存ToolStripMenuItem"), dialog => dialog.DialogResult = DialogResult.No);
        Assert.Single(seen);
        Assert.Equal(files, CachedFiles().Length);

        // ThreadCount is set to 1 so the clear is refused as if maps were loading. It is reset at
        // once so the next attempt can proceed.
        GoogleMap.ThreadCount = 1;
        seen = Ui.Answering(() => Ui.Click(form, "清空缓存ToolStripMenuItem"), dialog => dialog.DialogResult = DialogResult.Yes);
        GoogleMap.ThreadCount = 0;
        // seen[0] is the confirmation; seen[1] is the refusal message.
        Assert.Equal("正在读取地图中，暂时不能清理！", Ui.Said(seen[1]));
        Assert.Equal(files, CachedFiles().Length);

        seen = Ui.Answering(() => Ui.Click(form, "清空缓存ToolStripMenuItem"), dialog => dialog.DialogResult = DialogResult.Yes);
        Assert.Equal("清理完成，" + files + "个文件被删除！", Ui.Said(seen[1]));
        Assert.Empty(CachedFiles());
    }

    [Fact]
    public void OfflineDrawsOnlyCachedTilesAndBackOnlineFetchesTheMissing()
    {
        FormMain form = Open();
        // The same menu item toggles offline mode, and the form title reflects the mode.
        Ui.Click(form, "脱机使用ToolStripMenuItem");
        Assert.Equal("谷歌GPS地图－脱机模式", form.Text);
        int files = CachedFiles().Length;
        int asked = StandIn.Requests.Count;

        Ui.Click(form, "道路图谷歌DituToolStripMenuItem");
        Ui.WaitTiles();
        // Offline, the road map asks for nothing and caches nothing. Tiles missing from the cache
        // leave the screen black.
        Assert.Equal(asked, StandIn.Requests.Count);
        Assert.Equal(files, CachedFiles().Length);
        Assert.Equal(Color.Black.ToArgb(), Ui.Pixel(form, 1, 1).ToArgb());

        Ui.Click(form, "脱机使用ToolStripMenuItem");
        Assert.Equal("谷歌GPS地图", form.Text);
        Ui.WaitTiles();
        // Back online, the road map tiles that were missing are requested and cached.
        Assert.True(Requested("lyrs=m@160") > 0);
        Assert.Contains(CachedFiles(), f => f.Contains("lyrs=m@160"));
    }
}
