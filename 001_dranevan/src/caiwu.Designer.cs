namespace dranevan
{
    partial class caiwu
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(caiwu));
            this.cbLqType = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cbUseDate = new System.Windows.Forms.CheckBox();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lvLq = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.cmsModifyPrice = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ModifyRd = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.btnQuery = new System.Windows.Forms.Button();
            this.lvDetails = new System.Windows.Forms.ListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.lbTotalPrice = new System.Windows.Forms.Label();
            this.cmsModifyPrice.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbLqType
            // 
            this.cbLqType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLqType.FormattingEnabled = true;
            this.cbLqType.Location = new System.Drawing.Point(96, 215);
            this.cbLqType.Name = "cbLqType";
            this.cbLqType.Size = new System.Drawing.Size(127, 20);
            this.cbLqType.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(1, 219);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(89, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "请选择礼券类型";
            // 
            // cbUseDate
            // 
            this.cbUseDate.AutoSize = true;
            this.cbUseDate.Location = new System.Drawing.Point(229, 217);
            this.cbUseDate.Name = "cbUseDate";
            this.cbUseDate.Size = new System.Drawing.Size(108, 16);
            this.cbUseDate.TabIndex = 21;
            this.cbUseDate.Text = "请选择下单日期";
            this.cbUseDate.UseVisualStyleBackColor = true;
            this.cbUseDate.CheckedChanged += new System.EventHandler(this.cbUseDate_CheckedChanged);
            // 
            // dtpTo
            // 
            this.dtpTo.Enabled = false;
            this.dtpTo.Location = new System.Drawing.Point(521, 214);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(131, 21);
            this.dtpTo.TabIndex = 19;
            // 
            // dtpFrom
            // 
            this.dtpFrom.Enabled = false;
            this.dtpFrom.Location = new System.Drawing.Point(361, 214);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(131, 21);
            this.dtpFrom.TabIndex = 20;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(498, 219);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 16;
            this.label4.Text = "到";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(338, 219);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 17;
            this.label3.Text = "从";
            // 
            // lvLq
            // 
            this.lvLq.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader14});
            this.lvLq.ContextMenuStrip = this.cmsModifyPrice;
            this.lvLq.FullRowSelect = true;
            this.lvLq.GridLines = true;
            this.lvLq.Location = new System.Drawing.Point(3, 21);
            this.lvLq.Name = "lvLq";
            this.lvLq.Size = new System.Drawing.Size(729, 165);
            this.lvLq.TabIndex = 22;
            this.lvLq.UseCompatibleStateImageBehavior = false;
            this.lvLq.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "编号";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "套餐类型";
            this.columnHeader2.Width = 160;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "套餐单价";
            this.columnHeader3.Width = 147;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "订单数量";
            this.columnHeader4.Width = 133;
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "此套餐总价";
            this.columnHeader14.Width = 159;
            // 
            // cmsModifyPrice
            // 
            this.cmsModifyPrice.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ModifyRd});
            this.cmsModifyPrice.Name = "cmsDel";
            this.cmsModifyPrice.Size = new System.Drawing.Size(119, 26);
            this.cmsModifyPrice.Opening += new System.ComponentModel.CancelEventHandler(this.cmsModifyPrice_Opening);
            // 
            // ModifyRd
            // 
            this.ModifyRd.Name = "ModifyRd";
            this.ModifyRd.Size = new System.Drawing.Size(118, 22);
            this.ModifyRd.Text = "修改价格";
            this.ModifyRd.Click += new System.EventHandler(this.ModifyRd_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(317, 12);
            this.label1.TabIndex = 23;
            this.label1.Text = "礼券类型和价格(价格可以手工修改，来动态统计财务数据)";
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(657, 214);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(75, 23);
            this.btnQuery.TabIndex = 24;
            this.btnQuery.Text = "查询";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // lvDetails
            // 
            this.lvDetails.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader12,
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader11,
            this.columnHeader13});
            this.lvDetails.FullRowSelect = true;
            this.lvDetails.GridLines = true;
            this.lvDetails.Location = new System.Drawing.Point(3, 239);
            this.lvDetails.Name = "lvDetails";
            this.lvDetails.Size = new System.Drawing.Size(729, 301);
            this.lvDetails.TabIndex = 25;
            this.lvDetails.UseCompatibleStateImageBehavior = false;
            this.lvDetails.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "编号";
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "礼券卡号";
            this.columnHeader6.Width = 81;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "礼券密码";
            this.columnHeader12.Width = 82;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "订购人";
            this.columnHeader7.Width = 72;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "电话";
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "快递单号";
            this.columnHeader9.Width = 90;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "套餐类型";
            this.columnHeader10.Width = 116;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "套餐价格";
            this.columnHeader11.Width = 91;
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "地址";
            // 
            // lbTotalPrice
            // 
            this.lbTotalPrice.AutoSize = true;
            this.lbTotalPrice.Location = new System.Drawing.Point(565, 189);
            this.lbTotalPrice.Name = "lbTotalPrice";
            this.lbTotalPrice.Size = new System.Drawing.Size(0, 12);
            this.lbTotalPrice.TabIndex = 26;
            // 
            // caiwu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(734, 544);
            this.Controls.Add(this.lbTotalPrice);
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.lvDetails);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lvLq);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cbUseDate);
            this.Controls.Add(this.dtpTo);
            this.Controls.Add(this.dtpFrom);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbLqType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "caiwu";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "财务统计";
            this.Load += new System.EventHandler(this.caiwu_Load);
            this.cmsModifyPrice.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ComboBox cbLqType;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox cbUseDate;
        private System.Windows.Forms.DateTimePicker dtpTo;
        private System.Windows.Forms.DateTimePicker dtpFrom;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListView lvLq;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Button btnQuery;
        private System.Windows.Forms.ListView lvDetails;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private System.Windows.Forms.ColumnHeader columnHeader13;
        private System.Windows.Forms.ContextMenuStrip cmsModifyPrice;
        private System.Windows.Forms.ToolStripMenuItem ModifyRd;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader14;
        private System.Windows.Forms.Label lbTotalPrice;
    }
}
