/*
 * Test support for the map form. StandIn starts a local Python map server once for the whole
 * collection and sends all default-proxy web traffic to it, logging each request line it reports.
 * MapTest gives each test fresh static GoogleMap state and a new cache folder, opens FormMain, and
 * removes what it made afterwards. Ui reaches private fields and handlers by reflection, waits for
 * tile downloads, answers modal dialogs, and reads pixels back from the drawn map or the cached
 * tiles.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using 谷歌地图;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs stubs/mapserver.py for the tests and points the default web proxy at it, as http_proxy
/// does for the program; keeps the request lines it logs.
/// </summary>
public class StandIn : IDisposable
{
    /// <summary>
    /// Filled from the server's stderr on a background thread, so every access locks it.
    /// </summary>
    public static readonly List<string> Requests = new List<string>();
    public static int Port;
    private readonly Process server;

    public StandIn()
    {
        // Binding port 0 lets the system pick a free port; the listener is stopped so the server
        // can take that port.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        Port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        string root = AppDomain.CurrentDomain.BaseDirectory;
        // Walks up from the test binaries' folder to the first one containing stubs.
        while (!Directory.Exists(Path.Combine(root, "stubs")))
        {
            root = Path.GetDirectoryName(root.TrimEnd('/'));
        }
        ProcessStartInfo start = new ProcessStartInfo("python3", Path.Combine(root, "stubs", "mapserver.py") + " " + Port);
        start.UseShellExecute = false;
        start.RedirectStandardOutput = true;
        start.RedirectStandardError = true;
        server = Process.Start(start);
        server.ErrorDataReceived += (s, e) => { if (e.Data != null) { lock (Requests) { Requests.Add(e.Data); } } };
        server.BeginErrorReadLine();
        // Blocks until the server writes its first stdout line, so no request is made before it
        // listens.
        server.StandardOutput.ReadLine();
        // WebClient instances that set no proxy of their own use this default, so the tile
        // requests reach the local server.
        WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", Port);
    }

    public void Dispose()
    {
        server.Kill();
    }
}

/// <summary>
/// One StandIn is shared by every test in the "map" collection and disposed after the last one.
/// </summary>
[CollectionDefinition("map")]
public class MapCollection : ICollectionFixture<StandIn>
{
}

/// <summary>
/// Each test starts with an empty cache folder, the default tile addresses, online, and closes
/// its forms at the end.
/// </summary>
[Collection("map")]
public abstract class MapTest : IDisposable
{
    protected readonly List<Form> Forms = new List<Form>();

    protected MapTest()
    {
        // A new folder per test, so tiles cached by one test never satisfy another.
        GoogleMap.MapPath = Path.Combine(Path.GetTempPath(), "map-test-" + Guid.NewGuid().ToString("N"));
        GoogleMap.OffLineMode = false;
        GoogleMap.GM_StarMap = GoogleMap.GM_StarMap_Default;
        GoogleMap.GD_StarMap = GoogleMap.GD_StarMap_Default;
        GoogleMap.GD_LandMap = GoogleMap.GD_LandMap_Default;
        GoogleMap.GD_MapsMap = GoogleMap.GD_MapsMap_Default;
        GoogleMap.GD_StarMark = GoogleMap.GD_StarMark_Default;
        GoogleMap.GD_LandMark = GoogleMap.GD_LandMark_Default;
        // Cleared so Requested counts only this test's requests.
        lock (StandIn.Requests) { StandIn.Requests.Clear(); }
    }

    public virtual void Dispose()
    {
        foreach (Form form in Forms) { form.Dispose(); }
        // Waits for in-flight downloads to finish before their cache folder is deleted.
        Ui.WaitTiles();
        if (Directory.Exists(GoogleMap.MapPath)) { Directory.Delete(GoogleMap.MapPath, true); }
    }

    /// <summary>FormMain created as Program does, shown (which loads it), its tiles arrived.</summary>
    protected FormMain Open()
    {
        FormMain form = new FormMain();
        Forms.Add(form);
        form.Show();
        Ui.WaitTiles();
        return form;
    }

    protected static int Requested(string text)
    {
        lock (StandIn.Requests) { return StandIn.Requests.FindAll(r => r.Contains(text)).Count; }
    }

    protected static string[] CachedFiles()
    {
        return Directory.Exists(GoogleMap.MapPath) ? Directory.GetFiles(GoogleMap.MapPath) : new string[0];
    }
}

static class Ui
{
    public static T Get<T>(object owner, string field)
    {
        // Public and non-public fields are both searched, so private designer controls are found
        // too.
        return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
    }

    public static object Call(object owner, string method, params object[] args)
    {
        return owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);
    }

    public static void Click(Form form, string item)
    {
        Get<ToolStripItem>(form, item).PerformClick();
    }

    /// <summary>
    /// Raises a mouse event on the control as the window system does; a wheel turns where the
    /// pointer is.
    /// </summary>
    public static void Mouse(Control control, string what, MouseButtons button, int x, int y, int delta = 0)
    {
        if (what == "Wheel") { Cursor.Position = control.PointToScreen(new Point(x, y)); }
        // Calls the protected OnMouseDown/Move/Up/Wheel handler, which raises the control's event.
        Call(control, "OnMouse" + what, new MouseEventArgs(button, 1, x, y, delta));
    }

    public static void WaitTiles()
    {
        DateTime end = DateTime.Now.AddSeconds(30);
        // Returns after five polls in a row (about 100 ms) with no download pending, or after 30
        // s. DoEvents runs the queued BeginInvoke redraws meanwhile.
        for (int quiet = 0; quiet < 5 && DateTime.Now < end; )
        {
            Application.DoEvents();
            Thread.Sleep(20);
            quiet = GoogleMap.ThreadCount > 0 ? 0 : quiet + 1;
        }
    }

    /// <summary>
    /// Runs act; each modal dialog that opens meanwhile is handed to answer, which must close it.
    /// Returns the dialogs seen, and fails if one is left open.
    /// </summary>
    public static List<Form> Answering(Action act, Action<Form> answer)
    {
        List<Form> seen = new List<Form>();
        // A WinForms timer ticks on the UI thread, also inside a modal dialog's message loop, so
        // it fires while act is blocked in ShowDialog.
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        timer.Interval = 50;
        timer.Tick += delegate
        {
            foreach (Form form in Application.OpenForms)
            {
                if (form.Modal && form.Visible && !seen.Contains(form))
                {
                    seen.Add(form);
                    Form dialog = form;
                    // Deferred with BeginInvoke so answer runs after this tick returns.
                    dialog.BeginInvoke(new MethodInvoker(() => answer(dialog)));
                }
            }
        };
        timer.Start();
        try
        {
            act();
        }
        finally
        {
            // Disposed even if act throws, so later dialogs are not answered.
            timer.Dispose();
        }
        foreach (Form form in Application.OpenForms)
        {
            Assert.False(form.Modal && form.Visible, "a dialog was left open: " + form.Text);
        }
        return seen;
    }

    /// <summary>A message box's message, or another dialog's title.</summary>
    public static string Said(Form dialog)
    {
        FieldInfo message = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
        return message != null ? (string)message.GetValue(dialog) : dialog.Text;
    }

    public static void Press(Control owner, string text)
    {
        foreach (Control c in owner.Controls)
        {
            if (c is Button && c.Text == text) { ((Button)c).PerformClick(); return; }
            // Searches nested containers as well.
            Press(c, text);
        }
    }

    /// <summary>The pixel of the cached tile of the template that lies under PicBox's (x, y).</summary>
    public static Color TilePixel(FormMain form, string template, int x, int y)
    {
        MapBox box = Get<MapBox>(form, "box");
        PictureBox pic = Get<PictureBox>(form, "PicBox");
        MapPoint center = box.MapCenterGps.getMapPoint(box.MapZoom);
        // The same window origin DrawMap uses: px / 256 is the tile column and px % 256 the pixel
        // within it. With origin 800 and x = 10, px = 810 gives column 3, pixel 42.
        long px = (long)Math.Round(center.MapX * 256) - pic.Width / 2 + x;
        long py = (long)Math.Round(center.MapY * 256) - pic.Height / 2 + y;
        string url = string.Format("{0}x={1}&y={2}&z={3}", template, px / 256, py / 256, box.MapZoom);
        using (Bitmap tile = new Bitmap(GoogleMap.GetFileName(url)))
        {
            return tile.GetPixel((int)(px % 256), (int)(py % 256));
        }
    }

    public static Color Pixel(FormMain form, int x, int y)
    {
        return ((Bitmap)Get<PictureBox>(form, "PicBox").Image).GetPixel(x, y);
    }

    /// <summary>How many pixels of the map have exactly this colour.</summary>
    public static int Count(FormMain form, Color colour)
    {
        Bitmap image = (Bitmap)Get<PictureBox>(form, "PicBox").Image;
        int n = 0;
        for (int y = 0; y < image.Height; y++)
        {
            for (int x = 0; x < image.Width; x++)
            {
                // ToArgb compares only the colour values; Color equality would also compare names,
                // so Color.Yellow would not match a plain pixel of the same colour.
                if (image.GetPixel(x, y).ToArgb() == colour.ToArgb()) { n++; }
            }
        }
        return n;
    }
}
