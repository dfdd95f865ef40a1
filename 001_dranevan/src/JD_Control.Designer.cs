namespace dranevan
{
    partial class JD_Control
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JD_Control));
            this.lvJxs = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.txtDpName = new System.Windows.Forms.TextBox();
            this.txtDpid = new System.Windows.Forms.TextBox();
            this.txtSjid = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDplx = new System.Windows.Forms.TextBox();
            this.btnQuery = new System.Windows.Forms.Button();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.lururq = new System.Windows.Forms.CheckBox();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.cbUpJDType = new System.Windows.Forms.ComboBox();
            this.txtFailedCard = new System.Windows.Forms.TextBox();
            this.txtSuccCard = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtNoJD = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtJKCardNo = new System.Windows.Forms.TextBox();
            this.btnZfReSend = new System.Windows.Forms.Button();
            this.btnZfTk = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvJxs
            // 
            this.lvJxs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader7,
            this.columnHeader2,
            this.columnHeader5,
            this.columnHeader6});
            this.lvJxs.FullRowSelect = true;
            this.lvJxs.GridLines = true;
            this.lvJxs.Location = new System.Drawing.Point(2, 9);
            this.lvJxs.Name = "lvJxs";
            this.lvJxs.Size = new System.Drawing.Size(624, 162);
            this.lvJxs.TabIndex = 13;
            this.lvJxs.UseCompatibleStateImageBehavior = false;
            this.lvJxs.View = System.Windows.Forms.View.Details;
            this.lvJxs.Click += new System.EventHandler(this.lvJxs_Click);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "编号";
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "店铺类型";
            this.columnHeader7.Width = 100;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "商家ID";
            this.columnHeader2.Width = 80;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "店铺ID";
            this.columnHeader5.Width = 80;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "店铺名称";
            this.columnHeader6.Width = 218;
            // 
            // txtDpName
            // 
            this.txtDpName.Location = new System.Drawing.Point(509, 177);
            this.txtDpName.Name = "txtDpName";
            this.txtDpName.ReadOnly = true;
            this.txtDpName.Size = new System.Drawing.Size(116, 21);
            this.txtDpName.TabIndex = 53;
            // 
            // txtDpid
            // 
            this.txtDpid.Location = new System.Drawing.Point(364, 177);
            this.txtDpid.Name = "txtDpid";
            this.txtDpid.ReadOnly = true;
            this.txtDpid.Size = new System.Drawing.Size(116, 21);
            this.txtDpid.TabIndex = 52;
            // 
            // txtSjid
            // 
            this.txtSjid.Location = new System.Drawing.Point(219, 177);
            this.txtSjid.Name = "txtSjid";
            this.txtSjid.ReadOnly = true;
            this.txtSjid.Size = new System.Drawing.Size(116, 21);
            this.txtSjid.TabIndex = 51;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 180);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 50;
            this.label2.Text = "选中的店铺";
            // 
            // txtDplx
            // 
            this.txtDplx.Location = new System.Drawing.Point(74, 177);
            this.txtDplx.Name = "txtDplx";
            this.txtDplx.ReadOnly = true;
            this.txtDplx.Size = new System.Drawing.Size(116, 21);
            this.txtDplx.TabIndex = 49;
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(551, 211);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(75, 23);
            this.btnQuery.TabIndex = 58;
            this.btnQuery.Text = "上传京东";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // dtpFrom
            // 
            this.dtpFrom.Enabled = false;
            this.dtpFrom.Location = new System.Drawing.Point(107, 213);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(140, 21);
            this.dtpFrom.TabIndex = 55;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(253, 217);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 12);
            this.label5.TabIndex = 57;
            this.label5.Text = "到";
            // 
            // lururq
            // 
            this.lururq.AutoSize = true;
            this.lururq.Location = new System.Drawing.Point(5, 216);
            this.lururq.Name = "lururq";
            this.lururq.Size = new System.Drawing.Size(96, 16);
            this.lururq.TabIndex = 54;
            this.lururq.Text = "预约发货日期";
            this.lururq.UseVisualStyleBackColor = true;
            this.lururq.CheckedChanged += new System.EventHandler(this.lururq_CheckedChanged);
            // 
            // dtpTo
            // 
            this.dtpTo.Enabled = false;
            this.dtpTo.Location = new System.Drawing.Point(272, 213);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(140, 21);
            this.dtpTo.TabIndex = 56;
            // 
            // cbUpJDType
            // 
            this.cbUpJDType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUpJDType.FormattingEnabled = true;
            this.cbUpJDType.Items.AddRange(new object[] {
            "预约信息上传",
            "发货信息上传"});
            this.cbUpJDType.Location = new System.Drawing.Point(418, 214);
            this.cbUpJDType.Name = "cbUpJDType";
            this.cbUpJDType.Size = new System.Drawing.Size(120, 20);
            this.cbUpJDType.TabIndex = 59;
            // 
            // txtFailedCard
            // 
            this.txtFailedCard.Location = new System.Drawing.Point(165, 259);
            this.txtFailedCard.Multiline = true;
            this.txtFailedCard.Name = "txtFailedCard";
            this.txtFailedCard.Size = new System.Drawing.Size(147, 198);
            this.txtFailedCard.TabIndex = 63;
            // 
            // txtSuccCard
            // 
            this.txtSuccCard.Location = new System.Drawing.Point(12, 259);
            this.txtSuccCard.Multiline = true;
            this.txtSuccCard.Name = "txtSuccCard";
            this.txtSuccCard.Size = new System.Drawing.Size(147, 198);
            this.txtSuccCard.TabIndex = 62;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 244);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(137, 12);
            this.label1.TabIndex = 64;
            this.label1.Text = "京东监控操作成功的卡号";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(167, 244);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(137, 12);
            this.label3.TabIndex = 65;
            this.label3.Text = "京东监控操作失败的卡号";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(320, 244);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(101, 12);
            this.label4.TabIndex = 67;
            this.label4.Text = "非京东监控的卡券";
            // 
            // txtNoJD
            // 
            this.txtNoJD.Location = new System.Drawing.Point(318, 259);
            this.txtNoJD.Multiline = true;
            this.txtNoJD.Name = "txtNoJD";
            this.txtNoJD.Size = new System.Drawing.Size(147, 198);
            this.txtNoJD.TabIndex = 66;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.btnZfTk);
            this.groupBox1.Controls.Add(this.btnZfReSend);
            this.groupBox1.Controls.Add(this.txtJKCardNo);
            this.groupBox1.Location = new System.Drawing.Point(480, 256);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(145, 201);
            this.groupBox1.TabIndex = 68;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "京东作废退款处理";
            // 
            // txtJKCardNo
            // 
            this.txtJKCardNo.Location = new System.Drawing.Point(6, 51);
            this.txtJKCardNo.Multiline = true;
            this.txtJKCardNo.Name = "txtJKCardNo";
            this.txtJKCardNo.Size = new System.Drawing.Size(133, 88);
            this.txtJKCardNo.TabIndex = 69;
            // 
            // btnZfReSend
            // 
            this.btnZfReSend.Location = new System.Drawing.Point(6, 145);
            this.btnZfReSend.Name = "btnZfReSend";
            this.btnZfReSend.Size = new System.Drawing.Size(133, 23);
            this.btnZfReSend.TabIndex = 69;
            this.btnZfReSend.Text = "作废快递单，重新发货";
            this.btnZfReSend.UseVisualStyleBackColor = true;
            this.btnZfReSend.Click += new System.EventHandler(this.btnZfReSend_Click);
            // 
            // btnZfTk
            // 
            this.btnZfTk.Location = new System.Drawing.Point(6, 174);
            this.btnZfTk.Name = "btnZfTk";
            this.btnZfTk.Size = new System.Drawing.Size(133, 23);
            this.btnZfTk.TabIndex = 70;
            this.btnZfTk.Text = "卡券作废及退款";
            this.btnZfTk.UseVisualStyleBackColor = true;
            this.btnZfTk.Click += new System.EventHandler(this.btnZfTk_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(4, 17);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(125, 12);
            this.label6.TabIndex = 69;
            this.label6.Text = "输入京东已监控的卡号";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 36);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 12);
            this.label7.TabIndex = 71;
            this.label7.Text = "一行一个卡号";
            // 
            // JD_Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(638, 458);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtNoJD);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtFailedCard);
            this.Controls.Add(this.txtSuccCard);
            this.Controls.Add(this.cbUpJDType);
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.dtpFrom);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lururq);
            this.Controls.Add(this.dtpTo);
            this.Controls.Add(this.txtDpName);
            this.Controls.Add(this.txtDpid);
            this.Controls.Add(this.txtSjid);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtDplx);
            this.Controls.Add(this.lvJxs);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "JD_Control";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "京东卡券监控管理";
            this.Load += new System.EventHandler(this.JD_Control_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ListView lvJxs;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.TextBox txtDpName;
        private System.Windows.Forms.TextBox txtDpid;
        private System.Windows.Forms.TextBox txtSjid;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtDplx;
        private System.Windows.Forms.Button btnQuery;
        private System.Windows.Forms.DateTimePicker dtpFrom;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox lururq;
        private System.Windows.Forms.DateTimePicker dtpTo;
        private System.Windows.Forms.ComboBox cbUpJDType;
        private System.Windows.Forms.TextBox txtFailedCard;
        private System.Windows.Forms.TextBox txtSuccCard;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtNoJD;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnZfTk;
        private System.Windows.Forms.Button btnZfReSend;
        private System.Windows.Forms.TextBox txtJKCardNo;
        private System.Windows.Forms.Label label7;
    }
}
