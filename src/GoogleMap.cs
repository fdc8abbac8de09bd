using System;
using System.IO;
using System.Text.RegularExpressions;

namespace 谷歌地图
{
    /// <summary>
    /// The tile addresses, the tile cache and the download state shared by the whole program.
    /// A tile's address is its template followed by "x=…&y=…&z=…".
    /// </summary>
    static class GoogleMap
    {
        public const string GM_StarMap_Default = "http://khm0.google.com/kh/v=90&";
        public const string GD_StarMap_Default = "http://mt0.google.cn/vt/lyrs=s@110&gl=cn&";
        public const string GD_LandMap_Default = "http://mt0.google.cn/vt/lyrs=t@126&hl=zh-CN&gl=cn&";
        public const string GD_MapsMap_Default = "http://mt0.google.cn/vt/imgtp=png32&lyrs=m@160&hl=zh-CN&gl=cn&";
        public const string GD_LandMark_Default = "http://mt0.google.cn/vt/imgtp=png32&lyrs=r@160&hl=zh-CN&gl=cn&";
        public const string GD_StarMark_Default = "http://mt0.google.cn/vt/imgtp=png32&lyrs=h@160&hl=zh-CN&gl=cn&";

        public static string GM_StarMap = GM_StarMap_Default;
        public static string GD_StarMap = GD_StarMap_Default;
        public static string GD_LandMap = GD_LandMap_Default;
        public static string GD_MapsMap = GD_MapsMap_Default;
        public static string GM_StarMark;
        public static string GD_StarMark = GD_StarMark_Default;
        public static string GD_LandMark = GD_LandMark_Default;

        //缓存目录，每个图块一个文件
        public static string MapPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MapCache");

        //正在下载的图块数
        public static int ThreadCount = 0;

        //脱机模式：只显示缓存里的图块
        public static bool OffLineMode = false;

        /// <summary>
        /// The template that a menu text names, or null for 不显示地标 and unknown texts.
        /// </summary>
        public static string GetUrl(string mapType)
        {
            switch (mapType)
            {
                case "卫星图－谷歌Maps": return GM_StarMap;
                case "卫星图－谷歌Ditu": return GD_StarMap;
                case "地形图－谷歌Ditu": return GD_LandMap;
                case "道路图－谷歌Ditu": return GD_MapsMap;
                case "卫星地标－谷歌Ditu": return GD_StarMark;
                case "地形地标－谷歌Ditu": return GD_LandMark;
            }
            return null;
        }

        /// <summary>
        /// The cache file of a tile address: the address with every character that can't stand in
        /// a file name replaced, so a new version is a new file.
        /// </summary>
        public static string GetFileName(string url)
        {
            return Path.Combine(MapPath, Regex.Replace(url, @"[^\w@=.-]", "_") + ".png");
        }
    }
}
