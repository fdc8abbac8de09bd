namespace 谷歌地图
{
    partial class FormMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
            System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
            System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.boxAddress = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolMapBackSelect = new System.Windows.Forms.ToolStripDropDownButton();
            this.卫星图谷歌MapsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.卫星图谷歌DituToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.地形图谷歌DituToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.道路图谷歌DituToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMapRoadSelect = new System.Windows.Forms.ToolStripDropDownButton();
            this.卫星地标谷歌DituToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.地形地标谷歌DituToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.地图地标雅虎MapsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.地图地标百度MapsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.不显示地标ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.ToolGpsShow = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolGpsGridColor = new System.Windows.Forms.ToolStripMenuItem();
            this.gps显示格式ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButton2 = new System.Windows.Forms.ToolStripDropDownButton();
            this.kml窗口显示ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kml文字颜色ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kml路线颜色ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.kml文件载入ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButton4 = new System.Windows.Forms.ToolStripDropDownButton();
            this.选择区域截取ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.地图木马计截取待制作ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButton3 = new System.Windows.Forms.ToolStripDropDownButton();
            this.清空缓存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.更新谷歌ditu版本ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.脱机使用ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.版本信息ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolMsg = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolGpsY = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolGpsX = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssLabRange = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.PicBox = new System.Windows.Forms.PictureBox();
            this.CenterPanel = new System.Windows.Forms.Panel();
            this.KmlFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.KmlTree = new System.Windows.Forms.TreeView();
            this.LeftPanel = new System.Windows.Forms.Panel();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicBox)).BeginInit();
            this.CenterPanel.SuspendLayout();
            this.LeftPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripStatusLabel1
            // 
            toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            toolStripStatusLabel1.Size = new System.Drawing.Size(32, 19);
            toolStripStatusLabel1.Text = "比例";
            // 
            // toolStripStatusLabel4
            // 
            toolStripStatusLabel4.AutoSize = false;
            toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            toolStripStatusLabel4.Size = new System.Drawing.Size(39, 19);
            toolStripStatusLabel4.Text = "纬度";
            toolStripStatusLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toolStripStatusLabel2
            // 
            toolStripStatusLabel2.AutoSize = false;
            toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            toolStripStatusLabel2.Size = new System.Drawing.Size(34, 19);
            toolStripStatusLabel2.Text = "经度";
            toolStripStatusLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.boxAddress,
            this.toolStripSeparator4,
            this.toolMapBackSelect,
            this.toolMapRoadSelect,
            this.toolStripDropDownButton1,
            this.toolStripDropDownButton2,
            this.toolStripDropDownButton4,
            this.toolStripDropDownButton3});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(866, 25);
            this.toolStrip1.TabIndex = 5;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(56, 22);
            this.toolStripLabel1.Text = "地点名称";
            // 
            // boxAddress
            // 
            this.boxAddress.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.boxAddress.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.boxAddress.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.boxAddress.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.boxAddress.Name = "boxAddress";
            this.boxAddress.Size = new System.Drawing.Size(250, 25);
            this.boxAddress.ToolTipText = "请输入地点名称";
            this.boxAddress.SelectedIndexChanged += new System.EventHandler(this.boxAddress_SelectedIndexChanged);
            this.boxAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.boxAddress_KeyDown);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolMapBackSelect
            // 
            this.toolMapBackSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolMapBackSelect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.卫星图谷歌MapsToolStripMenuItem,
            this.卫星图谷歌DituToolStripMenuItem,
            this.地形图谷歌DituToolStripMenuItem,
            this.道路图谷歌DituToolStripMenuItem});
            this.toolMapBackSelect.Image = ((System.Drawing.Image)(resources.GetObject("toolMapBackSelect.Image")));
            this.toolMapBackSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolMapBackSelect.Name = "toolMapBackSelect";
            this.toolMapBackSelect.Size = new System.Drawing.Size(69, 22);
            this.toolMapBackSelect.Text = "地图选择";
            // 
            // 卫星图谷歌MapsToolStripMenuItem
            // 
            this.卫星图谷歌MapsToolStripMenuItem.Checked = true;
            this.卫星图谷歌MapsToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.卫星图谷歌MapsToolStripMenuItem.Name = "卫星图谷歌MapsToolStripMenuItem";
            this.卫星图谷歌MapsToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.卫星图谷歌MapsToolStripMenuItem.Text = "卫星图－谷歌Maps";
            this.卫星图谷歌MapsToolStripMenuItem.Click += new System.EventHandler(this.btnMapBackType_Click);
            // 
            // 卫星图谷歌DituToolStripMenuItem
            // 
            this.卫星图谷歌DituToolStripMenuItem.Name = "卫星图谷歌DituToolStripMenuItem";
            this.卫星图谷歌DituToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.卫星图谷歌DituToolStripMenuItem.Text = "卫星图－谷歌Ditu";
            this.卫星图谷歌DituToolStripMenuItem.Click += new System.EventHandler(this.btnMapBackType_Click);
            // 
            // 地形图谷歌DituToolStripMenuItem
            // 
            this.地形图谷歌DituToolStripMenuItem.Name = "地形图谷歌DituToolStripMenuItem";
            this.地形图谷歌DituToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.地形图谷歌DituToolStripMenuItem.Text = "地形图－谷歌Ditu";
            this.地形图谷歌DituToolStripMenuItem.Click += new System.EventHandler(this.btnMapBackType_Click);
            // 
            // 道路图谷歌DituToolStripMenuItem
            // 
            this.道路图谷歌DituToolStripMenuItem.Name = "道路图谷歌DituToolStripMenuItem";
            this.道路图谷歌DituToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.道路图谷歌DituToolStripMenuItem.Text = "道路图－谷歌Ditu";
            this.道路图谷歌DituToolStripMenuItem.Click += new System.EventHandler(this.btnMapBackType_Click);
            // 
            // toolMapRoadSelect
            // 
            this.toolMapRoadSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolMapRoadSelect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.卫星地标谷歌DituToolStripMenuItem,
            this.地形地标谷歌DituToolStripMenuItem,
            this.地图地标雅虎MapsToolStripMenuItem,
            this.地图地标百度MapsToolStripMenuItem,
            this.toolStripSeparator5,
            this.不显示地标ToolStripMenuItem});
            this.toolMapRoadSelect.Image = ((System.Drawing.Image)(resources.GetObject("toolMapRoadSelect.Image")));
            this.toolMapRoadSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolMapRoadSelect.Name = "toolMapRoadSelect";
            this.toolMapRoadSelect.Size = new System.Drawing.Size(69, 22);
            this.toolMapRoadSelect.Text = "地标选择";
            this.toolMapRoadSelect.Click += new System.EventHandler(this.btnMapRoadType_Click);
            // 
            // 卫星地标谷歌DituToolStripMenuItem
            // 
            this.卫星地标谷歌DituToolStripMenuItem.Checked = true;
            this.卫星地标谷歌DituToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.卫星地标谷歌DituToolStripMenuItem.Name = "卫星地标谷歌DituToolStripMenuItem";
            this.卫星地标谷歌DituToolStripMenuItem.Size = new System.Drawing.Size(241, 22);
            this.卫星地标谷歌DituToolStripMenuItem.Text = "卫星地标－谷歌Ditu";
            this.卫星地标谷歌DituToolStripMenuItem.Click += new System.EventHandler(this.btnMapRoadType_Click);
            // 
            // 地形地标谷歌DituToolStripMenuItem
            // 
            this.地形地标谷歌DituToolStripMenuItem.Name = "地形地标谷歌DituToolStripMenuItem";
            this.地形地标谷歌DituToolStripMenuItem.Size = new System.Drawing.Size(241, 22);
            this.地形地标谷歌DituToolStripMenuItem.Text = "地形地标－谷歌Ditu";
            this.地形地标谷歌DituToolStripMenuItem.Click += new System.EventHandler(this.btnMapRoadType_Click);
            // 
            // 地图地标雅虎MapsToolStripMenuItem
            // 
            this.地图地标雅虎MapsToolStripMenuItem.Enabled = false;
            this.地图地标雅虎MapsToolStripMenuItem.Name = "地图地标雅虎MapsToolStripMenuItem";
            this.地图地标雅虎MapsToolStripMenuItem.Size = new System.Drawing.Size(241, 22);
            this.地图地标雅虎MapsToolStripMenuItem.Text = "地图地标－百度Maps (待制作)";
            this.地图地标雅虎MapsToolStripMenuItem.Click += new System.EventHandler(this.btnMapRoadType_Click);
            // 
            // 地图地标百度MapsToolStripMenuItem
            // 
            this.地图地标百度MapsToolStripMenuItem.Enabled = false;
            this.地图地标百度MapsToolStripMenuItem.Name = "地图地标百度MapsToolStripMenuItem";
            this.地图地标百度MapsToolStripMenuItem.Size = new System.Drawing.Size(241, 22);
            this.地图地标百度MapsToolStripMenuItem.Text = "地图地标－百度Maps (待制作)";
            this.地图地标百度MapsToolStripMenuItem.Click += new System.EventHandler(this.btnMapRoadType_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(238, 6);
            // 
            // 不显示地标ToolStripMenuItem
            // 
            this.不显示地标ToolStripMenuItem.Name = "不显示地标ToolStripMenuItem";
            this.不显示地标ToolStripMenuItem.Size = new System.Drawing.Size(241, 22);
            this.不显示地标ToolStripMenuItem.Text = "不显示地标";
            this.不显示地标ToolStripMenuItem.Click += new System.EventHandler(this.btnMapRoadType_Click);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolGpsShow,
            this.ToolGpsGridColor,
            this.gps显示格式ToolStripMenuItem});
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(68, 22);
            this.toolStripDropDownButton1.Text = "Gps坐标";
            // 
            // ToolGpsShow
            // 
            this.ToolGpsShow.Checked = true;
            this.ToolGpsShow.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ToolGpsShow.Name = "ToolGpsShow";
            this.ToolGpsShow.Size = new System.Drawing.Size(207, 22);
            this.ToolGpsShow.Text = "Gps坐标显示";
            this.ToolGpsShow.Click += new System.EventHandler(this.btnShowGrid_Click);
            // 
            // ToolGpsGridColor
            // 
            this.ToolGpsGridColor.Name = "ToolGpsGridColor";
            this.ToolGpsGridColor.Size = new System.Drawing.Size(207, 22);
            this.ToolGpsGridColor.Text = "Gps坐标颜色";
            this.ToolGpsGridColor.Click += new System.EventHandler(this.ToolGpsGridColor_Click);
            // 
            // gps显示格式ToolStripMenuItem
            // 
            this.gps显示格式ToolStripMenuItem.Enabled = false;
            this.gps显示格式ToolStripMenuItem.Name = "gps显示格式ToolStripMenuItem";
            this.gps显示格式ToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.gps显示格式ToolStripMenuItem.Text = "Gps显示格式（待制作）";
            // 
            // toolStripDropDownButton2
            // 
            this.toolStripDropDownButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.kml窗口显示ToolStripMenuItem,
            this.kml文字颜色ToolStripMenuItem,
            this.kml路线颜色ToolStripMenuItem1,
            this.toolStripSeparator2,
            this.kml文件载入ToolStripMenuItem});
            this.toolStripDropDownButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton2.Image")));
            this.toolStripDropDownButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton2.Name = "toolStripDropDownButton2";
            this.toolStripDropDownButton2.Size = new System.Drawing.Size(67, 22);
            this.toolStripDropDownButton2.Text = "Kml地标";
            // 
            // kml窗口显示ToolStripMenuItem
            // 
            this.kml窗口显示ToolStripMenuItem.Name = "kml窗口显示ToolStripMenuItem";
            this.kml窗口显示ToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.kml窗口显示ToolStripMenuItem.Text = "Kml窗口显示";
            this.kml窗口显示ToolStripMenuItem.Click += new System.EventHandler(this.btnKmlPanel_Click);
            // 
            // kml文字颜色ToolStripMenuItem
            // 
            this.kml文字颜色ToolStripMenuItem.Name = "kml文字颜色ToolStripMenuItem";
            this.kml文字颜色ToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.kml文字颜色ToolStripMenuItem.Text = "Kml文字颜色";
            this.kml文字颜色ToolStripMenuItem.Click += new System.EventHandler(this.ToolKmlWordColor_Click);
            // 
            // kml路线颜色ToolStripMenuItem1
            // 
            this.kml路线颜色ToolStripMenuItem1.Name = "kml路线颜色ToolStripMenuItem1";
            this.kml路线颜色ToolStripMenuItem1.Size = new System.Drawing.Size(146, 22);
            this.kml路线颜色ToolStripMenuItem1.Text = "Kml路线颜色";
            this.kml路线颜色ToolStripMenuItem1.Click += new System.EventHandler(this.ToolKmlPathColor_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(143, 6);
            // 
            // kml文件载入ToolStripMenuItem
            // 
            this.kml文件载入ToolStripMenuItem.Name = "kml文件载入ToolStripMenuItem";
            this.kml文件载入ToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.kml文件载入ToolStripMenuItem.Text = "Kml文件载入";
            this.kml文件载入ToolStripMenuItem.Click += new System.EventHandler(this.btnKmlFile_Click);
            // 
            // toolStripDropDownButton4
            // 
            this.toolStripDropDownButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton4.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.选择区域截取ToolStripMenuItem,
            this.地图木马计截取待制作ToolStripMenuItem});
            this.toolStripDropDownButton4.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton4.Image")));
            this.toolStripDropDownButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton4.Name = "toolStripDropDownButton4";
            this.toolStripDropDownButton4.Size = new System.Drawing.Size(69, 22);
            this.toolStripDropDownButton4.Text = "地图截取";
            // 
            // 选择区域截取ToolStripMenuItem
            // 
            this.选择区域截取ToolStripMenuItem.Name = "选择区域截取ToolStripMenuItem";
            this.选择区域截取ToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.选择区域截取ToolStripMenuItem.Text = "选择区域截取";
            this.选择区域截取ToolStripMenuItem.Click += new System.EventHandler(this.btnPrintMethod1_Click);
            // 
            // 地图木马计截取待制作ToolStripMenuItem
            // 
            this.地图木马计截取待制作ToolStripMenuItem.Enabled = false;
            this.地图木马计截取待制作ToolStripMenuItem.Name = "地图木马计截取待制作ToolStripMenuItem";
            this.地图木马计截取待制作ToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.地图木马计截取待制作ToolStripMenuItem.Text = "选择区域地图册截取 (待制作)";
            // 
            // toolStripDropDownButton3
            // 
            this.toolStripDropDownButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.清空缓存ToolStripMenuItem,
            this.更新谷歌ditu版本ToolStripMenuItem,
            this.toolStripSeparator1,
            this.脱机使用ToolStripMenuItem,
            this.toolStripSeparator3,
            this.版本信息ToolStripMenuItem});
            this.toolStripDropDownButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton3.Image")));
            this.toolStripDropDownButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton3.Name = "toolStripDropDownButton3";
            this.toolStripDropDownButton3.Size = new System.Drawing.Size(69, 22);
            this.toolStripDropDownButton3.Text = "设置选项";
            // 
            // 清空缓存ToolStripMenuItem
            // 
            this.清空缓存ToolStripMenuItem.Name = "清空缓存ToolStripMenuItem";
            this.清空缓存ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.清空缓存ToolStripMenuItem.Text = "清空缓存";
            this.清空缓存ToolStripMenuItem.Click += new System.EventHandler(this.btnClearFile_Click);
            // 
            // 更新谷歌ditu版本ToolStripMenuItem
            // 
            this.更新谷歌ditu版本ToolStripMenuItem.Name = "更新谷歌ditu版本ToolStripMenuItem";
            this.更新谷歌ditu版本ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.更新谷歌ditu版本ToolStripMenuItem.Text = "更新地图版本";
            this.更新谷歌ditu版本ToolStripMenuItem.Click += new System.EventHandler(this.btnUpdateUrl_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(145, 6);
            // 
            // 脱机使用ToolStripMenuItem
            // 
            this.脱机使用ToolStripMenuItem.Name = "脱机使用ToolStripMenuItem";
            this.脱机使用ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.脱机使用ToolStripMenuItem.Text = "脱机使用";
            this.脱机使用ToolStripMenuItem.Click += new System.EventHandler(this.btnOffLine_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(145, 6);
            // 
            // 版本信息ToolStripMenuItem
            // 
            this.版本信息ToolStripMenuItem.Name = "版本信息ToolStripMenuItem";
            this.版本信息ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.版本信息ToolStripMenuItem.Text = "软件说明";
            this.版本信息ToolStripMenuItem.Click += new System.EventHandler(this.btnAbout_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            toolStripStatusLabel1,
            this.toolMsg,
            toolStripStatusLabel4,
            this.toolGpsY,
            toolStripStatusLabel2,
            this.toolGpsX,
            this.tssLabRange,
            this.toolProgressBar});
            this.statusStrip1.Location = new System.Drawing.Point(0, 529);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(866, 24);
            this.statusStrip1.TabIndex = 6;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolMsg
            // 
            this.toolMsg.AutoSize = false;
            this.toolMsg.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolMsg.Name = "toolMsg";
            this.toolMsg.Size = new System.Drawing.Size(70, 19);
            this.toolMsg.Text = "          ";
            // 
            // toolGpsY
            // 
            this.toolGpsY.AutoSize = false;
            this.toolGpsY.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolGpsY.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolGpsY.Name = "toolGpsY";
            this.toolGpsY.Size = new System.Drawing.Size(87, 19);
            this.toolGpsY.Text = "          ";
            // 
            // toolGpsX
            // 
            this.toolGpsX.AutoSize = false;
            this.toolGpsX.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolGpsX.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolGpsX.Name = "toolGpsX";
            this.toolGpsX.Size = new System.Drawing.Size(87, 19);
            this.toolGpsX.Text = "          ";
            // 
            // tssLabRange
            // 
            this.tssLabRange.Name = "tssLabRange";
            this.tssLabRange.Size = new System.Drawing.Size(0, 19);
            this.tssLabRange.Visible = false;
            // 
            // toolProgressBar
            // 
            this.toolProgressBar.Name = "toolProgressBar";
            this.toolProgressBar.Size = new System.Drawing.Size(100, 18);
            // 
            // PicBox
            // 
            this.PicBox.Location = new System.Drawing.Point(23, 23);
            this.PicBox.Name = "PicBox";
            this.PicBox.Size = new System.Drawing.Size(411, 323);
            this.PicBox.TabIndex = 7;
            this.PicBox.TabStop = false;
            this.PicBox.Paint += new System.Windows.Forms.PaintEventHandler(this.PicBox_Paint);
            this.PicBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicBox_MouseDown);
            this.PicBox.MouseEnter += new System.EventHandler(this.PicBox_MouseEnter);
            this.PicBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PicBox_MouseMove);
            this.PicBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicBox_MouseUp);
            // 
            // CenterPanel
            // 
            this.CenterPanel.Controls.Add(this.PicBox);
            this.CenterPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CenterPanel.Location = new System.Drawing.Point(163, 25);
            this.CenterPanel.Name = "CenterPanel";
            this.CenterPanel.Size = new System.Drawing.Size(703, 504);
            this.CenterPanel.TabIndex = 8;
            this.CenterPanel.SizeChanged += new System.EventHandler(this.CenterPanel_SizeChanged);
            // 
            // KmlFileDialog
            // 
            this.KmlFileDialog.FileName = "*.kml";
            this.KmlFileDialog.Filter = "KML文件(*.kml)|*.kml";
            this.KmlFileDialog.ReadOnlyChecked = true;
            // 
            // KmlTree
            // 
            this.KmlTree.BackColor = System.Drawing.Color.BlanchedAlmond;
            this.KmlTree.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.KmlTree.CheckBoxes = true;
            this.KmlTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.KmlTree.Location = new System.Drawing.Point(0, 0);
            this.KmlTree.Name = "KmlTree";
            this.KmlTree.Size = new System.Drawing.Size(163, 504);
            this.KmlTree.TabIndex = 8;
            this.KmlTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.KmlTree_AfterCheck);
            this.KmlTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.KmlTree_AfterSelect);
            // 
            // LeftPanel
            // 
            this.LeftPanel.Controls.Add(this.KmlTree);
            this.LeftPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.LeftPanel.Location = new System.Drawing.Point(0, 25);
            this.LeftPanel.Name = "LeftPanel";
            this.LeftPanel.Size = new System.Drawing.Size(163, 504);
            this.LeftPanel.TabIndex = 9;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(866, 553);
            this.Controls.Add(this.CenterPanel);
            this.Controls.Add(this.LeftPanel);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "谷歌GPS地图";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicBox)).EndInit();
            this.CenterPanel.ResumeLayout(false);
            this.LeftPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripComboBox boxAddress;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolMsg;
        private System.Windows.Forms.ToolStripStatusLabel toolGpsY;
        private System.Windows.Forms.ToolStripStatusLabel toolGpsX;
        private System.Windows.Forms.ToolStripStatusLabel tssLabRange;
        private System.Windows.Forms.PictureBox PicBox;
        private System.Windows.Forms.Panel CenterPanel;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripProgressBar toolProgressBar;
        private System.Windows.Forms.OpenFileDialog KmlFileDialog;
        private System.Windows.Forms.TreeView KmlTree;
        private System.Windows.Forms.Panel LeftPanel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripDropDownButton toolMapBackSelect;
        private System.Windows.Forms.ToolStripMenuItem 卫星图谷歌MapsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 卫星图谷歌DituToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 地形图谷歌DituToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 道路图谷歌DituToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton toolMapRoadSelect;
        private System.Windows.Forms.ToolStripMenuItem 卫星地标谷歌DituToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 地形地标谷歌DituToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem 不显示地标ToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem ToolGpsShow;
        private System.Windows.Forms.ToolStripMenuItem ToolGpsGridColor;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton2;
        private System.Windows.Forms.ToolStripMenuItem kml窗口显示ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kml文字颜色ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kml路线颜色ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem kml文件载入ToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton3;
        private System.Windows.Forms.ToolStripMenuItem 清空缓存ToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton4;
        private System.Windows.Forms.ToolStripMenuItem 选择区域截取ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 地图地标雅虎MapsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 地图地标百度MapsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 地图木马计截取待制作ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 更新谷歌ditu版本ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem 脱机使用ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem 版本信息ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gps显示格式ToolStripMenuItem;


    }
}
