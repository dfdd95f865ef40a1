namespace dranevan
{
    partial class ShowDetails
    {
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShowDetails));
            this.lvLq = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.cmsOpCard = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.delSelCardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnExport = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cmsOpCard.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvLq
            // 
            this.lvLq.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7});
            this.lvLq.ContextMenuStrip = this.cmsOpCard;
            this.lvLq.FullRowSelect = true;
            this.lvLq.GridLines = true;
            this.lvLq.Location = new System.Drawing.Point(3, 41);
            this.lvLq.Name = "lvLq";
            this.lvLq.Size = new System.Drawing.Size(670, 578);
            this.lvLq.TabIndex = 12;
            this.lvLq.UseCompatibleStateImageBehavior = false;
            this.lvLq.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "编号";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "礼券卡号";
            this.columnHeader2.Width = 70;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "礼券状态";
            this.columnHeader3.Width = 104;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "经销商ID";
            this.columnHeader4.Width = 88;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "礼券扫描日期";
            this.columnHeader5.Width = 95;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "批次";
            this.columnHeader6.Width = 160;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "礼券类型";
            this.columnHeader7.Width = 70;
            // 
            // cmsOpCard
            // 
            this.cmsOpCard.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.delSelCardToolStripMenuItem});
            this.cmsOpCard.Name = "cmsOpCard";
            this.cmsOpCard.Size = new System.Drawing.Size(277, 26);
            // 
            // delSelCardToolStripMenuItem
            // 
            this.delSelCardToolStripMenuItem.Name = "delSelCardToolStripMenuItem";
            this.delSelCardToolStripMenuItem.Size = new System.Drawing.Size(276, 22);
            this.delSelCardToolStripMenuItem.Text = "删除选中的礼券(只对未激活礼券有效)";
            this.delSelCardToolStripMenuItem.Click += new System.EventHandler(this.delSelCardToolStripMenuItem_Click);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(532, 12);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(105, 23);
            this.btnExport.TabIndex = 20;
            this.btnExport.Text = "导出数据";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(1, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(413, 12);
            this.label1.TabIndex = 21;
            this.label1.Text = "若有不需要激活的券号，可右键选中后删除！（仅限券号状态为未激活数据）";
            // 
            // ShowDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(677, 621);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lvLq);
            this.Controls.Add(this.btnExport);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ShowDetails";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "数据详情";
            this.Load += new System.EventHandler(this.ShowDetails_Load);
            this.cmsOpCard.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ListView lvLq;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ContextMenuStrip cmsOpCard;
        private System.Windows.Forms.ToolStripMenuItem delSelCardToolStripMenuItem;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Label label1;
    }
}
