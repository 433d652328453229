using System.ComponentModel;

namespace Brilanor.XapCleaner
{
    partial class FormProgress
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
            this.pnlArea = new System.Windows.Forms.Panel();
            this.lblProgressHint = new System.Windows.Forms.Label();
            this.pbProgress = new System.Windows.Forms.ProgressBar();
            this.pnlArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlArea
            // 
            this.pnlArea.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlArea.Controls.Add(this.lblProgressHint);
            this.pnlArea.Controls.Add(this.pbProgress);
            this.pnlArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlArea.Location = new System.Drawing.Point(0, 0);
            this.pnlArea.Name = "pnlArea";
            this.pnlArea.Size = new System.Drawing.Size(356, 83);
            this.pnlArea.TabIndex = 0;
            // 
            // lblProgressHint
            // 
            this.lblProgressHint.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblProgressHint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblProgressHint.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblProgressHint.Location = new System.Drawing.Point(0, 0);
            this.lblProgressHint.Name = "lblProgressHint";
            this.lblProgressHint.Size = new System.Drawing.Size(354, 30);
            this.lblProgressHint.TabIndex = 0;
            this.lblProgressHint.Text = "正在进行处理．．．";
            this.lblProgressHint.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // pbProgress
            // 
            this.pbProgress.Location = new System.Drawing.Point(12, 50);
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Size = new System.Drawing.Size(332, 23);
            this.pbProgress.Step = 1;
            this.pbProgress.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pbProgress.TabIndex = 0;
            // 
            // FormProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(356, 83);
            this.Controls.Add(this.pnlArea);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormProgress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FormProgress";
            this.pnlArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlArea;
        private System.Windows.Forms.Label lblProgressHint;
        private System.Windows.Forms.ProgressBar pbProgress;
    }
}
