/*
 * These tests cover cutting out a map area: a right-drag selects a rectangle, and the menu item
 * opens FormPrint. Through FormPrint the user picks a zoom level and a file, and the area is
 * written as an image. Writing the image also moves the map to the chosen level, centred on the
 * selection. Without a selection only a message appears, an empty file name is rejected, and
 * cancel writes nothing.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;
using 谷歌地图;

public class PrintTests : MapTest
{
    /// <summary>Right-drags a rectangle from (x1, y1) to (x2, y2) on the map.</summary>
    static void Select(FormMain form, int x1, int y1, int x2, int y2)
    {
        PictureBox pic = Ui.Get<PictureBox>(form, "PicBox");
        Ui.Mouse(pic, "Down", MouseButtons.Right, x1, y1);
        Ui.Mouse(pic, "Move", MouseButtons.Right, x2, y2);
        Ui.Mouse(pic, "Up", MouseButtons.Right, x2, y2);
    }

    /// <summary>
    /// The zoom is set through SelectedItem, so it must be one of the levels listed in boxZoom.
    /// </summary>
    static void Choose(Form dialog, int zoom, string file)
    {
        Ui.Get<ComboBox>(dialog, "boxZoom").SelectedItem = zoom;
        Ui.Get<TextBox>(dialog, "txtFile").Text = file;
    }

    [Fact]
    public void SelectedAreaIsWrittenAtTheChosenLevel()
    {
        FormMain form = Open();
        MapBox box = Ui.Get<MapBox>(form, "box");
        Ui.Click(form, "ToolGpsShow");
        Ui.Click(form, "不显示地标ToolStripMenuItem");
        // The selection runs from (100,100) to (228,164): 128×64 pixels, centred on (164,132).
        Select(form, 100, 100, 228, 164);
        string file = Path.Combine(GoogleMap.MapPath, "area.png");
        string size = null;
        // The expected new centre is the selection's middle. Its pixel offset from the picture
        // centre is divided by 256 to get tiles, then added to the current centre's map point.
        GpsPoint middle = new MapPoint(
            box.MapCenterGps.getMapPoint(box.MapZoom).MapX + (164 - Ui.Get<PictureBox>(form, "PicBox").Width / 2) / 256.0,
            box.MapCenterGps.getMapPoint(box.MapZoom).MapY + (132 - Ui.Get<PictureBox>(form, "PicBox").Height / 2) / 256.0).getGpsPoint(box.MapZoom);
        // One level deeper doubles the pixel size of the area, so 128×64 becomes 256×128, which is
        // what labSize and the saved image must show.
        int zoom = box.MapZoom + 1;

        var seen = Ui.Answering(() => Ui.Click(form, "选择区域截取ToolStripMenuItem"), dialog =>
        {
            Choose(dialog, zoom, file);
            size = Ui.Get<Label>(dialog, "labSize").Text;
            Ui.Press(dialog, "截取");
        });

        // Only FormPrint appears, so a valid choice raises no message box.
        Assert.IsType<FormPrint>(Assert.Single(seen));
        Assert.Equal("256 × 128 像素", size);
        Assert.Equal(zoom, box.MapZoom);
        Assert.Equal(middle.getLonStr(), box.MapCenterGps.getLonStr());
        Assert.Equal(middle.getLatStr(), box.MapCenterGps.getLatStr());
        using (Bitmap image = new Bitmap(file))
        {
            Assert.Equal(new Size(256, 128), image.Size);
            PictureBox pic = Ui.Get<PictureBox>(form, "PicBox");
            // After the zoom the map is centred on the selection, so the image's top-left pixel
            // matches the screen at the centre minus (128,64), and its bottom-right pixel matches
            // the centre plus (127,63).
            Assert.Equal(Ui.TilePixel(form, GoogleMap.GM_StarMap, pic.Width / 2 - 128, pic.Height / 2 - 64), image.GetPixel(0, 0));
            Assert.Equal(Ui.TilePixel(form, GoogleMap.GM_StarMap, pic.Width / 2 + 127, pic.Height / 2 + 63), image.GetPixel(255, 127));
        }
    }

    [Fact]
    public void WithoutASelectionOnlyTheMessageAppears()
    {
        FormMain form = Open();
        var seen = Ui.Answering(() => Ui.Click(form, "选择区域截取ToolStripMenuItem"), dialog => dialog.DialogResult = DialogResult.OK);

        Assert.Equal("请先用鼠标右键选择截取范围，再进行地图截取！", Ui.Said(Assert.Single(seen)));
    }

    [Fact]
    public void FormPrintNeedsAFileAndCancelWritesNothing()
    {
        FormMain form = Open();
        MapBox box = Ui.Get<MapBox>(form, "box");
        int zoom = box.MapZoom;
        Select(form, 100, 100, 300, 200);
        string file = Path.Combine(GoogleMap.MapPath, "area.jpg");

        var seen = Ui.Answering(() => Ui.Click(form, "选择区域截取ToolStripMenuItem"), dialog =>
        {
            // The callback handles two dialogs: FormPrint first, then the message raised by
            // pressing 截取 with an empty file name.
            if (dialog is FormPrint)
            {
                Choose(dialog, zoom, "");
                Ui.Press(dialog, "截取");
                // FormPrint stays open after the rejected press, so the file can still be set
                // before cancelling.
                Assert.True(dialog.Visible);
                Ui.Get<TextBox>(dialog, "txtFile").Text = file;
                Ui.Press(dialog, "取消");
            }
            else
            {
                dialog.DialogResult = DialogResult.OK;
            }
        });

        Assert.Equal("请先选择保存图片的文件！", Ui.Said(seen[1]));
        // Cancel ends FormPrint with DialogResult.Cancel. No file is written and the zoom is
        // unchanged.
        Assert.Equal(DialogResult.Cancel, seen[0].DialogResult);
        Assert.False(File.Exists(file));
        Assert.Equal(zoom, box.MapZoom);
    }
}
