/*
 * Hosts a MapBox that draws into PicBox, and turns toolbar clicks, mouse drags, wheel turns,
 * address lookups and KML tree checks into changes of MapBox state (centre GPS, zoom, layer types,
 * colours, placemark list), each followed by LoadShowMap to redraw. Screen pixels become map units
 * by dividing the offset from the PicBox centre by 256, then converting through MapPoint and
 * GpsPoint at the current zoom. The two mouse points are shared state: a left drag uses them for
 * panning, a right drag for the selection rectangle that the print command reads. FormMain_Load
 * must run before any other handler, because it creates box.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace 谷歌地图
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// One HTTP helper serves both the geocode and the suggestion requests; its ErrMsg is read
        /// only after HttpGet returns null.
        /// </summary>
        WebHttpClass WebHttp = new WebHttpClass();

        //地图控件
        MapBox box;

        //地图打印窗口
        FormPrint formPrint = new FormPrint();
        /// <summary>
        /// Both dialogs live as long as the form and are reused, so values set on formPrint persist
        /// between prints unless they are reset before each show.
        /// </summary>
        FormUpdate formUpdate = new FormUpdate();

        //鼠标砖石之间的位置
        Point mouseDownPoint;
        /// <summary>
        /// When mouseMovePoint equals mouseDownPoint there is no selection. MouseDown sets both to
        /// the same point, a right drag moves only mouseMovePoint, and Paint and the print command
        /// test the difference.
        /// </summary>
        Point mouseMovePoint;

        /// <summary>
        /// Nesting depth of KmlTree_AfterCheck. Setting a child's Checked raises AfterCheck again
        /// from inside the handler, so only the outermost call sees the count return to 0.
        /// </summary>
        int KmlTreeCheckCount = 0;

        

        public FormMain()
        {
            InitializeComponent();
        }
        private void FormMain_Load(object sender, EventArgs e)
        {

            //初始化变量
            this.MouseWheel += new MouseEventHandler(FormMain_MouseWheel);

            // box is created here rather than in the constructor, so every handler that uses box
            // relies on Load having run. PicBoxSizeChanged checks for null because SizeChanged can
            // fire before this point.
            box = new MapBox(PicBox, toolProgressBar);
            LeftPanel.Visible = false;
            toolProgressBar.Visible = false;

            // Registry overrides are applied before the first LoadShowMap, so the very first tiles
            // already use the stored URLs.
            UpdateUrlsFromReg();

            box.MapCenterGps = new GpsPoint("西安市钟楼 34,15,39.63N 108,56,32.35E");
            box.LoadShowMap();
        }

        /// <summary>
        /// Makes PicBox fill the centre panel at the origin again, which also cancels any drag
        /// offset, and then reloads the map for the new size or centre.
        /// </summary>
        private void PicBoxSizeChanged()
        {
            PicBox.Width = CenterPanel.Width;
            PicBox.Height = CenterPanel.Height;
            PicBox.Location = new Point(0, 0);
            if (box != null) { box.LoadShowMap(); }
        }

        /// <summary>
        /// A stored value replaces the matching static GoogleMap URL only when it is present and
        /// longer than 10 characters. A missing, empty or short value (for example 8 characters)
        /// leaves the built-in URL in place.
        /// </summary>
        private void UpdateUrlsFromReg()
        {
            RegEdit reg = new RegEdit("GoogleMap");
            string tempStr=null;

            //更新谷歌地图工具条
            tempStr = reg.GetString("GM_StarMap");
            if (tempStr != null && tempStr.Length > 10)
            {
                GoogleMap.GM_StarMap = tempStr;
            }
            tempStr = reg.GetString("GD_StarMap");
            if (tempStr != null && tempStr.Length > 10)
            {
                GoogleMap.GD_StarMap = tempStr;
            }
            tempStr = reg.GetString("GD_LandMap");
            if (tempStr != null && tempStr.Length > 10)
            {
                GoogleMap.GD_LandMap = tempStr;
            }
            tempStr = reg.GetString("GD_MapsMap");
            if (tempStr != null && tempStr.Length > 10)
            {
                GoogleMap.GD_MapsMap = tempStr;
            }


            tempStr = reg.GetString("GM_StarMark");
            if (tempStr != null && tempStr.Length > 10)
            {
                GoogleMap.GM_StarMark = tempStr;
            }
            tempStr = reg.GetString("GD_StarMark");
            if (tempStr != null && tempStr.Length > 10)
            {
                GoogleMap.GD_StarMark = tempStr;
            }
            tempStr = reg.GetString("GD_LandMark");
            if (tempStr != null && tempStr.Length > 10)
            {
                GoogleMap.GD_LandMark = tempStr;
            }
        }

        
        private void btnUpdateUrl_Click(object sender, EventArgs e)
        {
            formUpdate.ShowDialog();
        }

        private void btnShowGrid_Click(object sender, EventArgs e)
        {
            // The toggle follows box.ShowGrid rather than the menu's own Checked state, and the
            // menu tick is set to match it.
            if (box.ShowGrid)
            {
                //隐藏网格
                box.ShowGrid = false;
                ((ToolStripMenuItem)sender).Checked = false;
            }
            else
            {
                //显示网格
                box.ShowGrid = true;
                ((ToolStripMenuItem)sender).Checked = true;
            }
            box.LoadShowMap();
        }

        /// <summary>
        /// This handler is also attached to the toolMapRoadSelect button itself. That sender is a
        /// ToolStripDropDownButton, so the exact-type check returns at once for it.
        /// </summary>
        private void btnMapRoadType_Click(object sender, EventArgs e)
        {
            //触发信息不是按钮
            if (sender.GetType() != typeof(ToolStripMenuItem)) { return; }

            //遍历按钮列表
            foreach (ToolStripItem item in toolMapRoadSelect.DropDownItems)
            {
                // Separators in the drop-down are skipped, so only menu items take part in the
                // radio-style check.
                if (item.GetType() != typeof(ToolStripMenuItem)) { continue; }
                if (item.Text == ((ToolStripMenuItem)sender).Text)
                {
                    //设置成当前地图
                    ((ToolStripMenuItem)item).Checked = true;
                    // The item's visible Text is the value MapBox receives as the layer type, so
                    // renaming a menu item changes what MapBox gets.
                    box.MapRoadType = ((ToolStripMenuItem)sender).Text;
                    box.LoadShowMap();
                }
                else
                {
                    //清理按钮状态
                    ((ToolStripMenuItem)item).Checked = false;
                }
            }
            // toolMsg sits next to the status label for scale and shows the current zoom level.
            toolMsg.Text = box.MapZoom.ToString();
        }

        /// <summary>
        /// Same radio-style selection as btnMapRoadType_Click, applied to the background map
        /// drop-down and box.MapBackType.
        /// </summary>
        private void btnMapBackType_Click(object sender, EventArgs e)
        {
            //触发信息不是按钮
            if (sender.GetType() != typeof(ToolStripMenuItem)) { return; }

            //遍历按钮列表
            foreach (ToolStripItem item in toolMapBackSelect.DropDownItems)
            {
                if (item.GetType() != typeof(ToolStripMenuItem)) { continue; }
                if (item.Text == ((ToolStripMenuItem)sender).Text)
                {
                    //设置成当前地图
                    ((ToolStripMenuItem)item).Checked = true;
                    box.MapBackType = ((ToolStripMenuItem)sender).Text;
                    box.LoadShowMap();
                }
                else
                {
                    //清理按钮状态
                    ((ToolStripMenuItem)item).Checked = false;
                }
            }
            toolMsg.Text = box.MapZoom.ToString();
        }

        private void btnKmlPanel_Click(object sender, EventArgs e)
        {
            // The menu tick follows the panel's visibility, which btnKmlFile_Click can also switch
            // on.
            if (LeftPanel.Visible)
            {
                LeftPanel.Visible = false;
                ((ToolStripMenuItem)sender).Checked = false;
            }
            else
            {
                LeftPanel.Visible = true;
                ((ToolStripMenuItem)sender).Checked = true;
            }
        }

        private void btnPrintMethod1_Click(object sender, EventArgs e)
        {
            // A usable selection needs a non-zero width and a non-zero height. A purely horizontal
            // or vertical drag is refused.
            if (mouseMovePoint.X == mouseDownPoint.X
                || mouseMovePoint.Y == mouseDownPoint.Y)
            {
                MessageBox.Show("请先用鼠标右键选择截取范围，再进行地图截取！");
                return;
            }

            //计算center
            MapPoint MapCenter = box.MapCenterGps.getMapPoint(box.MapZoom);

            // Each corner is its pixel offset from the PicBox centre, divided by 256 and added to
            // the centre's map coordinates. For example, with Width 700 and a press at X 450, the
            // offset is (450 - 350) / 256, about 0.39 map units east of centre.
            MapPoint startPoint = new MapPoint(
                            MapCenter.MapX + (mouseDownPoint.X - PicBox.Width / 2) / 256.0,
                            MapCenter.MapY + (mouseDownPoint.Y - PicBox.Height / 2) / 256.0
                            );
            MapPoint endPoint = new MapPoint(
                            MapCenter.MapX + (mouseMovePoint.X - PicBox.Width / 2) / 256.0,
                            MapCenter.MapY + (mouseMovePoint.Y - PicBox.Height / 2) / 256.0
                            );
            formPrint.StartGps = startPoint.getGpsPoint(box.MapZoom);
            formPrint.EndGps = endPoint.getGpsPoint(box.MapZoom);
            // Cleared before showing the dialog so that, after OK, the centre read back is the one
            // the dialog chose for this print.
            formPrint.MapCenterGps = null;

            formPrint.MapType = box.MapBackType;
            if (formPrint.ShowDialog() == DialogResult.OK)
            {
                // Collapsing the selection removes the rectangle and forces a new right-drag
                // before the next print.
                mouseMovePoint = mouseDownPoint;
                box.MapZoom = formPrint.MapZoom;
                box.MapCenterGps = formPrint.MapCenterGps;
                box.LoadPrintMap(formPrint.MapWidth, formPrint.MapHeight, formPrint.MapFileName);
            }
        }

        

        

        private void btnKmlFile_Click(object sender, EventArgs e)
        {
            // The previous tree is replaced only when the file parses into a non-null Tree. A
            // cancelled dialog or a failed parse leaves KmlTree unchanged.
            if(KmlFileDialog.ShowDialog()==DialogResult.OK){
                KmlFile File = new KmlFile(KmlFileDialog.FileName);
                if (File.Tree != null)
                {
                    KmlTree.Nodes.Clear();
                    foreach (TreeNode node in File.Tree.Nodes)
                    {
                        KmlTree.Nodes.Add(node);
                    }
                    LeftPanel.Visible = true;
                }
            }

        }
        private void btnClearFile_Click(object sender, EventArgs e)
        {
            // Deletion needs confirmation and is refused while GoogleMap.ThreadCount is above
            // zero, so files are not removed while tile reads are in progress.
            if (MessageBox.Show("清空缓存将把已经下载到您的计算机里的图片全部清除！\r\n需要用的时候会重新下载，您确定要清空么？", "确认",MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            if (GoogleMap.ThreadCount > 0)
            {
                MessageBox.Show("正在读取地图中，暂时不能清理！");
                return;
            }

            //清理缓存
            if (System.IO.Directory.Exists(GoogleMap.MapPath) == true)
            {
                // Only files directly inside MapPath are deleted; subfolders are left alone. If
                // the folder does not exist, no message is shown.
                string[] AllFilePath = System.IO.Directory.GetFiles(GoogleMap.MapPath);
                foreach (string FilePath in AllFilePath)
                {
                    System.IO.File.Delete(FilePath);
                }
                MessageBox.Show("清理完成，" + AllFilePath.Length + "个文件被删除！");
            }


        }

        private void ToolGpsGridColor_Click(object sender, EventArgs e)
        {
            // The shared colour dialog opens on the current colour. Cancelling leaves the box and
            // the map unchanged.
            colorDialog1.Color = box.GpsGridColor;
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                box.GpsGridColor = colorDialog1.Color;
                box.LoadShowMap();
            }
                
        }

        private void ToolKmlPathColor_Click(object sender, EventArgs e)
        {
            colorDialog1.Color = box.KmlPathColor;
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                box.KmlPathColor = colorDialog1.Color;
                box.LoadShowMap();
            }
        }

        private void ToolKmlWordColor_Click(object sender, EventArgs e)
        {
            colorDialog1.Color = box.KmlWordColor;
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                box.KmlWordColor = colorDialog1.Color;
                box.LoadShowMap();
            }
        }

        /// <summary>
        /// Any button press collapses the selection to a point, and Refresh repaints to erase the
        /// old rectangle.
        /// </summary>
        private void PicBox_MouseDown(object sender, MouseEventArgs e)
        {
            mouseDownPoint = new Point(e.X, e.Y);
            mouseMovePoint = new Point(e.X, e.Y);
            PicBox.Refresh();
        }

        private void PicBox_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // On a left release, a non-zero PicBox offset means the image was dragged. The
                // centre moves the opposite way: Left = 256 shifts the centre one map unit west.
                if (PicBox.Left != 0 || PicBox.Top != 0)
                {
                    //计算center
                    MapPoint MapCenter = box.MapCenterGps.getMapPoint(box.MapZoom);
                    MapCenter.MapX -= PicBox.Left / 256.0;
                    MapCenter.MapY -= PicBox.Top / 256.0;
                    box.MapCenterGps = MapCenter.getGpsPoint(box.MapZoom);

                    // The dragged image is redrawn onto a new bitmap at its offset. The picture
                    // stays in place visually while PicBoxSizeChanged moves the control back to
                    // (0,0) and loads the new tiles.
                    Bitmap bmap = new Bitmap(PicBox.Image.Width, PicBox.Image.Height);
                    Graphics g = Graphics.FromImage(bmap);
                    g.DrawImage(PicBox.Image, PicBox.Left, PicBox.Top);
                    PicBox.Image = bmap;
                    g.Dispose();
                    PicBoxSizeChanged();
                }
            }
        }

        private void PicBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Event coordinates are relative to PicBox, which moves with the cursor, so this
                // difference is the step since the last move, not the total drag.
                int offSet_X = e.X - mouseDownPoint.X;
                int offSet_Y = e.Y - mouseDownPoint.Y;
                PicBox.Location = new Point(PicBox.Location.X + offSet_X, PicBox.Location.Y + offSet_Y);
            }
            if (e.Button == MouseButtons.Right)
            {
                mouseMovePoint = new Point(e.X, e.Y);
                PicBox.Refresh();
            }

            // During a left drag the centre has not been updated yet, so the status coordinates
            // are not refreshed until the drag ends.
            if (e.Button != MouseButtons.Left)
            {

                //计算center
                MapPoint MapCenter = box.MapCenterGps.getMapPoint(box.MapZoom);
                // The cursor's position equals the centre plus its pixel offset from the middle of
                // PicBox divided by 256. It is shown as longitude and latitude strings.
                MapCenter.MapX += (e.X - PicBox.Width / 2) / 256.0;
                MapCenter.MapY += (e.Y - PicBox.Height / 2) / 256.0;
                GpsPoint MapCenterGps = MapCenter.getGpsPoint(box.MapZoom);

                toolGpsX.Text = MapCenterGps.getLonStr();
                toolGpsY.Text = MapCenterGps.getLatStr();
            }
        }

        private void PicBox_MouseEnter(object sender, EventArgs e)
        {
            // PicBox takes focus when the mouse enters, except while the user is typing in the
            // address box.
            if (boxAddress.Focused == false)
            {
                PicBox.Focus();
            }
        }

        private void PicBox_Paint(object sender, PaintEventArgs e)
        {
            if (mouseMovePoint.X != mouseDownPoint.X
                || mouseMovePoint.Y != mouseDownPoint.Y)
            {
                // The rectangle is normalised from the two corners so any drag direction works.
                // For example, a press at (100,80) and a move to (40,120) give x 40, y 80, w 60, h
                // 40.
                int x = mouseDownPoint.X < mouseMovePoint.X ? mouseDownPoint.X : mouseMovePoint.X;
                int y = mouseDownPoint.Y < mouseMovePoint.Y ? mouseDownPoint.Y : mouseMovePoint.Y;
                int w = Math.Abs(mouseMovePoint.X - mouseDownPoint.X);
                int h = Math.Abs(mouseMovePoint.Y - mouseDownPoint.Y);
                SolidBrush semiTransBrush2
                    = new SolidBrush(Color.FromArgb(150, 255, 255, 255));
                Pen pen = new Pen(Color.White);
                e.Graphics.FillRectangle(semiTransBrush2, x, y, w, h);
                e.Graphics.DrawRectangle(pen, x, y, w, h);
                semiTransBrush2.Dispose();
                pen.Dispose();


            }
        }

        private void FormMain_MouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta == 0) { return; }
            // The cursor is mapped into CenterPanel coordinates to test PicBox.Bounds, so wheel
            // turns elsewhere on the form are ignored.
            if (PicBox.Bounds.Contains(CenterPanel.PointToClient(MousePosition)) == true)
            {
                int oldZoom = box.MapZoom;
                if (e.Delta > 0)
                {
                    box.MapZoom++;
                }
                else
                {
                    box.MapZoom--;
                }
                // If setting MapZoom left it unchanged, nothing is redrawn.
                if (oldZoom == box.MapZoom) { return; }

                // A quick preview is drawn only when the image matches the control size. Zooming
                // in draws the image at double size offset by half, so a 600-pixel width becomes
                // 1200 drawn at -300. Zooming out draws it at half size on black at a quarter
                // offset, so 300 pixels wide at x 150.
                if (PicBox.Image.Width == PicBox.Width && PicBox.Image.Height == PicBox.Height)
                {
                    Graphics g = Graphics.FromImage(PicBox.Image);
                    if (e.Delta > 0)
                    {
                        Bitmap bmap = new Bitmap(PicBox.Image, PicBox.Image.Width * 2, PicBox.Image.Height * 2);
                        g.DrawImage(bmap, -PicBox.Image.Width / 2, -PicBox.Image.Height / 2);
                        bmap.Dispose();
                    }
                    else
                    {
                        Bitmap bmap = new Bitmap(PicBox.Image, PicBox.Image.Width / 2, PicBox.Image.Height / 2);
                        g.Clear(Color.Black);
                        g.DrawImage(bmap, PicBox.Image.Width / 4, PicBox.Image.Height / 4);
                        bmap.Dispose();
                    }
                    PicBox.Refresh();
                    g.Dispose();
                }

                // LoadShowMap then replaces the scaled preview with the map at the new zoom.
                box.LoadShowMap();
                toolMsg.Text = box.MapZoom.ToString();
            }
        }

        private void CenterPanel_SizeChanged(object sender, EventArgs e)
        {
            PicBoxSizeChanged();
        }

        private void btnOffLine_Click(object sender, EventArgs e)
        {

            // Leaving offline mode reloads the map; entering it only changes the flag, the menu
            // tick and the title.
            if (GoogleMap.OffLineMode == true)
            {
                GoogleMap.OffLineMode = false;
                ((ToolStripMenuItem)sender).Checked = false;
                this.Text = "谷歌GPS地图";
                box.LoadShowMap();
            }
            else
            {
                GoogleMap.OffLineMode = true;
                ((ToolStripMenuItem)sender).Checked = true;
                this.Text = "谷歌GPS地图－脱机模式";
            }
        }

        private void btnAbout_Click(object sender, EventArgs e)
        {
            FormAbout form = new FormAbout();
            form.ShowDialog();
            form.Close();
            form.Dispose();

        }
        private void ChangeMapAddress()
        {
            // Blank or whitespace-only input does nothing.
            if (boxAddress.Text.Trim() == "") { return; }

            string Url = "http://maps.google.com/maps/geo?q=" + Tools.UrlEncode(boxAddress.Text)
                + "&output=csv&key=YOUR_GOOGLE_MAPS_API_KEY";

            string strResult = WebHttp.HttpGet(Url);
            if (strResult == null)
            {
                MessageBox.Show("访问地址服务器出错！\r\n" + WebHttp.ErrMsg);
                return;
            }

            // The reply is split on commas, and field 0 must parse to 200. Field 3 is passed to
            // GpsPoint first and field 2 second, and the centre becomes getTrueGpsPoint of that
            // point.
            string[] strs = strResult.Split(',');
            if (Tools.Str2Int(strs[0]) != 200)
            {
                MessageBox.Show("对不起，您输入的地址名没有找到。\r\n请换个地址名再试！");
                return;
            }
            GpsPoint point = new GpsPoint(Tools.Str2Double(strs[3]), Tools.Str2Double(strs[2]));

            box.MapCenterGps = point.getTrueGpsPoint();
            box.LoadShowMap();
            PicBox.Focus();
        }
        /// <summary>
        /// Asks for address suggestions for the typed text. A failed request, a missing list or
        /// fewer than 2 suggestions falls back to geocoding the text directly, so a single
        /// suggestion goes straight to ChangeMapAddress.
        /// </summary>
        private void FindLikeAddress()
        {
            string Url = "http://maps.google.com/maps/suggest?q=" + Tools.UrlEncode(boxAddress.Text)
                + "&hl=zh-CN&src=1&num=20&numps=5";

            string strResult = WebHttp.HttpGet(Url);
            // Old suggestions are cleared before any outcome, so a fallback also leaves the
            // drop-down empty.
            boxAddress.Items.Clear();
            if (strResult == null)
            {
                ChangeMapAddress();
                return;
            }

            JSON json = new JSON(strResult);

            if (json.JOBJECT == null || json.JOBJECT["suggestion"] == null)
            {
                ChangeMapAddress();
                return;
            }
            if (json.JOBJECT["suggestion"].Count < 2)
            {
                ChangeMapAddress();
                return;
            }

            foreach (JObject item in json.JOBJECT["suggestion"])
            {
                boxAddress.Items.Add(item["query"].StrValue);
            }
            // Opening the list lets the user pick an entry, which raises SelectedIndexChanged and
            // geocodes that entry.
            boxAddress.DroppedDown = true;
        }
        private void boxAddress_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeMapAddress();
        }

        private void boxAddress_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                FindLikeAddress();
                // Handled stops the combo box from processing Enter itself after the lookup.
                e.Handled = true;
            }
        }

        private void KmlTree_AfterCheck(object sender, TreeViewEventArgs e)
        {
            KmlTreeCheckCount++;
            // Each child copies the parent's state, and its own AfterCheck cascades further down.
            // When a parent with two leaves is checked, the count rises to 2 in the nested calls
            // and returns to 1, so only the outer call rebuilds.
            foreach (TreeNode item in e.Node.Nodes)
            {
                item.Checked = e.Node.Checked;
            }
            KmlTreeCheckCount--;
            if (KmlTreeCheckCount == 0)
            {
                TreeView tree = (TreeView)sender;
                // The placemark list is rebuilt from scratch from every checked, tagged node, then
                // redrawn once.
                box.PlaceMarkList.Clear();
                foreach (TreeNode item in tree.Nodes)
                {
                    KmlTreeSearch(item);
                }
                box.LoadShowMap();
            }
        }
        /// <summary>
        /// Depth-first walk that adds children before their parent. Every non-null Tag is cast to
        /// KmlPlaceMark.
        /// </summary>
        private void KmlTreeSearch(TreeNode node)
        {
            if (node.Nodes != null)
            {
                foreach (TreeNode item in node.Nodes)
                {
                    KmlTreeSearch(item);
                }
            }
            if (node.Checked && node.Tag != null)
            {
                box.PlaceMarkList.Add((KmlPlaceMark)node.Tag);
            }
        }

        private void KmlTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Centres on the first placemark found at or below the selected node. A node with none
            // beneath it changes nothing.
            KmlPlaceMark kml = KmlTreeFindFirstTag(e.Node);
            if (kml != null)
            {
                box.MapCenterGps = kml.Point;
                box.LoadShowMap();
            }
        }
        /// <summary>
        /// Search order is the node's own Tag first, then each child subtree in order, returning
        /// the first non-null Tag found.
        /// </summary>
        private KmlPlaceMark KmlTreeFindFirstTag(TreeNode node)
        {
            if (node.Tag != null) { return (KmlPlaceMark)node.Tag; }
            if (node.Nodes == null) { return null; }
            foreach (TreeNode item in node.Nodes)
            {
                KmlPlaceMark kml = KmlTreeFindFirstTag(item);
                if (kml != null) { return kml; }
            }
            return null;
        }
    }
}
