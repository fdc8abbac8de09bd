/*
 * Dialog that turns a selected map rectangle into the size and centre of an image to save. The
 * opener sets StartGps, EndGps and MapType and then shows it. Each time it becomes visible, the
 * labels are refilled and ShowMapSize works out MapWidth, MapHeight and MapCenterGps from the
 * chosen level, and it does this again whenever the level changes. On 截取 it checks that a file was
 * named and that the image is at least one pixel each way, then stores MapFileName and hides with
 * OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace 谷歌地图
{
    class FormPrint : Form
    {
        //截取范围的两个角
        public GpsPoint StartGps;
        public GpsPoint EndGps;
        public string MapType;

        //确定后的截取结果
        public GpsPoint MapCenterGps;
        /// <summary>
        /// Kept across openings: ShowMapSize writes the chosen level back here, so the dialog
        /// reopens at the last level used.
        /// </summary>
        public int MapZoom = 15;
        public int MapWidth;
        public int MapHeight;
        public string MapFileName;

        #region 初始化

        public FormPrint()
        {
            InitializeComponent();
            // The items are boxed ints, which is why SelectedItem can be set to MapZoom and cast
            // back with (int).
            for (int i = MapBox.MinZoom; i <= MapBox.MaxZoom; i++)
            {
                boxZoom.Items.Add(i);
            }
        }

        //每次打开时显示这次的范围
        private void FormPrint_VisibleChanged(object sender, EventArgs e)
        {
            // Hide also raises VisibleChanged, so the work is done only when the form appears.
            if (!this.Visible) { return; }
            labMapType.Text = MapType;
            labStart.Text = StartGps.getLatStr() + "  " + StartGps.getLonStr();
            labEnd.Text = EndGps.getLatStr() + "  " + EndGps.getLonStr();
            boxZoom.SelectedItem = MapZoom;
            // Called directly because assigning the same SelectedItem again raises no
            // SelectedIndexChanged.
            ShowMapSize();
        }

        /// <summary>
        /// The image's size at the chosen level is the distance between the corners in tile
        /// units times 256; its centre is the middle of the corners.
        /// </summary>
        private void ShowMapSize()
        {
            MapZoom = (int)boxZoom.SelectedItem;
            MapPoint start = StartGps.getMapPoint(MapZoom);
            MapPoint end = EndGps.getMapPoint(MapZoom);
            // For example, corners 0.5 tiles apart at level 15 give 128 px, and one level up the
            // same span is 256 px.
            MapWidth = (int)Math.Round(Math.Abs(end.MapX - start.MapX) * 256);
            MapHeight = (int)Math.Round(Math.Abs(end.MapY - start.MapY) * 256);
            // Averaged in tile units rather than degrees, since tile Y isn't linear in latitude.
            MapCenterGps = new MapPoint((start.MapX + end.MapX) / 2, (start.MapY + end.MapY) / 2).getGpsPoint(MapZoom);
            labSize.Text = MapWidth + " × " + MapHeight + " 像素";
        }

        private void boxZoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowMapSize();
        }

        private void btnFile_Click(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                txtFile.Text = saveFileDialog1.FileName;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Hide();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtFile.Text.Trim() == "")
            {
                MessageBox.Show("请先选择保存图片的文件！");
                return;
            }
            // At low levels a small span can round to 0 px.
            if (MapWidth < 1 || MapHeight < 1)
            {
                MessageBox.Show("这个级别下截取范围不到一个像素，请选择更大的级别！");
                return;
            }
            MapFileName = txtFile.Text.Trim();
            this.DialogResult = DialogResult.OK;
            this.Hide();
        }

        #endregion

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.labMapType = new System.Windows.Forms.Label();
            this.labStart = new System.Windows.Forms.Label();
            this.labEnd = new System.Windows.Forms.Label();
            this.labSize = new System.Windows.Forms.Label();
            this.boxZoom = new System.Windows.Forms.ComboBox();
            this.txtFile = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "地图类型：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "起点坐标：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "终点坐标：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 92);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "缩放级别：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 119);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 4;
            this.label5.Text = "图片大小：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 146);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 5;
            this.label6.Text = "保存文件：";
            // 
            // labMapType
            // 
            this.labMapType.AutoSize = true;
            this.labMapType.Location = new System.Drawing.Point(83, 15);
            this.labMapType.Name = "labMapType";
            this.labMapType.Size = new System.Drawing.Size(0, 12);
            this.labMapType.TabIndex = 6;
            // 
            // labStart
            // 
            this.labStart.AutoSize = true;
            this.labStart.Location = new System.Drawing.Point(83, 40);
            this.labStart.Name = "labStart";
            this.labStart.Size = new System.Drawing.Size(0, 12);
            this.labStart.TabIndex = 7;
            // 
            // labEnd
            // 
            this.labEnd.AutoSize = true;
            this.labEnd.Location = new System.Drawing.Point(83, 65);
            this.labEnd.Name = "labEnd";
            this.labEnd.Size = new System.Drawing.Size(0, 12);
            this.labEnd.TabIndex = 8;
            // 
            // labSize
            // 
            this.labSize.AutoSize = true;
            this.labSize.Location = new System.Drawing.Point(83, 119);
            this.labSize.Name = "labSize";
            this.labSize.Size = new System.Drawing.Size(0, 12);
            this.labSize.TabIndex = 10;
            // 
            // boxZoom
            // 
            this.boxZoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.boxZoom.Location = new System.Drawing.Point(83, 89);
            this.boxZoom.Name = "boxZoom";
            this.boxZoom.Size = new System.Drawing.Size(80, 20);
            this.boxZoom.TabIndex = 9;
            this.boxZoom.SelectedIndexChanged += new System.EventHandler(this.boxZoom_SelectedIndexChanged);
            // 
            // txtFile
            // 
            this.txtFile.Location = new System.Drawing.Point(83, 143);
            this.txtFile.Name = "txtFile";
            this.txtFile.Size = new System.Drawing.Size(260, 21);
            this.txtFile.TabIndex = 11;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(349, 142);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(55, 23);
            this.button1.TabIndex = 12;
            this.button1.Text = "浏览…";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.btnFile_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(248, 180);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 13;
            this.button2.Text = "截取";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(329, 180);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(75, 23);
            this.button3.TabIndex = 14;
            this.button3.Text = "取消";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "PNG图片(*.png)|*.png|JPG图片(*.jpg)|*.jpg|BMP图片(*.bmp)|*.bmp";
            // 
            // FormPrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(416, 215);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.txtFile);
            this.Controls.Add(this.boxZoom);
            this.Controls.Add(this.labSize);
            this.Controls.Add(this.labEnd);
            this.Controls.Add(this.labStart);
            this.Controls.Add(this.labMapType);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPrint";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择区域截取";
            this.VisibleChanged += new System.EventHandler(this.FormPrint_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label labMapType;
        private System.Windows.Forms.Label labStart;
        private System.Windows.Forms.Label labEnd;
        private System.Windows.Forms.Label labSize;
        private System.Windows.Forms.ComboBox boxZoom;
        private System.Windows.Forms.TextBox txtFile;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    }
}
