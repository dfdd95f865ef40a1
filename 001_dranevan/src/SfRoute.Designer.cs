namespace dranevan
{
    partial class SfRoute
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SfRoute));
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
            this.label5 = new System.Windows.Forms.Label();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cbJxs = new System.Windows.Forms.ComboBox();
            this.btnRoute = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnQuerybyTj = new System.Windows.Forms.Button();
            this.txtQueryCardNumber = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.rbExpressNumber = new System.Windows.Forms.RadioButton();
            this.rbPhone = new System.Windows.Forms.RadioButton();
            this.rbPeople = new System.Windows.Forms.RadioButton();
            this.rbQuanHao = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.pbStatus = new System.Windows.Forms.ProgressBar();
            this.gbRouter = new System.Windows.Forms.GroupBox();
            this.rtbResult = new System.Windows.Forms.RichTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnExport = new System.Windows.Forms.Button();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.gbRouter.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(465, 20);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(75, 23);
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
            this.columnHeader7});
            this.lvInfo.FullRowSelect = true;
            this.lvInfo.GridLines = true;
            this.lvInfo.Location = new System.Drawing.Point(4, 166);
            this.lvInfo.Name = "lvInfo";
            this.lvInfo.Size = new System.Drawing.Size(938, 223);
            this.lvInfo.TabIndex = 22;
            this.lvInfo.UseCompatibleStateImageBehavior = false;
            this.lvInfo.View = System.Windows.Forms.View.Details;
            this.lvInfo.Click += new System.EventHandler(this.lvInfo_Click);
            // 
            // bianhao
            // 
            this.bianhao.Text = "编号";
            // 
            // cpbianhao
            // 
            this.cpbianhao.Text = "运单号";
            this.cpbianhao.Width = 85;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "订购人";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "收货地址";
            this.columnHeader2.Width = 80;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "手机号码";
            this.columnHeader3.Width = 85;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "套餐类型";
            this.columnHeader4.Width = 70;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "礼券卡号";
            this.columnHeader6.Width = 80;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "订单提交日期";
            this.columnHeader8.Width = 120;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "发货日期";
            this.columnHeader10.Width = 120;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "发货与否";
            this.columnHeader11.Width = 100;
            // 
            // 经销商
            // 
            this.经销商.Text = "经销商";
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "扫描日期";
            this.columnHeader5.Width = 100;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "激活日期";
            this.columnHeader7.Width = 100;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(148, 27);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 12);
            this.label5.TabIndex = 35;
            this.label5.Text = "到";
            // 
            // dtpTo
            // 
            this.dtpTo.Location = new System.Drawing.Point(171, 22);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(112, 21);
            this.dtpTo.TabIndex = 34;
            // 
            // dtpFrom
            // 
            this.dtpFrom.Location = new System.Drawing.Point(30, 22);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(112, 21);
            this.dtpFrom.TabIndex = 33;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cbJxs);
            this.groupBox2.Controls.Add(this.dtpFrom);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.dtpTo);
            this.groupBox2.Controls.Add(this.btnQuery);
            this.groupBox2.Location = new System.Drawing.Point(10, 88);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(556, 53);
            this.groupBox2.TabIndex = 25;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "根据订单打印日期查询";
            // 
            // cbJxs
            // 
            this.cbJxs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbJxs.FormattingEnabled = true;
            this.cbJxs.Items.AddRange(new object[] {
            "未激活",
            "已激活",
            "全部"});
            this.cbJxs.Location = new System.Drawing.Point(289, 22);
            this.cbJxs.Name = "cbJxs";
            this.cbJxs.Size = new System.Drawing.Size(165, 20);
            this.cbJxs.TabIndex = 36;
            // 
            // btnRoute
            // 
            this.btnRoute.Location = new System.Drawing.Point(226, 19);
            this.btnRoute.Name = "btnRoute";
            this.btnRoute.Size = new System.Drawing.Size(130, 23);
            this.btnRoute.TabIndex = 37;
            this.btnRoute.Text = "顺丰服务器路由同步";
            this.btnRoute.UseVisualStyleBackColor = true;
            this.btnRoute.Click += new System.EventHandler(this.btnRoute_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnQuerybyTj);
            this.groupBox4.Controls.Add(this.txtQueryCardNumber);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.rbExpressNumber);
            this.groupBox4.Controls.Add(this.rbPhone);
            this.groupBox4.Controls.Add(this.rbPeople);
            this.groupBox4.Controls.Add(this.rbQuanHao);
            this.groupBox4.Location = new System.Drawing.Point(10, 12);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(924, 69);
            this.groupBox4.TabIndex = 38;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "请选择查询类型";
            // 
            // btnQuerybyTj
            // 
            this.btnQuerybyTj.Location = new System.Drawing.Point(667, 27);
            this.btnQuerybyTj.Name = "btnQuerybyTj";
            this.btnQuerybyTj.Size = new System.Drawing.Size(102, 23);
            this.btnQuerybyTj.TabIndex = 1;
            this.btnQuerybyTj.Text = "根据条件查询";
            this.btnQuerybyTj.UseVisualStyleBackColor = true;
            this.btnQuerybyTj.Click += new System.EventHandler(this.btnQuerybyTj_Click);
            // 
            // txtQueryCardNumber
            // 
            this.txtQueryCardNumber.Location = new System.Drawing.Point(480, 29);
            this.txtQueryCardNumber.Name = "txtQueryCardNumber";
            this.txtQueryCardNumber.Size = new System.Drawing.Size(181, 21);
            this.txtQueryCardNumber.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(385, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "请输入查询数据";
            // 
            // rbExpressNumber
            // 
            this.rbExpressNumber.AutoSize = true;
            this.rbExpressNumber.Location = new System.Drawing.Point(163, 42);
            this.rbExpressNumber.Name = "rbExpressNumber";
            this.rbExpressNumber.Size = new System.Drawing.Size(131, 16);
            this.rbExpressNumber.TabIndex = 0;
            this.rbExpressNumber.TabStop = true;
            this.rbExpressNumber.Text = "根据快递运单号查询";
            this.rbExpressNumber.UseVisualStyleBackColor = true;
            // 
            // rbPhone
            // 
            this.rbPhone.AutoSize = true;
            this.rbPhone.Location = new System.Drawing.Point(163, 20);
            this.rbPhone.Name = "rbPhone";
            this.rbPhone.Size = new System.Drawing.Size(143, 16);
            this.rbPhone.TabIndex = 0;
            this.rbPhone.TabStop = true;
            this.rbPhone.Text = "根据订单手机号码查询";
            this.rbPhone.UseVisualStyleBackColor = true;
            // 
            // rbPeople
            // 
            this.rbPeople.AutoSize = true;
            this.rbPeople.Location = new System.Drawing.Point(10, 41);
            this.rbPeople.Name = "rbPeople";
            this.rbPeople.Size = new System.Drawing.Size(131, 16);
            this.rbPeople.TabIndex = 0;
            this.rbPeople.TabStop = true;
            this.rbPeople.Text = "根据订单联系人查询";
            this.rbPeople.UseVisualStyleBackColor = true;
            // 
            // rbQuanHao
            // 
            this.rbQuanHao.AutoSize = true;
            this.rbQuanHao.Checked = true;
            this.rbQuanHao.Location = new System.Drawing.Point(10, 20);
            this.rbQuanHao.Name = "rbQuanHao";
            this.rbQuanHao.Size = new System.Drawing.Size(119, 16);
            this.rbQuanHao.TabIndex = 0;
            this.rbQuanHao.TabStop = true;
            this.rbQuanHao.Text = "根据订单券号查询";
            this.rbQuanHao.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 35;
            this.label2.Text = "从";
            // 
            // pbStatus
            // 
            this.pbStatus.Location = new System.Drawing.Point(6, 19);
            this.pbStatus.Name = "pbStatus";
            this.pbStatus.Size = new System.Drawing.Size(214, 23);
            this.pbStatus.TabIndex = 39;
            // 
            // gbRouter
            // 
            this.gbRouter.Controls.Add(this.pbStatus);
            this.gbRouter.Controls.Add(this.btnRoute);
            this.gbRouter.Location = new System.Drawing.Point(572, 88);
            this.gbRouter.Name = "gbRouter";
            this.gbRouter.Size = new System.Drawing.Size(362, 53);
            this.gbRouter.TabIndex = 40;
            this.gbRouter.TabStop = false;
            this.gbRouter.Text = "路由处理";
            // 
            // rtbResult
            // 
            this.rtbResult.Location = new System.Drawing.Point(4, 418);
            this.rtbResult.Name = "rtbResult";
            this.rtbResult.ReadOnly = true;
            this.rtbResult.Size = new System.Drawing.Size(930, 134);
            this.rtbResult.TabIndex = 41;
            this.rtbResult.Text = "";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 398);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 37;
            this.label3.Text = "路由结果";
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(819, 142);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(123, 23);
            this.btnExport.TabIndex = 26;
            this.btnExport.Text = "导出订单数据报表";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Visible = false;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // SfRoute
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(946, 564);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.rtbResult);
            this.Controls.Add(this.gbRouter);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.lvInfo);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "SfRoute";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "路由查询";
            this.Load += new System.EventHandler(this.SfRoute_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.gbRouter.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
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
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker dtpTo;
        private System.Windows.Forms.DateTimePicker dtpFrom;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ColumnHeader 经销商;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ComboBox cbJxs;
        private System.Windows.Forms.Button btnRoute;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button btnQuerybyTj;
        private System.Windows.Forms.TextBox txtQueryCardNumber;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rbExpressNumber;
        private System.Windows.Forms.RadioButton rbPhone;
        private System.Windows.Forms.RadioButton rbPeople;
        private System.Windows.Forms.RadioButton rbQuanHao;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ProgressBar pbStatus;
        private System.Windows.Forms.GroupBox gbRouter;
        private System.Windows.Forms.RichTextBox rtbResult;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnExport;
    }
}
