namespace Brilanor.XapCleaner
{
    partial class FormMain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblXapPath = new System.Windows.Forms.Label();
            this.edtXapPath = new System.Windows.Forms.TextBox();
            this.btnXapPath = new System.Windows.Forms.Button();
            this.edtRemoveDlls = new System.Windows.Forms.TextBox();
            this.pnlXapArea = new System.Windows.Forms.Panel();
            this.lblIgnoreXaps = new System.Windows.Forms.Label();
            this.edtIgnoreXaps = new System.Windows.Forms.TextBox();
            this.lblRemoveDlls = new System.Windows.Forms.Label();
            this.btnClean = new System.Windows.Forms.Button();
            this.fbdXapBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.btnExit = new System.Windows.Forms.Button();
            this.pnlXapArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblXapPath
            // 
            this.lblXapPath.AutoSize = true;
            this.lblXapPath.Location = new System.Drawing.Point(16, 17);
            this.lblXapPath.Name = "lblXapPath";
            this.lblXapPath.Size = new System.Drawing.Size(47, 12);
            this.lblXapPath.TabIndex = 0;
            this.lblXapPath.Text = "XAP目录";
            // 
            // edtXapPath
            // 
            this.edtXapPath.Location = new System.Drawing.Point(63, 14);
            this.edtXapPath.Name = "edtXapPath";
            this.edtXapPath.Size = new System.Drawing.Size(370, 21);
            this.edtXapPath.TabIndex = 0;
            // 
            // btnXapPath
            // 
            this.btnXapPath.Location = new System.Drawing.Point(433, 12);
            this.btnXapPath.Name = "btnXapPath";
            this.btnXapPath.Size = new System.Drawing.Size(30, 23);
            this.btnXapPath.TabIndex = 1;
            this.btnXapPath.Text = "...";
            this.btnXapPath.UseVisualStyleBackColor = true;
            this.btnXapPath.Click += new System.EventHandler(this.btnXapPath_Click);
            // 
            // edtRemoveDlls
            // 
            this.edtRemoveDlls.Location = new System.Drawing.Point(18, 148);
            this.edtRemoveDlls.Multiline = true;
            this.edtRemoveDlls.Name = "edtRemoveDlls";
            this.edtRemoveDlls.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.edtRemoveDlls.Size = new System.Drawing.Size(445, 92);
            this.edtRemoveDlls.TabIndex = 3;
            this.edtRemoveDlls.WordWrap = false;
            // 
            // pnlXapArea
            // 
            this.pnlXapArea.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlXapArea.Controls.Add(this.lblIgnoreXaps);
            this.pnlXapArea.Controls.Add(this.edtIgnoreXaps);
            this.pnlXapArea.Controls.Add(this.lblRemoveDlls);
            this.pnlXapArea.Controls.Add(this.edtRemoveDlls);
            this.pnlXapArea.Controls.Add(this.lblXapPath);
            this.pnlXapArea.Controls.Add(this.edtXapPath);
            this.pnlXapArea.Controls.Add(this.btnXapPath);
            this.pnlXapArea.Location = new System.Drawing.Point(12, 12);
            this.pnlXapArea.Name = "pnlXapArea";
            this.pnlXapArea.Size = new System.Drawing.Size(480, 253);
            this.pnlXapArea.TabIndex = 0;
            // 
            // lblIgnoreXaps
            // 
            this.lblIgnoreXaps.AutoSize = true;
            this.lblIgnoreXaps.Location = new System.Drawing.Point(16, 45);
            this.lblIgnoreXaps.Name = "lblIgnoreXaps";
            this.lblIgnoreXaps.Size = new System.Drawing.Size(317, 12);
            this.lblIgnoreXaps.TabIndex = 0;
            this.lblIgnoreXaps.Text = "忽略XAP(文件名全称, 如: brilanor.Common.ClientEntry.xap)";
            // 
            // edtIgnoreXaps
            // 
            this.edtIgnoreXaps.Location = new System.Drawing.Point(18, 60);
            this.edtIgnoreXaps.Multiline = true;
            this.edtIgnoreXaps.Name = "edtIgnoreXaps";
            this.edtIgnoreXaps.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.edtIgnoreXaps.Size = new System.Drawing.Size(445, 60);
            this.edtIgnoreXaps.TabIndex = 2;
            this.edtIgnoreXaps.WordWrap = false;
            // 
            // lblRemoveDlls
            // 
            this.lblRemoveDlls.AutoSize = true;
            this.lblRemoveDlls.Location = new System.Drawing.Point(16, 130);
            this.lblRemoveDlls.Name = "lblRemoveDlls";
            this.lblRemoveDlls.Size = new System.Drawing.Size(311, 12);
            this.lblRemoveDlls.TabIndex = 0;
            this.lblRemoveDlls.Text = "移除程序集(程序集名称, 可有通配符, 如: System*.dll)";
            // 
            // btnClean
            // 
            this.btnClean.Location = new System.Drawing.Point(245, 273);
            this.btnClean.Name = "btnClean";
            this.btnClean.Size = new System.Drawing.Size(153, 29);
            this.btnClean.TabIndex = 1;
            this.btnClean.Text = "开始清洁";
            this.btnClean.UseVisualStyleBackColor = true;
            this.btnClean.Click += new System.EventHandler(this.btnClean_Click);
            // 
            // fbdXapBrowser
            // 
            this.fbdXapBrowser.Description = "选择XAP包所在目录";
            this.fbdXapBrowser.RootFolder = System.Environment.SpecialFolder.MyComputer;
            this.fbdXapBrowser.ShowNewFolderButton = false;
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(417, 273);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 29);
            this.btnExit.TabIndex = 2;
            this.btnExit.Text = "退出";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(504, 312);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnClean);
            this.Controls.Add(this.pnlXapArea);
            this.MaximizeBox = false;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "XAP清洁器";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.pnlXapArea.ResumeLayout(false);
            this.pnlXapArea.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblXapPath;
        private System.Windows.Forms.TextBox edtXapPath;
        private System.Windows.Forms.Button btnXapPath;
        private System.Windows.Forms.TextBox edtRemoveDlls;
        private System.Windows.Forms.Panel pnlXapArea;
        private System.Windows.Forms.Button btnClean;
        private System.Windows.Forms.Label lblRemoveDlls;
        private System.Windows.Forms.FolderBrowserDialog fbdXapBrowser;
        private System.Windows.Forms.Label lblIgnoreXaps;
        private System.Windows.Forms.TextBox edtIgnoreXaps;
        private System.Windows.Forms.Button btnExit;
    }
}
