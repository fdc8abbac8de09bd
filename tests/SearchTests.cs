/*
 * These tests check address search from the toolbar combo box. Enter sends a suggest query. One
 * suggestion leads straight to a geo query and centres the map there. Several suggestions drop
 * down a list, and picking an item centres the map on it. An unknown name shows a message, and
 * blank input sends no request. The tests also cover the URL escaping, a JSON reply that is cut
 * off, and getTrueGpsPoint.
 */
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using 谷歌地图;

public class SearchTests : MapTest
{
    static void Search(FormMain form, string text)
    {
        ToolStripComboBox address = Ui.Get<ToolStripComboBox>(form, "boxAddress");
        address.Text = text;
        // OnKeyDown is called directly with Return, as if Enter had been pressed in the box.
        Ui.Call(address, "OnKeyDown", new KeyEventArgs(Keys.Return));
    }

    [Fact]
    public void OneSuggestionCentresTheMapDirectlyOnTheTruePosition()
    {
        FormMain form = Open();
        MapBox box = Ui.Get<MapBox>(form, "box");
        box.MapCenterGps = new GpsPoint(116.4, 39.9);

        Search(form, "钟楼");

        // The query text is sent percent-escaped as UTF-8. That escape is 钟楼, as the UrlEncode
        // assert below shows.
        Assert.Equal(1, Requested("/maps/suggest?q=%E9%92%9F%E6%A5%BC&"));
        Assert.Equal(1, Requested("/maps/geo?q=%E9%92%9F%E6%A5%BC&"));
        // The centre is compared as degree, minute and second strings, which match the corrected
        // Bell Tower position checked in the last test.
        Assert.Equal("34,15,39.63N", box.MapCenterGps.getLatStr());
        Assert.Equal("108,56,32.35E", box.MapCenterGps.getLonStr());
    }

    [Fact]
    public void SeveralSuggestionsDropDownAndAPickCentresTheMapThere()
    {
        FormMain form = Open();
        MapBox box = Ui.Get<MapBox>(form, "box");
        ToolStripComboBox address = Ui.Get<ToolStripComboBox>(form, "boxAddress");

        Search(form, "西安");
        Assert.Equal(new object[] { "西安市钟楼", "西安市鼓楼", "西安市大雁塔" }, address.Items.Cast<object>());
        Assert.True(address.DroppedDown);
        // With several suggestions no geo request is made yet. A position is only looked up once
        // an item is picked.
        Assert.Equal(0, Requested("/maps/geo?q=%E8%A5%BF%E5%AE%89&"));

        address.DroppedDown = false;
        address.SelectedIndex = 2;
        // The expected centre is the picked place's coordinates after getTrueGpsPoint.
        GpsPoint expected = new GpsPoint(108.964190, 34.219490).getTrueGpsPoint();
        Assert.Equal(expected.getLatStr(), box.MapCenterGps.getLatStr());
        Assert.Equal(expected.getLonStr(), box.MapCenterGps.getLonStr());
    }

    [Fact]
    public void SearchTextIsEscapedByteForByteAndACutOffReplyEndsWhereItStops()
    {
        // UrlEncode escapes every UTF-8 byte, control characters included, in lower-case hex.
        Assert.Equal("%e9%92%9f%e6%a5%bc%09%0a", Tools.UrlEncode("钟楼\t\n"));

        JSON json = null;
        // The reply is missing its closing "]" and "}". Parsing runs on a background thread joined
        // for at most five seconds, so a parser that loops fails the test instead of hanging it.
        Thread parse = new Thread(() => json = new JSON("{\"suggestion\":[{\"query\":\"西安市钟楼\"},{\"query\":\"西安市鼓楼\"}"));
        parse.IsBackground = true;
        parse.Start();
        Assert.True(parse.Join(5000), "the parser did not stop at the end of the text");
        JObject suggestion = json.JOBJECT["suggestion"];
        Assert.Equal(2, suggestion.Count);
        Assert.Equal("西安市鼓楼", suggestion[1]["query"].StrValue);
    }

    [Fact]
    public void AnUnknownPlaceIsReportedAndBlankInputSendsNothing()
    {
        FormMain form = Open();
        var seen = Ui.Answering(() => Search(form, "火星"), dialog => dialog.DialogResult = DialogResult.OK);
        Assert.Equal("对不起，您输入的地址名没有找到。\r\n请换个地址名再试！", Ui.Said(Assert.Single(seen)));

        int asked = StandIn.Requests.Count;
        Ui.Get<ToolStripComboBox>(form, "boxAddress").Text = "  ";
        // ChangeMapAddress is called directly on whitespace-only text. It must show no dialog and
        // add no request.
        seen = Ui.Answering(() => Ui.Call(form, "ChangeMapAddress"), dialog => dialog.DialogResult = DialogResult.OK);
        Assert.Empty(seen);
        Assert.Equal(asked, StandIn.Requests.Count);
    }

    [Fact]
    public void TrueGpsPointUndoesTheOffsetInsideChinaOnly()
    {
        GpsPoint bellTower = new GpsPoint(108.946975, 34.259421).getTrueGpsPoint();
        Assert.Equal(34 + 15 / 60.0 + 39.63 / 3600, bellTower.Lat, 6);
        Assert.Equal(108 + 56 / 60.0 + 32.35 / 3600, bellTower.Lon, 6);

        // A point outside China comes back unchanged, exactly.
        GpsPoint london = new GpsPoint(-0.0754, 51.5055).getTrueGpsPoint();
        Assert.Equal(-0.0754, london.Lon);
        Assert.Equal(51.5055, london.Lat);
    }
}
