/*
 * End-to-end checks of the main window built on the MapTest base. At start-up a progress bar shows
 * until the tiles arrive; then the map is centred, its tiles are cached and the grid is drawn. The
 * About menu item opens FormAbout, and its button answers it with OK.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;
using 谷歌地图;

public class AppTests : MapTest
{
    [Fact]
    public void StartShowsTheMapAroundTheBellTowerFromTheStandInsTiles()
    {
        FormMain form = new FormMain();
        Forms.Add(form);
        form.Show();
        Assert.True(Ui.Get<ToolStripProgressBar>(form, "toolProgressBar").Visible);

        Ui.WaitTiles();
        PictureBox pic = Ui.Get<PictureBox>(form, "PicBox");
        MapBox box = Ui.Get<MapBox>(form, "box");
        Assert.Equal("谷歌GPS地图", form.Text);
        Assert.Equal(pic.Size, pic.Image.Size);
        // Checked through getLatStr, so the start centre must match to a hundredth of a second.
        Assert.Equal("34,15,39.63N", box.MapCenterGps.getLatStr());
        Assert.Equal("108,56,32.35E", box.MapCenterGps.getLonStr());
        Assert.False(Ui.Get<ToolStripProgressBar>(form, "toolProgressBar").Visible);
        // GetFileName replaces ':', '/' and '&' with '_', which gives this prefix for the
        // satellite template's tiles.
        Assert.Contains(CachedFiles(), f => Path.GetFileName(f).StartsWith("http___khm0.google.com_kh_v=90_"));
        Assert.Contains(CachedFiles(), f => Path.GetFileName(f).Contains("lyrs=h@160"));
        Assert.True(Requested("khm0.google.com/kh/v=90&") > 0);
        Assert.True(Ui.Count(form, box.GpsGridColor) > 0);
    }

    [Fact]
    public void AboutOpensFormAboutAndItsButtonClosesIt()
    {
        FormMain form = Open();
        var seen = Ui.Answering(() => Ui.Click(form, "版本信息ToolStripMenuItem"), dialog => Ui.Press(dialog, "确定"));

        FormAbout about = Assert.IsType<FormAbout>(Assert.Single(seen));
        Assert.Equal(DialogResult.OK, about.DialogResult);
        Assert.True(about.IsDisposed);
    }
}
