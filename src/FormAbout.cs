/*
 * A fixed dialog showing one label of usage notes and a 确定 button; the button sets DialogResult to
 * OK and hides the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace 谷歌地图
{
    public class FormAbout : Form
    {
        public FormAbout()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hiding rather than closing leaves disposal to whoever opened the dialog.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Hide();
        }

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
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(376, 250);
            this.label1.TabIndex = 0;
            this.label1.Text = "谷歌GPS地图\r\n\r\n"
                + "按GPS坐标显示网络地图图块，可以平移、缩放，显示经纬度网格和KML地标，搜索地名，"
                + "把选择的区域截取为图片。下载过的图块存入缓存，可以脱机使用。\r\n\r\n"
                + "鼠标左键拖动：移动地图\r\n"
                + "鼠标滚轮：放大、缩小一级\r\n"
                + "鼠标右键拖动：选择截取范围\r\n"
                + "地点名称：输入地名后回车，查找并移到该地点\r\n"
                + "地图选择、地标选择：切换底图和地标图层\r\n"
                + "Gps坐标：显示或隐藏经纬度网格，设置网格颜色\r\n"
                + "Kml地标：载入KML文件，勾选的地标显示在地图上\r\n"
                + "地图截取：把选择的区域按指定级别保存为图片\r\n"
                + "设置选项：清空缓存、更新地图版本、脱机使用";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(163, 270);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "确定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FormAbout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 305);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAbout";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "软件说明";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
    }
}
