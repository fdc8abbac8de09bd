/*
 * A dialog for viewing, editing, auto-detecting and saving the tile-server address templates of
 * six map layers, which live in static fields of GoogleMap. On load, the text boxes are filled
 * from those fields. Auto Update downloads two web pages, pulls a version number for each layer
 * out of the tile addresses it finds, and rewrites only the text boxes. Save copies the boxes back
 * into the shared fields and then into the registry through RegEdit, while Cancel writes nothing.
 * Both buttons set DialogResult and hide the form, so the caller learns from DialogResult which
 * one was used.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace 谷歌地图
{
    public class FormUpdate : Form
    {
        #region 初始化

        public FormUpdate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The boxes start from the current shared values, so pressing Save without any edits
        /// writes those same values back unchanged.
        /// </summary>
        private void FormUpdate_Load(object sender, EventArgs e)
        {
            txt_GM_StarMap.Text = GoogleMap.GM_StarMap;
            txt_GD_StarMap.Text = GoogleMap.GD_StarMap;
            txt_GD_LandMap.Text = GoogleMap.GD_LandMap;
            txt_GD_MapsMap.Text = GoogleMap.GD_MapsMap;
            txt_GD_LandMark.Text = GoogleMap.GD_LandMark;
            txt_GD_StarMark.Text = GoogleMap.GD_StarMark;
        }

        /// <summary>
        /// Any edits are dropped, including addresses filled in by Auto Update, because neither the
        /// GoogleMap fields nor the registry are touched here.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Hide();
        }

        /// <summary>
        /// Values go to the shared GoogleMap fields first, since SaveUrlsToReg reads those fields,
        /// not the text boxes.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            //存储数据到全局
            GoogleMap.GM_StarMap = txt_GM_StarMap.Text;
            GoogleMap.GD_StarMap = txt_GD_StarMap.Text;
            GoogleMap.GD_MapsMap = txt_GD_MapsMap.Text;
            GoogleMap.GD_LandMap = txt_GD_LandMap.Text;
            GoogleMap.GD_LandMark = txt_GD_LandMark.Text;
            GoogleMap.GD_StarMark = txt_GD_StarMark.Text;
            SaveUrlsToReg();
            this.DialogResult = DialogResult.OK;
            this.Hide();
        }

        #endregion

        #region 自动更新

        /// <summary>
        /// Nothing found here is kept until Save is pressed. Each counter below stays 0 unless a
        /// positive version turns up, and a 0 later selects that layer's default address.
        /// </summary>
        private void btnAutoUpdate_Click(object sender, EventArgs e)
        {
            WebHttpClass http = new WebHttpClass();
            int PosStart;   //首个"http://
            int PosEnd;     //"结束位置
            int Posb;       //每次搜索的开始位置

            //Google Map Ditu            
            int GD_h = 0;   //Hybrid
            int GD_s = 0;   //Sattilite
            int GD_t = 0;   //Land
            int GD_r = 0;   //Land Mark
            int GD_m = 0;   //Maps

            string strHtml;
            string strUrl;
            //谷歌Ditu
            strHtml = http.HttpGet("http://ditu.google.cn");
            // A null page skips the scan, so all five Ditu layers keep 0 and fall back to their
            // defaults.
            if (strHtml != null)
            {
                Posb = 0;

                // Scans every quoted tile address in the page; a later match for the same layer
                // replaces an earlier one, so the last version found wins.
                while ((PosStart = strHtml.IndexOf("\"http://mt0.google.cn", Posb)) >= 0)
                {
                    PosEnd = strHtml.IndexOf('"', PosStart + 1);
                    // The page escapes ampersands as \x26 inside scripts; turning them back lets
                    // GetVer find the '&' after each version.
                    strUrl = strHtml.Substring(PosStart + 1, PosEnd - PosStart - 1).Replace("\\x26", "&");
                    // The next search starts just past this address's closing quote, so the same
                    // address is never matched twice.
                    Posb = PosEnd + 1;
                    // GetVer returns -1 when the tag is absent, so only positive versions are kept
                    // and a 0 means not found.
                    if (GetVer(strUrl, "h@") > 0)
                    {
                        GD_h = GetVer(strUrl, "h@");
                    }
                    if (GetVer(strUrl, "s@") > 0)
                    {
                        GD_s = GetVer(strUrl, "s@");
                    }
                    if (GetVer(strUrl, "t@") > 0)
                    {
                        GD_t = GetVer(strUrl, "t@");
                    }
                    if (GetVer(strUrl, "r@") > 0)
                    {
                        GD_r = GetVer(strUrl, "r@");
                    }
                    if (GetVer(strUrl, "m@") > 0)
                    {
                        GD_m = GetVer(strUrl, "m@");
                    }
                }
            }

            //Google Map Maps            
            int GM_v = 0;   //Maps
            strHtml = http.HttpGet("http://maps.google.com");
            if (strHtml != null)
            {
                Posb = 0;
                while ((PosStart = strHtml.IndexOf("\"http://khm0.google.com/kh/v=", Posb)) >= 0)
                {
                    PosEnd = strHtml.IndexOf('"', PosStart + 1);
                    strUrl = strHtml.Substring(PosStart + 1, PosEnd - PosStart - 1).Replace("\\x26", "&");
                    Posb = PosEnd + 1;
                    if (GetVer(strUrl, "v=") > 0)
                    {
                        GM_v = GetVer(strUrl, "v=");
                    }
                }
            }

            //显示更新结果
            txt_GM_StarMap.Text = GM_v < 1 ? GoogleMap.GM_StarMap_Default : string.Format("http://khm0.google.com/kh/v={0}&", GM_v);
            txt_GD_StarMap.Text = GD_s < 1 ? GoogleMap.GD_StarMap_Default : string.Format("http://mt0.google.cn/vt/lyrs=s@{0}&gl=cn&", GD_s);
            txt_GD_LandMap.Text = GD_t < 1 ? GoogleMap.GD_LandMap_Default : string.Format("http://mt0.google.cn/vt/lyrs=t@{0}&hl=zh-CN&gl=cn&", GD_t);
            txt_GD_MapsMap.Text = GD_m < 1 ? GoogleMap.GD_MapsMap_Default : string.Format("http://mt0.google.cn/vt/imgtp=png32&lyrs=m@{0}&hl=zh-CN&gl=cn&", GD_m);
            txt_GD_LandMark.Text = GD_r < 1 ? GoogleMap.GD_LandMark_Default : string.Format("http://mt0.google.cn/vt/imgtp=png32&lyrs=r@{0}&hl=zh-CN&gl=cn&", GD_r);
            txt_GD_StarMark.Text = GD_h < 1 ? GoogleMap.GD_StarMark_Default : string.Format("http://mt0.google.cn/vt/imgtp=png32&lyrs=h@{0}&hl=zh-CN&gl=cn&", GD_h);

            //告诉用户结果
            string msg = "";
            // The Ditu update counts as successful only when all five layers were found.
            if (GD_m <= 0 || GD_r <= 0 || GD_s <= 0 || GD_t <= 0 || GD_h <= 0)
            {
                msg += "更新谷歌Ditu版本失败，将使用初始版本！\r\n";
            }
            else
            {
                msg += "更谷歌Ditu版本成功！\r\n";
            }

            // The Maps result is reported on its own, so one source can fail while the other
            // succeeds.
            if (GM_v <= 0)
            {
                msg += "更新谷歌Maps版本失败，将使用初始版本！\r\n";
            }
            else
            {
                msg += "更谷歌Maps版本成功！\r\n";
            }
            msg += "更新完成！";
            MessageBox.Show(msg);
         }

        //保存地图版本到注册表
        private void SaveUrlsToReg()
        {
            // Each shared field is stored under a value name equal to its own field name, so the
            // stored values line up with the fields one to one.
            RegEdit re = new RegEdit("GoogleMap");
            re.SetString("GM_StarMap", GoogleMap.GM_StarMap);
            re.SetString("GD_StarMap", GoogleMap.GD_StarMap);
            re.SetString("GD_MapsMap", GoogleMap.GD_MapsMap);
            re.SetString("GD_LandMap", GoogleMap.GD_LandMap);
            re.SetString("GD_StarMark", GoogleMap.GD_StarMark);
            re.SetString("GD_LandMark", GoogleMap.GD_LandMark);
        }

        //取得地图版本
        private int GetVer(string url, string VerBegin)
        {
            // The version is the text between the tag and the first '&' or ',' after it. For
            // example, with url "lyrs=m@123,highlight&x" and tag "m@", the search finds ',' and
            // the substring "123" goes to Tools.Str2Int. The result is -1 when either the tag or
            // the terminator is missing; otherwise it is whatever Str2Int returns.
            char[] MyChar = new char[2] { '&', ',' };
            int i = url.IndexOf(VerBegin);
            if (i < 0)
            {
                return -1;
            }
            // Searching from i + 2 assumes a two-character tag, which holds for every tag passed
            // here.
            int j = url.IndexOfAny(MyChar, i + 2);
            if (j < 0)
            {
                return -1;
            }
            string str = url.Substring(i + VerBegin.Length, j - i - VerBegin.Length);
            return Tools.Str2Int(str);
        }

        #endregion        

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The designer container is released only on an explicit dispose (disposing true), and the
        /// base form is then disposed in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed-size dialog and wires button1 to btnOK_Click, button2 to
        /// btnCancel_Click, button3 to btnAutoUpdate_Click and Load to FormUpdate_Load. Each text
        /// box sits beside the label for its layer.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.txt_GM_StarMap = new System.Windows.Forms.TextBox();
            this.txt_GD_StarMap = new System.Windows.Forms.TextBox();
            this.txt_GD_StarMark = new System.Windows.Forms.TextBox();
            this.txt_GD_LandMap = new System.Windows.Forms.TextBox();
            this.txt_GD_LandMark = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txt_GD_MapsMap = new System.Windows.Forms.TextBox();
            this.button3 = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(82, 207);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(317, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "如果您不清楚这些地址的使用，请不要手动修改这些内容。";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(203, 231);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "保存";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(284, 231);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 2;
            this.button2.Text = "取消";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txt_GM_StarMap
            // 
            this.txt_GM_StarMap.Location = new System.Drawing.Point(129, 39);
            this.txt_GM_StarMap.Name = "txt_GM_StarMap";
            this.txt_GM_StarMap.Size = new System.Drawing.Size(337, 21);
            this.txt_GM_StarMap.TabIndex = 3;
            // 
            // txt_GD_StarMap
            // 
            this.txt_GD_StarMap.Location = new System.Drawing.Point(129, 66);
            this.txt_GD_StarMap.Name = "txt_GD_StarMap";
            this.txt_GD_StarMap.Size = new System.Drawing.Size(337, 21);
            this.txt_GD_StarMap.TabIndex = 4;
            // 
            // txt_GD_StarMark
            // 
            this.txt_GD_StarMark.Location = new System.Drawing.Point(129, 147);
            this.txt_GD_StarMark.Name = "txt_GD_StarMark";
            this.txt_GD_StarMark.Size = new System.Drawing.Size(337, 21);
            this.txt_GD_StarMark.TabIndex = 5;
            // 
            // txt_GD_LandMap
            // 
            this.txt_GD_LandMap.Location = new System.Drawing.Point(129, 93);
            this.txt_GD_LandMap.Name = "txt_GD_LandMap";
            this.txt_GD_LandMap.Size = new System.Drawing.Size(337, 21);
            this.txt_GD_LandMap.TabIndex = 6;
            // 
            // txt_GD_LandMark
            // 
            this.txt_GD_LandMark.Location = new System.Drawing.Point(129, 174);
            this.txt_GD_LandMark.Name = "txt_GD_LandMark";
            this.txt_GD_LandMark.Size = new System.Drawing.Size(337, 21);
            this.txt_GD_LandMark.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(101, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "卫星图－谷歌Maps";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(24, 69);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(101, 12);
            this.label3.TabIndex = 9;
            this.label3.Text = "卫星图－谷歌Ditu";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(24, 96);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(101, 12);
            this.label4.TabIndex = 10;
            this.label4.Text = "地形图－谷歌Ditu";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(24, 123);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(101, 12);
            this.label5.TabIndex = 11;
            this.label5.Text = "道路图－谷歌Ditu";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 150);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(113, 12);
            this.label6.TabIndex = 12;
            this.label6.Text = "卫星地标－谷歌Ditu";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 177);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(113, 12);
            this.label7.TabIndex = 14;
            this.label7.Text = "地形地标－谷歌Ditu";
            // 
            // txt_GD_MapsMap
            // 
            this.txt_GD_MapsMap.Location = new System.Drawing.Point(129, 120);
            this.txt_GD_MapsMap.Name = "txt_GD_MapsMap";
            this.txt_GD_MapsMap.Size = new System.Drawing.Size(337, 21);
            this.txt_GD_MapsMap.TabIndex = 13;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(122, 231);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(75, 23);
            this.button3.TabIndex = 15;
            this.button3.Text = "自动更新";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.btnAutoUpdate_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(12, 9);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(449, 12);
            this.label8.TabIndex = 16;
            this.label8.Text = "定期使用\"自动更新\"以保证取到最新版的地图。\"保存\"后结果将存入注册表。";
            // 
            // FormUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 271);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txt_GD_MapsMap);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txt_GD_LandMark);
            this.Controls.Add(this.txt_GD_LandMap);
            this.Controls.Add(this.txt_GD_StarMark);
            this.Controls.Add(this.txt_GD_StarMap);
            this.Controls.Add(this.txt_GM_StarMap);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUpdate";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "更新地图版本";
            this.Load += new System.EventHandler(this.FormUpdate_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// label1 is the red warning against hand-editing, and label8 is the bold usage note at the
        /// top.
        /// </summary>
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// button1 is the Save button, button2 is Cancel, and button3 is Auto Update.
        /// </summary>
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox txt_GM_StarMap;
        private System.Windows.Forms.TextBox txt_GD_StarMap;
        private System.Windows.Forms.TextBox txt_GD_StarMark;
        private System.Windows.Forms.TextBox txt_GD_LandMap;
        private System.Windows.Forms.TextBox txt_GD_LandMark;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txt_GD_MapsMap;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Label label8;
    }
}
