/*
 * Checks KML loading both from the menu and through KmlFile and KmlPlaceMark directly. Files are
 * written into the tile cache directory. The open dialog is answered by typing the path, and each
 * colour dialog by setting a colour before OK. The tests cover the tree built from folders and
 * placemarks, drawing of checked placemarks, centring on a selected one, refusal of a file without
 * a Document, and how coordinate text becomes a point or a line.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using 谷歌地图;

public class KmlTests : MapTest
{
    /// <summary>
    /// One named folder holding two points and a three-vertex line that runs from 鼓楼 through 钟楼.
    /// </summary>
    const string Sights = @"<?xml version=""1.0"" encoding=""UTF-8""?>
<kml xmlns=""http://www.opengis.net/kml/2.2"">
<Document>
  <name>西安</name>
  <Folder>
    <name>景点</name>
    <Placemark><name>钟楼</name><Point><coordinates>108.942319,34.261008,0</coordinates></Point></Placemark>
    <Placemark><name>鼓楼</name><Point><coordinates>108.9381,34.2625,0</coordinates></Point></Placemark>
    <Placemark><name>路线</name><LineString><coordinates>108.9381,34.2625,0 108.942319,34.261008,0 108.945,34.259,0</coordinates></LineString></Placemark>
  </Folder>
</Document>
</kml>";

    /// <summary>
    /// CreateDirectory comes first because the cache directory may not exist yet.
    /// </summary>
    static string Write(string text)
    {
        string file = Path.Combine(GoogleMap.MapPath, "sights.kml");
        Directory.CreateDirectory(GoogleMap.MapPath);
        File.WriteAllText(file, text);
        return file;
    }

    /// <summary>Types the file's name into the open dialog and presses Open.</summary>
    static void Pick(Form dialog, string file)
    {
        // Takes the first plain ComboBox, not a subclass, whose text doesn't start with KML, and
        // puts the path there.
        dialog.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && !c.Text.StartsWith("KML")).Text = file;
        Ui.Press(dialog, "Open");
    }

    static void Recolour(FormMain form, string item, Color colour)
    {
        ColorDialog colours = Ui.Get<ColorDialog>(form, "colorDialog1");
        // The colour is set inside the handler before OK is pressed, so the value read after the
        // dialog returns is the new one.
        Ui.Answering(() => Ui.Click(form, item), dialog => { colours.Color = colour; Ui.Press(dialog, "OK"); });
    }

    [Fact]
    public void LoadedPlacemarksAreDrawnWhenCheckedInTheirColours()
    {
        FormMain form = Open();
        MapBox box = Ui.Get<MapBox>(form, "box");
        TreeView tree = Ui.Get<TreeView>(form, "KmlTree");
        string file = Write(Sights);
        Ui.Answering(() => Ui.Click(form, "kml文件载入ToolStripMenuItem"), dialog => Pick(dialog, file));

        // The Document's own name doesn't become a node, so its folder is the only root.
        TreeNode folder = Assert.Single(tree.Nodes.Cast<TreeNode>());
        Assert.Equal("景点", folder.Text);
        Assert.Equal(new[] { "钟楼", "鼓楼", "路线" }, folder.Nodes.Cast<TreeNode>().Select(n => n.Text));
        Assert.True(Ui.Get<Panel>(form, "LeftPanel").Visible);

        // Checking the folder puts all three placemarks, the line included, into PlaceMarkList.
        folder.Checked = true;
        Assert.Equal(3, box.PlaceMarkList.Count);
        Assert.True(Ui.Count(form, box.KmlWordColor) > 0);
        Assert.True(Ui.Count(form, box.KmlPathColor) > 0);
        Recolour(form, "kml文字颜色ToolStripMenuItem", Color.Lime);
        Recolour(form, "kml路线颜色ToolStripMenuItem1", Color.Blue);
        Assert.True(Ui.Count(form, Color.Lime) > 0);
        Assert.True(Ui.Count(form, Color.Blue) > 0);

        // Unchecking removes them, and their drawn colours disappear with them.
        folder.Checked = false;
        Assert.Empty(box.PlaceMarkList);
        Assert.Equal(0, Ui.Count(form, Color.Lime));
        Assert.Equal(0, Ui.Count(form, Color.Blue));

        tree.SelectedNode = folder.Nodes[1];
        // 34.2625° is 34°15'45.00", and 0.9381° is 56.286', that is 56'17.16".
        Assert.Equal("34,15,45.00N", box.MapCenterGps.getLatStr());
        Assert.Equal("108,56,17.16E", box.MapCenterGps.getLonStr());
    }

    [Fact]
    public void AFileWithoutKmlDocumentIsRefusedAndTheTreeKept()
    {
        FormMain form = Open();
        TreeView tree = Ui.Get<TreeView>(form, "KmlTree");
        tree.Nodes.Add("旧的");
        string file = Write("<kml><Folder><name>x</name></Folder></kml>");

        var seen = Ui.Answering(() => Ui.Click(form, "kml文件载入ToolStripMenuItem"), dialog =>
        {
            // The first dialog is the open dialog; the next is the message box, answered with OK.
            if (dialog.Text == "Open") { Pick(dialog, file); } else { dialog.DialogResult = DialogResult.OK; }
        });

        Assert.Equal("未能识别的KML文件！", Ui.Said(seen[1]));
        // A refused file leaves the earlier tree untouched.
        Assert.Equal("旧的", Assert.Single(tree.Nodes.Cast<TreeNode>()).Text);
    }

    [Fact]
    public void KmlFileKeepsNamedFoldersAndPlacemarksAndPrefersPoints()
    {
        string file = Write(@"<kml><Document><name>d</name>
  <Folder><Placemark><name>lost</name><Point><coordinates>1,2,0</coordinates></Point></Placemark></Folder>
  <Folder><name>f</name><Folder><name>g</name></Folder></Folder>
  <Placemark><Point><coordinates>1,2,0</coordinates></Point></Placemark>
  <Placemark><name>both</name><LineString><coordinates>5,6,0 7,8,0</coordinates></LineString><Point><coordinates>3,4,0</coordinates></Point></Placemark>
</Document></kml>");

        TreeNode tree = new KmlFile(file).Tree;

        // The unnamed folder is dropped along with its placemark, as is the unnamed placemark,
        // while folder g nests under f.
        Assert.Equal(new[] { "f", "both" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
        Assert.Equal("g", tree.Nodes[0].Nodes[0].Text);
        KmlPlaceMark both = (KmlPlaceMark)tree.Nodes[1].Tag;
        Assert.Equal(3, both.Point.Lon);
        // A placemark that has both keeps the Point and gets no Line.
        Assert.Null(both.Line);
        // An absent file gives a null tree.
        Assert.Null(new KmlFile(file + ".missing").Tree);
    }

    [Fact]
    public void KmlPlaceMarkReadsOnePointOrALineOfTheTokensThatParse()
    {
        KmlPlaceMark point = new KmlPlaceMark("p", " 108.5,34.25,10 ");
        Assert.Equal(108.5, point.Point.Lon);
        Assert.Equal(34.25, point.Point.Lat);
        Assert.Null(point.Line);

        // The token 3,4 has only two values and is skipped; the point is the first vertex.
        KmlPlaceMark line = new KmlPlaceMark("l", "1,2,0 3,4 5,6,0");
        Assert.Equal(1, line.Point.Lon);
        Assert.Equal(new[] { 1.0, 5.0 }, line.Line.Select(p => p.Lon));

        // A single two-value token yields no point.
        Assert.Null(new KmlPlaceMark("two", "108.5,34.25").Point);
    }
}
