namespace dranevan
{
    partial class ListInfo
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListInfo));
            this.btnQuery = new System.Windows.Forms.Button();
            this.lvInfo = new System.Windows.Forms.ListView();
            this.bianhao = new System.Windows.Forms.ColumnHeader();
            this.cpbianhao = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.经销商 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.持卡人手机号码 = new System.Windows.Forms.ColumnHeader();
            this.txtCardNumber = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnQueryAccordCard = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.cbSelDate = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lbShow = new System.Windows.Forms.Label();
            this.pbShow = new System.Windows.Forms.ProgressBar();
            this.cbPreDate = new System.Windows.Forms.CheckBox();
            this.cbJxs = new System.Windows.Forms.ComboBox();
            this.btnExport = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.txtPhone = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lvVerfiyList = new System.Windows.Forms.ListView();
            this.columnHeader23 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader20 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader21 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader22 = new System.Windows.Forms.ColumnHeader();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.btnQPici = new System.Windows.Forms.Button();
            this.txtVerifyPici = new System.Windows.Forms.TextBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.btnVerifyCardNumber = new System.Windows.Forms.Button();
            this.txtVerfiyCardNumber = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(365, 16);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(123, 23);
            this.btnQuery.TabIndex = 3;
            this.btnQuery.Text = "查询";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // lvInfo
            // 
            this.lvInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.bianhao,
            this.cpbianhao,
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader6,
            this.columnHeader8,
            this.columnHeader10,
            this.columnHeader11,
            this.经销商,
            this.columnHeader5,
            this.columnHeader7,
            this.columnHeader9,
            this.columnHeader12,
            this.columnHeader13,
            this.columnHeader14,
            this.持卡人手机号码});
            this.lvInfo.FullRowSelect = true;
            this.lvInfo.GridLines = true;
            this.lvInfo.Location = new System.Drawing.Point(3, 97);
            this.lvInfo.Name = "lvInfo";
            this.lvInfo.Size = new System.Drawing.Size(1088, 209);
            this.lvInfo.TabIndex = 22;
            this.lvInfo.UseCompatibleStateImageBehavior = false;
            this.lvInfo.View = System.Windows.Forms.View.Details;
            // 
            // bianhao
            // 
            this.bianhao.Text = "编号";
            this.bianhao.Width = 38;
            // 
            // cpbianhao
            // 
            this.cpbianhao.Text = "运单号";
            this.cpbianhao.Width = 36;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "订购人";
            this.columnHeader1.Width = 36;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "收货地址";
            this.columnHeader2.Width = 53;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "手机号码";
            this.columnHeader3.Width = 54;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "套餐类型";
            this.columnHeader4.Width = 48;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "礼券卡号";
            this.columnHeader6.Width = 53;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "订单提交日期";
            this.columnHeader8.Width = 87;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "发货日期";
            this.columnHeader10.Width = 65;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "发货与否";
            this.columnHeader11.Width = 62;
            // 
            // 经销商
            // 
            this.经销商.Text = "经销商";
            this.经销商.Width = 53;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "激活批次号";
            this.columnHeader5.Width = 63;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "激活日期";
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "提货来源";
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "预约发货日期";
            this.columnHeader12.Width = 90;
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "是否补发";
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "补发产品";
            // 
            // 持卡人手机号码
            // 
            this.持卡人手机号码.Text = "持卡人手机号码";
            this.持卡人手机号码.Width = 49;
            // 
            // txtCardNumber
            // 
            this.txtCardNumber.Location = new System.Drawing.Point(6, 20);
            this.txtCardNumber.Multiline = true;
            this.txtCardNumber.Name = "txtCardNumber";
            this.txtCardNumber.Size = new System.Drawing.Size(110, 21);
            this.txtCardNumber.TabIndex = 23;
            this.txtCardNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCardNumber_KeyPress);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnQueryAccordCard);
            this.groupBox1.Controls.Add(this.txtCardNumber);
            this.groupBox1.Location = new System.Drawing.Point(4, 20);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(189, 53);
            this.groupBox1.TabIndex = 25;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "根据礼券卡号查询，请输入券号";
            // 
            // btnQueryAccordCard
            // 
            this.btnQueryAccordCard.Location = new System.Drawing.Point(122, 18);
            this.btnQueryAccordCard.Name = "btnQueryAccordCard";
            this.btnQueryAccordCard.Size = new System.Drawing.Size(57, 23);
            this.btnQueryAccordCard.TabIndex = 26;
            this.btnQueryAccordCard.Text = "查询";
            this.btnQueryAccordCard.UseVisualStyleBackColor = true;
            this.btnQueryAccordCard.Click += new System.EventHandler(this.btnQueryAccordCard_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(214, 23);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 12);
            this.label5.TabIndex = 35;
            this.label5.Text = "到";
            // 
            // dtpTo
            // 
            this.dtpTo.Location = new System.Drawing.Point(237, 18);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(112, 21);
            this.dtpTo.TabIndex = 34;
            // 
            // dtpFrom
            // 
            this.dtpFrom.Location = new System.Drawing.Point(96, 18);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(112, 21);
            this.dtpFrom.TabIndex = 33;
            // 
            // cbSelDate
            // 
            this.cbSelDate.AutoSize = true;
            this.cbSelDate.Checked = true;
            this.cbSelDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSelDate.Location = new System.Drawing.Point(18, 23);
            this.cbSelDate.Name = "cbSelDate";
            this.cbSelDate.Size = new System.Drawing.Size(72, 16);
            this.cbSelDate.TabIndex = 32;
            this.cbSelDate.Text = "提交日期";
            this.cbSelDate.UseVisualStyleBackColor = true;
            this.cbSelDate.CheckedChanged += new System.EventHandler(this.cbSelDate_CheckedChanged);
            this.cbSelDate.Click += new System.EventHandler(this.cbSelDate_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lbShow);
            this.groupBox2.Controls.Add(this.pbShow);
            this.groupBox2.Controls.Add(this.cbPreDate);
            this.groupBox2.Controls.Add(this.cbJxs);
            this.groupBox2.Controls.Add(this.btnExport);
            this.groupBox2.Controls.Add(this.dtpFrom);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.cbSelDate);
            this.groupBox2.Controls.Add(this.dtpTo);
            this.groupBox2.Controls.Add(this.btnQuery);
            this.groupBox2.Location = new System.Drawing.Point(457, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(634, 70);
            this.groupBox2.TabIndex = 25;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "根据条件查询";
            // 
            // lbShow
            // 
            this.lbShow.AutoSize = true;
            this.lbShow.ForeColor = System.Drawing.Color.Red;
            this.lbShow.Location = new System.Drawing.Point(494, 23);
            this.lbShow.Name = "lbShow";
            this.lbShow.Size = new System.Drawing.Size(0, 12);
            this.lbShow.TabIndex = 39;
            // 
            // pbShow
            // 
            this.pbShow.Location = new System.Drawing.Point(494, 41);
            this.pbShow.Name = "pbShow";
            this.pbShow.Size = new System.Drawing.Size(133, 22);
            this.pbShow.TabIndex = 38;
            // 
            // cbPreDate
            // 
            this.cbPreDate.AutoSize = true;
            this.cbPreDate.Location = new System.Drawing.Point(18, 45);
            this.cbPreDate.Name = "cbPreDate";
            this.cbPreDate.Size = new System.Drawing.Size(72, 16);
            this.cbPreDate.TabIndex = 37;
            this.cbPreDate.Text = "预约日期";
            this.cbPreDate.UseVisualStyleBackColor = true;
            this.cbPreDate.CheckedChanged += new System.EventHandler(this.cbPreDate_CheckedChanged);
            this.cbPreDate.Click += new System.EventHandler(this.cbPreDate_Click);
            // 
            // cbJxs
            // 
            this.cbJxs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbJxs.FormattingEnabled = true;
            this.cbJxs.Items.AddRange(new object[] {
            "未激活",
            "已激活",
            "全部"});
            this.cbJxs.Location = new System.Drawing.Point(96, 43);
            this.cbJxs.Name = "cbJxs";
            this.cbJxs.Size = new System.Drawing.Size(253, 20);
            this.cbJxs.TabIndex = 36;
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(365, 41);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(123, 23);
            this.btnExport.TabIndex = 26;
            this.btnExport.Text = "导出订单数据报表";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.button1);
            this.groupBox3.Controls.Add(this.txtPhone);
            this.groupBox3.Location = new System.Drawing.Point(223, 20);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(189, 53);
            this.groupBox3.TabIndex = 27;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "输入收件人电话号码查询";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(122, 18);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(57, 23);
            this.button1.TabIndex = 26;
            this.button1.Text = "查询";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // txtPhone
            // 
            this.txtPhone.Location = new System.Drawing.Point(6, 20);
            this.txtPhone.Multiline = true;
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new System.Drawing.Size(110, 21);
            this.txtPhone.TabIndex = 23;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.lvVerfiyList);
            this.groupBox4.Controls.Add(this.groupBox6);
            this.groupBox4.Controls.Add(this.groupBox5);
            this.groupBox4.Location = new System.Drawing.Point(6, 313);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(1085, 251);
            this.groupBox4.TabIndex = 28;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "已录入券号信息查询";
            // 
            // lvVerfiyList
            // 
            this.lvVerfiyList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader23,
            this.columnHeader15,
            this.columnHeader16,
            this.columnHeader17,
            this.columnHeader18,
            this.columnHeader19,
            this.columnHeader20,
            this.columnHeader21,
            this.columnHeader22});
            this.lvVerfiyList.FullRowSelect = true;
            this.lvVerfiyList.GridLines = true;
            this.lvVerfiyList.Location = new System.Drawing.Point(-3, 79);
            this.lvVerfiyList.Name = "lvVerfiyList";
            this.lvVerfiyList.Size = new System.Drawing.Size(1088, 209);
            this.lvVerfiyList.TabIndex = 29;
            this.lvVerfiyList.UseCompatibleStateImageBehavior = false;
            this.lvVerfiyList.View = System.Windows.Forms.View.Details;
            this.lvVerfiyList.Click += new System.EventHandler(this.lvVerfiyList_Click);
            // 
            // columnHeader23
            // 
            this.columnHeader23.Text = "编号";
            // 
            // columnHeader15
            // 
            this.columnHeader15.Text = "卡号";
            // 
            // columnHeader16
            // 
            this.columnHeader16.Text = "录入日期";
            this.columnHeader16.Width = 114;
            // 
            // columnHeader17
            // 
            this.columnHeader17.Text = "经销商编号";
            this.columnHeader17.Width = 91;
            // 
            // columnHeader18
            // 
            this.columnHeader18.Text = "套餐类型";
            this.columnHeader18.Width = 86;
            // 
            // columnHeader19
            // 
            this.columnHeader19.Text = "状态";
            this.columnHeader19.Width = 61;
            // 
            // columnHeader20
            // 
            this.columnHeader20.Text = "操作日期";
            this.columnHeader20.Width = 122;
            // 
            // columnHeader21
            // 
            this.columnHeader21.Text = "批次号";
            this.columnHeader21.Width = 120;
            // 
            // columnHeader22
            // 
            this.columnHeader22.Text = "备注";
            this.columnHeader22.Width = 259;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.btnQPici);
            this.groupBox6.Controls.Add(this.txtVerifyPici);
            this.groupBox6.Location = new System.Drawing.Point(245, 20);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(360, 53);
            this.groupBox6.TabIndex = 28;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "根据录入批次号查询，请输入批次";
            // 
            // btnQPici
            // 
            this.btnQPici.Location = new System.Drawing.Point(297, 19);
            this.btnQPici.Name = "btnQPici";
            this.btnQPici.Size = new System.Drawing.Size(57, 23);
            this.btnQPici.TabIndex = 26;
            this.btnQPici.Text = "查询";
            this.btnQPici.UseVisualStyleBackColor = true;
            this.btnQPici.Click += new System.EventHandler(this.btnQPici_Click);
            // 
            // txtVerifyPici
            // 
            this.txtVerifyPici.Location = new System.Drawing.Point(6, 20);
            this.txtVerifyPici.Multiline = true;
            this.txtVerifyPici.Name = "txtVerifyPici";
            this.txtVerifyPici.Size = new System.Drawing.Size(285, 21);
            this.txtVerifyPici.TabIndex = 23;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.btnVerifyCardNumber);
            this.groupBox5.Controls.Add(this.txtVerfiyCardNumber);
            this.groupBox5.Location = new System.Drawing.Point(6, 20);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(189, 53);
            this.groupBox5.TabIndex = 27;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "根据礼券卡号查询，请输入券号";
            // 
            // btnVerifyCardNumber
            // 
            this.btnVerifyCardNumber.Location = new System.Drawing.Point(122, 18);
            this.btnVerifyCardNumber.Name = "btnVerifyCardNumber";
            this.btnVerifyCardNumber.Size = new System.Drawing.Size(57, 23);
            this.btnVerifyCardNumber.TabIndex = 26;
            this.btnVerifyCardNumber.Text = "查询";
            this.btnVerifyCardNumber.UseVisualStyleBackColor = true;
            this.btnVerifyCardNumber.Click += new System.EventHandler(this.btnVerifyCardNumber_Click);
            // 
            // txtVerfiyCardNumber
            // 
            this.txtVerfiyCardNumber.Location = new System.Drawing.Point(6, 20);
            this.txtVerfiyCardNumber.Multiline = true;
            this.txtVerfiyCardNumber.Name = "txtVerfiyCardNumber";
            this.txtVerfiyCardNumber.Size = new System.Drawing.Size(110, 21);
            this.txtVerfiyCardNumber.TabIndex = 23;
            // 
            // ListInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1096, 588);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.lvInfo);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ListInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "订单数据查询";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ListInfo_FormClosing);
            this.Load += new System.EventHandler(this.ListInfo_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btnQuery;
        private System.Windows.Forms.ListView lvInfo;
        private System.Windows.Forms.ColumnHeader bianhao;
        private System.Windows.Forms.ColumnHeader cpbianhao;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.TextBox txtCardNumber;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnQueryAccordCard;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker dtpTo;
        private System.Windows.Forms.DateTimePicker dtpFrom;
        private System.Windows.Forms.CheckBox cbSelDate;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.ColumnHeader 经销商;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ComboBox cbJxs;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private System.Windows.Forms.CheckBox cbPreDate;
        private System.Windows.Forms.ColumnHeader columnHeader13;
        private System.Windows.Forms.ColumnHeader columnHeader14;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox txtPhone;
        private System.Windows.Forms.ColumnHeader 持卡人手机号码;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Button btnQPici;
        private System.Windows.Forms.TextBox txtVerifyPici;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button btnVerifyCardNumber;
        private System.Windows.Forms.TextBox txtVerfiyCardNumber;
        private System.Windows.Forms.ListView lvVerfiyList;
        private System.Windows.Forms.ColumnHeader columnHeader15;
        private System.Windows.Forms.ColumnHeader columnHeader16;
        private System.Windows.Forms.ColumnHeader columnHeader17;
        private System.Windows.Forms.ColumnHeader columnHeader18;
        private System.Windows.Forms.ColumnHeader columnHeader19;
        private System.Windows.Forms.ColumnHeader columnHeader20;
        private System.Windows.Forms.ColumnHeader columnHeader21;
        private System.Windows.Forms.ColumnHeader columnHeader22;
        private System.Windows.Forms.ColumnHeader columnHeader23;
        private System.Windows.Forms.ProgressBar pbShow;
        private System.Windows.Forms.Label lbShow;
    }
}
