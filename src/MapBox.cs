/*
 * Renders a slippy tile map into bitmaps and keeps the screen copy current. DrawMap works out
 * which 256 px tiles cover a window centred on MapCenterGps, draws the base layer, then the label
 * layer, from the disk cache, and finishes with the grid and the placemarks. LoadShowMap draws
 * with wait false: missing tiles start background downloads, and each one that arrives calls
 * LoadShowMap again through the UI thread. LoadPrintMap draws with wait true, so each missing tile
 * is fetched before it is drawn. Downloads share GoogleMap.ThreadCount and the Loading list, and
 * land in the cache only by renaming a finished temp file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace 谷歌地图
{
    /// <summary>
    /// Draws the map around MapCenterGps into PicBox: the base tiles, the label tiles over them,
    /// the GPS grid and the KML placemarks. Tiles missing from the cache are fetched in the
    /// background, and the map is redrawn as each arrives.
    /// </summary>
    class MapBox
    {
        public const int MinZoom = 1;
        public const int MaxZoom = 18;

        //网格间距可选值（秒）
        private static readonly int[] GridSteps = { 1, 2, 5, 10, 30, 60, 120, 300, 600, 1800, 3600, 7200, 18000, 36000, 108000, 324000 };

        private PictureBox PicBox;
        private ToolStripProgressBar ProgressBar;
        //正在下载的图块地址
        private List<string> Loading = new List<string>();
        //当前画面的图块数
        private int TileCount;

        public GpsPoint MapCenterGps;
        public string MapBackType = "卫星图－谷歌Maps";
        public string MapRoadType = "卫星地标－谷歌Ditu";
        public bool ShowGrid = true;
        public Color GpsGridColor = Color.Yellow;
        public Color KmlPathColor = Color.Red;
        public Color KmlWordColor = Color.White;
        public List<KmlPlaceMark> PlaceMarkList = new List<KmlPlaceMark>();

        /// <summary>
        /// DrawMap, ToPixel and DrawGrid read this field directly, so they always use the level the
        /// setter accepted.
        /// </summary>
        private int mapZoom = 15;
        /// <summary>
        /// A level outside MinZoom to MaxZoom is ignored.
        /// </summary>
        public int MapZoom
        {
            get { return mapZoom; }
            set
            {
                if (value >= MinZoom && value <= MaxZoom)
                {
                    mapZoom = value;
                }
            }
        }

        public MapBox(PictureBox picBox, ToolStripProgressBar progressBar)
        {
            PicBox = picBox;
            ProgressBar = progressBar;
        }

        /// <summary>
        /// Nothing is drawn before FormMain_Load sets the centre (hiding LeftPanel resizes the box
        /// first) or while the box has no area.
        /// </summary>
        public void LoadShowMap()
        {
            if (MapCenterGps == null || PicBox.Width < 1 || PicBox.Height < 1) { return; }
            // DrawTile increments TileCount once per tile it draws, cached or not, and
            // ShowProgress uses it as the bar's maximum, so it restarts at zero on each redraw.
            TileCount = 0;
            // The old image is disposed only after the new one is assigned, so the PictureBox
            // never holds a disposed image.
            Image old = PicBox.Image;
            PicBox.Image = DrawMap(PicBox.Width, PicBox.Height, false);
            if (old != null) { old.Dispose(); }
            ShowProgress();
        }

        /// <summary>
        /// Fetches every tile first, saves the picture in the format the file's extension names,
        /// then shows the map at the new centre and level.
        /// </summary>
        public void LoadPrintMap(int width, int height, string fileName)
        {
            Bitmap bmp = DrawMap(width, height, true);
            ImageFormat format = ImageFormat.Png;
            // Only .jpg, .jpeg and .bmp change the format; any other extension, or none, gives
            // PNG. ToLower lets ".JPG" match too.
            switch (Path.GetExtension(fileName).ToLower())
            {
                case ".jpg":
                case ".jpeg":
                    format = ImageFormat.Jpeg;
                    break;
                case ".bmp":
                    format = ImageFormat.Bmp;
                    break;
            }
            bmp.Save(fileName, format);
            bmp.Dispose();
            LoadShowMap();
        }

        //进度条显示还在下载的图块
        private void ShowProgress()
        {
            // Maximum is at least coming, so Value never goes negative. With 12 tiles drawn and 5
            // pending: Maximum 12, Value 7. With 20 still pending from earlier redraws: Maximum
            // 20, Value 0.
            int coming = GoogleMap.ThreadCount;
            ProgressBar.Visible = coming > 0;
            ProgressBar.Maximum = Math.Max(TileCount, coming);
            ProgressBar.Value = ProgressBar.Maximum - coming;
        }

        private Bitmap DrawMap(int width, int height, bool wait)
        {
            MapPoint center = MapCenterGps.getMapPoint(mapZoom);
            // left and top are the window's top-left corner in world pixels (256 per tile unit).
            // At zoom 1 with MapX 1.0 and width 400: 256 − 200 = 56.
            int left = (int)Math.Round(center.MapX * 256) - width / 2;
            int top = (int)Math.Round(center.MapY * 256) - height / 2;
            int n = 1 << mapZoom;

            Bitmap bmp = new Bitmap(width, height);
            Graphics g = Graphics.FromImage(bmp);
            g.Clear(Color.Black);
            // The base layer comes first so the label tiles are drawn over it; a type GetUrl
            // doesn't know returns null and its layer is skipped.
            foreach (string mapType in new string[] { MapBackType, MapRoadType })
            {
                string url = GoogleMap.GetUrl(mapType);
                if (url == null) { continue; }
                // Rows are kept within 0 to n−1 because there are no tiles north or south of the
                // Mercator square; columns are not, since longitude repeats.
                for (int y = Math.Max(0, (int)Math.Floor(top / 256.0)); y < n && y * 256 < top + height; y++)
                {
                    for (int x = (int)Math.Floor(left / 256.0); x * 256 < left + width; x++)
                    {
                        // Wraps the column into 0 to n−1 for the address: with n = 4, x = −1 gives
                        // 3 and x = 5 gives 1. The drawing position still uses the unwrapped x, so
                        // the world repeats sideways.
                        string tileUrl = string.Format("{0}x={1}&y={2}&z={3}", url, (x % n + n) % n, y, mapZoom);
                        DrawTile(g, tileUrl, x * 256 - left, y * 256 - top, wait);
                    }
                }
            }
            if (ShowGrid)
            {
                DrawGrid(g, left, top, width, height);
            }
            // Drawn after the tiles and the grid so the placemarks stay on top.
            DrawPlaceMarks(g, left, top);
            g.Dispose();
            return bmp;
        }

        private void DrawTile(Graphics g, string url, int x, int y, bool wait)
        {
            TileCount++;
            string file = GoogleMap.GetFileName(url);
            // In offline mode a missing tile is neither fetched nor drawn, leaving the black
            // background.
            if (!File.Exists(file) && !GoogleMap.OffLineMode)
            {
                // Creating a folder that already exists does nothing; this makes sure the rename
                // into the cache has somewhere to go.
                Directory.CreateDirectory(GoogleMap.MapPath);
                if (wait)
                {
                    DownloadTile(url, file);
                }
                else
                {
                    StartDownload(url, file);
                }
            }
            // After a synchronous fetch the file is usually there now; after an asynchronous start
            // it usually isn't, and the tile appears on the redraw that its arrival triggers.
            if (File.Exists(file))
            {
                // Reading the bytes first means the Image holds no handle on the cache file.
                Image img = Image.FromStream(new MemoryStream(File.ReadAllBytes(file)));
                g.DrawImage(img, new Rectangle(x, y, 256, 256));
                img.Dispose();
            }
        }

        /// <summary>
        /// Fetches a missing tile in the background (GoogleMap.ThreadCount counts them). A tile that
        /// arrives redraws the map on the UI thread; one that fails only updates the progress bar,
        /// so a lost server is not asked again at once.
        /// </summary>
        private void StartDownload(string url, string file)
        {
            lock (Loading)
            {
                // A redraw while this tile is still in flight starts no second request for it.
                if (Loading.Contains(url)) { return; }
                Loading.Add(url);
            }
            // Counted before the request starts, so the ShowProgress that follows this draw
            // already includes it.
            Interlocked.Increment(ref GoogleMap.ThreadCount);
            // A unique temp name keeps two downloads of the same tile from writing to one file.
            string temp = file + "." + Guid.NewGuid().ToString("N");
            WebClient client = new WebClient();
            client.DownloadFileCompleted += delegate (object sender, AsyncCompletedEventArgs e)
            {
                client.Dispose();
                bool ok = KeepTile(e.Error, temp, file);
                // Loading and ThreadCount are updated before the redraw is queued, so the redraw
                // sees the tile as no longer pending and may request it again if it is still
                // missing.
                lock (Loading)
                {
                    Loading.Remove(url);
                }
                Interlocked.Decrement(ref GoogleMap.ThreadCount);
                try
                {
                    // The completion handler may run off the UI thread; BeginInvoke moves the
                    // redraw onto the thread that owns PicBox.
                    PicBox.BeginInvoke(ok ? new MethodInvoker(LoadShowMap) : new MethodInvoker(ShowProgress));
                }
                catch (InvalidOperationException)
                {
                    //窗口已经关闭
                }
            };
            client.DownloadFileAsync(new Uri(url), temp);
        }

        private static void DownloadTile(string url, string file)
        {
            string temp = file + "." + Guid.NewGuid().ToString("N");
            WebClient client = new WebClient();
            Exception error = null;
            try
            {
                client.DownloadFile(url, temp);
            }
            catch (WebException ex)
            {
                error = ex;
            }
            client.Dispose();
            // The result is not needed: DrawTile checks File.Exists afterwards, and a failed tile
            // stays black.
            KeepTile(error, temp, file);
        }

        //下载到临时文件再改名，画图时不会读到一半的文件
        private static bool KeepTile(Exception error, string temp, string file)
        {
            try
            {
                // File.Move throws IOException when the target already exists, which is the case
                // the catch below handles.
                if (error == null)
                {
                    File.Move(temp, file);
                    return true;
                }
            }
            catch (IOException)
            {
                //同一图块已经由别的下载存好
            }
            // Reached on a download error or a lost rename race; deleting a file that doesn't
            // exist does not throw.
            File.Delete(temp);
            return false;
        }

        private PointF ToPixel(GpsPoint point, int left, int top)
        {
            MapPoint p = point.getMapPoint(mapZoom);
            // World pixels minus the window's corner give PicBox coordinates, as in DrawMap.
            return new PointF((float)(p.MapX * 256 - left), (float)(p.MapY * 256 - top));
        }

        /// <summary>
        /// Longitude and latitude lines at the first step in GridSteps that puts them at least
        /// 100 px apart, each labelled with its value.
        /// </summary>
        private void DrawGrid(Graphics g, int left, int top, int width, int height)
        {
            // MapY grows southward, so the bottom-left corner gives the lowest longitude and
            // latitude and the top-right corner the highest.
            GpsPoint min = new MapPoint(left / 256.0, (top + height) / 256.0).getGpsPoint(mapZoom);
            GpsPoint max = new MapPoint((left + width) / 256.0, top / 256.0).getGpsPoint(mapZoom);
            // If no step is wide enough, as at low zoom levels, the largest one is used.
            double step = GridSteps[GridSteps.Length - 1] / 3600.0;
            foreach (int seconds in GridSteps)
            {
                // The step's width in pixels along longitude. At zoom 15 a whole turn is 256 ×
                // 32768 px, so 10 s is about 65 px and 30 s about 194 px, which is chosen.
                if (seconds / 3600.0 / 360.0 * 256 * (1 << mapZoom) >= 100)
                {
                    step = seconds / 3600.0;
                    break;
                }
            }
            Pen pen = new Pen(GpsGridColor);
            Brush brush = new SolidBrush(GpsGridColor);
            // Starting from the ceiling puts every line on a multiple of step: with a 30 s step
            // and min.Lon 108.94, i starts at 13073 and the first line is at about 108.9417.
            for (long i = (long)Math.Ceiling(min.Lon / step); i * step <= max.Lon; i++)
            {
                GpsPoint p = new GpsPoint(i * step, min.Lat);
                float x = ToPixel(p, left, top).X;
                g.DrawLine(pen, x, 0, x, height);
                // Because left can lie in a repeated copy of the world, i * step may pass ±180;
                // getLonStr folds it back into range for the label.
                g.DrawString(p.getLonStr(), SystemFonts.DefaultFont, brush, x + 2, 2);
            }
            for (long i = (long)Math.Ceiling(min.Lat / step); i * step <= max.Lat; i++)
            {
                GpsPoint p = new GpsPoint(min.Lon, i * step);
                float y = ToPixel(p, left, top).Y;
                g.DrawLine(pen, 0, y, width, y);
                g.DrawString(p.getLatStr(), SystemFonts.DefaultFont, brush, 2, y + 2);
            }
            pen.Dispose();
            brush.Dispose();
        }

        /// <summary>
        /// Each placemark's path through Line in KmlPathColor, then its Point as a small mark with
        /// its Name beside it in KmlWordColor.
        /// </summary>
        private void DrawPlaceMarks(Graphics g, int left, int top)
        {
            Pen pen = new Pen(KmlPathColor, 2);
            Brush brush = new SolidBrush(KmlWordColor);
            foreach (KmlPlaceMark mark in PlaceMarkList)
            {
                // DrawLines needs at least two points.
                if (mark.Line != null && mark.Line.Count > 1)
                {
                    g.DrawLines(pen, mark.Line.ConvertAll(p => ToPixel(p, left, top)).ToArray());
                }
                if (mark.Point != null)
                {
                    PointF p = ToPixel(mark.Point, left, top);
                    // A 6 px dot centred on the point.
                    g.FillEllipse(brush, p.X - 3, p.Y - 3, 6, 6);
                    g.DrawString(mark.Name, SystemFonts.DefaultFont, brush, p.X + 5, p.Y - 6);
                }
            }
            pen.Dispose();
            brush.Dispose();
        }
    }
}
