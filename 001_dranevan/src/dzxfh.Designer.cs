namespace dranevan
{
    partial class dzxfh
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public dzxfh()
        {
            InitializeComponent();
        }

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dzxfh));
            this.lvFh = new System.Windows.Forms.ListView();
            this.chFh1 = new System.Windows.Forms.ColumnHeader();
            this.chFh2 = new System.Windows.Forms.ColumnHeader();
            this.chFh3 = new System.Windows.Forms.ColumnHeader();
            this.chFh4 = new System.Windows.Forms.ColumnHeader();
            this.chFh5 = new System.Windows.Forms.ColumnHeader();
            this.chFh6 = new System.Windows.Forms.ColumnHeader();
            this.chFh7 = new System.Windows.Forms.ColumnHeader();
            this.chFh8 = new System.Windows.Forms.ColumnHeader();
            this.chFh9 = new System.Windows.Forms.ColumnHeader();
            this.chFh10 = new System.Windows.Forms.ColumnHeader();
            this.chFh11 = new System.Windows.Forms.ColumnHeader();
            this.chFh12 = new System.Windows.Forms.ColumnHeader();
            this.chFh13 = new System.Windows.Forms.ColumnHeader();
            this.lvPreFh = new System.Windows.Forms.ListView();
            this.chPreFh1 = new System.Windows.Forms.ColumnHeader();
            this.chPreFh2 = new System.Windows.Forms.ColumnHeader();
            this.chPreFh3 = new System.Windows.Forms.ColumnHeader();
            this.chPreFh4 = new System.Windows.Forms.ColumnHeader();
            this.chPreFh5 = new System.Windows.Forms.ColumnHeader();
            this.chPreFh6 = new System.Windows.Forms.ColumnHeader();
            this.chPreFh7 = new System.Windows.Forms.ColumnHeader();
            this.chPreFh8 = new System.Windows.Forms.ColumnHeader();
            this.chPreFh9 = new System.Windows.Forms.ColumnHeader();
            this.chPreFh10 = new System.Windows.Forms.ColumnHeader();
            this.chPreFh11 = new System.Windows.Forms.ColumnHeader();
            this.lvToday = new System.Windows.Forms.ListView();
            this.chToday1 = new System.Windows.Forms.ColumnHeader();
            this.chToday2 = new System.Windows.Forms.ColumnHeader();
            this.chToday3 = new System.Windows.Forms.ColumnHeader();
            this.chToday4 = new System.Windows.Forms.ColumnHeader();
            this.lvPrint = new System.Windows.Forms.ListView();
            this.chPrint1 = new System.Windows.Forms.ColumnHeader();
            this.chPrint2 = new System.Windows.Forms.ColumnHeader();
            this.chPrint3 = new System.Windows.Forms.ColumnHeader();
            this.chPrint4 = new System.Windows.Forms.ColumnHeader();
            this.cmsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.RemoveExpress_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SetPrint_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fpZzh = new System.Windows.Forms.ToolStripMenuItem();
            this.导出选定的订单ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.导入快递单号且设置为已打印ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnQuery = new System.Windows.Forms.Button();
            this.btnFpExpress = new System.Windows.Forms.Button();
            this.btnPrintSf = new System.Windows.Forms.Button();
            this.btnModifyOrderInfo = new System.Windows.Forms.Button();
            this.btnDelOrder = new System.Windows.Forms.Button();
            this.btnVerify = new System.Windows.Forms.Button();
            this.btnSendSms = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.btnExportToday = new System.Windows.Forms.Button();
            this.btnQueryAll = new System.Windows.Forms.Button();
            this.btnExportAll = new System.Windows.Forms.Button();
            this.btnTodayPackageData = new System.Windows.Forms.Button();
            this.btnExportOrder = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cbSonLoginName = new System.Windows.Forms.ComboBox();
            this.cbkindType = new System.Windows.Forms.ComboBox();
            this.rbSf = new System.Windows.Forms.RadioButton();
            this.rbSt = new System.Windows.Forms.RadioButton();
            this.txtFirstExpressNumber = new System.Windows.Forms.TextBox();
            this.txtExpressNumber = new System.Windows.Forms.TextBox();
            this.dtpDayFrom = new System.Windows.Forms.DateTimePicker();
            this.dtpDayTo = new System.Windows.Forms.DateTimePicker();
            this.cmsMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvFh
            // 
            this.lvFh.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chFh1,
            this.chFh2,
            this.chFh3,
            this.chFh4,
            this.chFh5,
            this.chFh6,
            this.chFh7,
            this.chFh8,
            this.chFh9,
            this.chFh10,
            this.chFh11,
            this.chFh12,
            this.chFh13});
            this.lvFh.ContextMenuStrip = this.cmsMenu;
            this.lvFh.FullRowSelect = true;
            this.lvFh.GridLines = true;
            this.lvFh.HideSelection = false;
            this.lvFh.Location = new System.Drawing.Point(10, 75);
            this.lvFh.Name = "lvFh";
            this.lvFh.Size = new System.Drawing.Size(1070, 330);
            this.lvFh.TabIndex = 0;
            this.lvFh.UseCompatibleStateImageBehavior = false;
            this.lvFh.View = System.Windows.Forms.View.Details;
            // 
            // chFh1
            // 
            this.chFh1.Text = "序号";
            this.chFh1.Width = 50;
            // 
            // chFh2
            // 
            this.chFh2.Text = "打印组";
            this.chFh2.Width = 70;
            // 
            // chFh3
            // 
            this.chFh3.Text = "快递单号";
            this.chFh3.Width = 100;
            // 
            // chFh4
            // 
            this.chFh4.Text = "收件人";
            this.chFh4.Width = 70;
            // 
            // chFh5
            // 
            this.chFh5.Text = "收件地址";
            this.chFh5.Width = 200;
            // 
            // chFh6
            // 
            this.chFh6.Text = "电话";
            this.chFh6.Width = 95;
            // 
            // chFh7
            // 
            this.chFh7.Text = "套餐类型";
            this.chFh7.Width = 100;
            // 
            // chFh8
            // 
            this.chFh8.Text = "预约发货日期";
            this.chFh8.Width = 90;
            // 
            // chFh9
            // 
            this.chFh9.Text = "券号";
            this.chFh9.Width = 100;
            // 
            // chFh10
            // 
            this.chFh10.Text = "密码";
            this.chFh10.Width = 70;
            // 
            // chFh11
            // 
            this.chFh11.Text = "下单时间";
            this.chFh11.Width = 120;
            // 
            // chFh12
            // 
            this.chFh12.Text = "IP地址";
            this.chFh12.Width = 90;
            // 
            // chFh13
            // 
            this.chFh13.Text = "快递公司";
            this.chFh13.Width = 70;
            // 
            // lvPreFh
            // 
            this.lvPreFh.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chPreFh1,
            this.chPreFh2,
            this.chPreFh3,
            this.chPreFh4,
            this.chPreFh5,
            this.chPreFh6,
            this.chPreFh7,
            this.chPreFh8,
            this.chPreFh9,
            this.chPreFh10,
            this.chPreFh11});
            this.lvPreFh.FullRowSelect = true;
            this.lvPreFh.GridLines = true;
            this.lvPreFh.HideSelection = false;
            this.lvPreFh.Location = new System.Drawing.Point(10, 430);
            this.lvPreFh.Name = "lvPreFh";
            this.lvPreFh.Size = new System.Drawing.Size(640, 280);
            this.lvPreFh.TabIndex = 1;
            this.lvPreFh.UseCompatibleStateImageBehavior = false;
            this.lvPreFh.View = System.Windows.Forms.View.Details;
            // 
            // chPreFh1
            // 
            this.chPreFh1.Text = "序号";
            this.chPreFh1.Width = 50;
            // 
            // chPreFh2
            // 
            this.chPreFh2.Text = "快递单号";
            this.chPreFh2.Width = 90;
            // 
            // chPreFh3
            // 
            this.chPreFh3.Text = "收件人";
            this.chPreFh3.Width = 60;
            // 
            // chPreFh4
            // 
            this.chPreFh4.Text = "收件地址";
            this.chPreFh4.Width = 160;
            // 
            // chPreFh5
            // 
            this.chPreFh5.Text = "电话";
            this.chPreFh5.Width = 90;
            // 
            // chPreFh6
            // 
            this.chPreFh6.Text = "套餐类型";
            this.chPreFh6.Width = 90;
            // 
            // chPreFh7
            // 
            this.chPreFh7.Text = "预约发货日期";
            this.chPreFh7.Width = 90;
            // 
            // chPreFh8
            // 
            this.chPreFh8.Text = "券号";
            this.chPreFh8.Width = 90;
            // 
            // chPreFh9
            // 
            this.chPreFh9.Text = "密码";
            this.chPreFh9.Width = 60;
            // 
            // chPreFh10
            // 
            this.chPreFh10.Text = "下单时间";
            this.chPreFh10.Width = 120;
            // 
            // chPreFh11
            // 
            this.chPreFh11.Text = "IP地址";
            this.chPreFh11.Width = 80;
            // 
            // lvToday
            // 
            this.lvToday.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chToday1,
            this.chToday2,
            this.chToday3,
            this.chToday4});
            this.lvToday.FullRowSelect = true;
            this.lvToday.GridLines = true;
            this.lvToday.HideSelection = false;
            this.lvToday.Location = new System.Drawing.Point(660, 610);
            this.lvToday.Name = "lvToday";
            this.lvToday.Size = new System.Drawing.Size(420, 100);
            this.lvToday.TabIndex = 2;
            this.lvToday.UseCompatibleStateImageBehavior = false;
            this.lvToday.View = System.Windows.Forms.View.Details;
            // 
            // chToday1
            // 
            this.chToday1.Text = "序号";
            this.chToday1.Width = 50;
            // 
            // chToday2
            // 
            this.chToday2.Text = "预约发货日期";
            this.chToday2.Width = 100;
            // 
            // chToday3
            // 
            this.chToday3.Text = "套餐类型";
            this.chToday3.Width = 180;
            // 
            // chToday4
            // 
            this.chToday4.Text = "数量";
            this.chToday4.Width = 60;
            // 
            // lvPrint
            // 
            this.lvPrint.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chPrint1,
            this.chPrint2,
            this.chPrint3,
            this.chPrint4});
            this.lvPrint.FullRowSelect = true;
            this.lvPrint.GridLines = true;
            this.lvPrint.HideSelection = false;
            this.lvPrint.Location = new System.Drawing.Point(660, 460);
            this.lvPrint.Name = "lvPrint";
            this.lvPrint.Size = new System.Drawing.Size(420, 110);
            this.lvPrint.TabIndex = 3;
            this.lvPrint.UseCompatibleStateImageBehavior = false;
            this.lvPrint.View = System.Windows.Forms.View.Details;
            // 
            // chPrint1
            // 
            this.chPrint1.Text = "序号";
            this.chPrint1.Width = 50;
            // 
            // chPrint2
            // 
            this.chPrint2.Text = "快递单号";
            this.chPrint2.Width = 110;
            // 
            // chPrint3
            // 
            this.chPrint3.Text = "打印日期";
            this.chPrint3.Width = 140;
            // 
            // chPrint4
            // 
            this.chPrint4.Text = "券号";
            this.chPrint4.Width = 110;
            // 
            // cmsMenu
            // 
            this.cmsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.RemoveExpress_ToolStripMenuItem,
            this.SetPrint_ToolStripMenuItem,
            this.fpZzh,
            this.导出选定的订单ToolStripMenuItem,
            this.导入快递单号且设置为已打印ToolStripMenuItem});
            this.cmsMenu.Name = "cmsMenu";
            this.cmsMenu.Size = new System.Drawing.Size(221, 114);
            this.cmsMenu.Opening += new System.ComponentModel.CancelEventHandler(this.cmsMenu_Opening);
            // 
            // RemoveExpress_ToolStripMenuItem
            // 
            this.RemoveExpress_ToolStripMenuItem.Name = "RemoveExpress_ToolStripMenuItem";
            this.RemoveExpress_ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.RemoveExpress_ToolStripMenuItem.Text = "移除快递单号";
            this.RemoveExpress_ToolStripMenuItem.Click += new System.EventHandler(this.RemoveExpress_ToolStripMenuItem_Click);
            // 
            // SetPrint_ToolStripMenuItem
            // 
            this.SetPrint_ToolStripMenuItem.Name = "SetPrint_ToolStripMenuItem";
            this.SetPrint_ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.SetPrint_ToolStripMenuItem.Text = "标记为已打印";
            this.SetPrint_ToolStripMenuItem.Click += new System.EventHandler(this.SetPrint_ToolStripMenuItem_Click);
            // 
            // fpZzh
            // 
            this.fpZzh.Name = "fpZzh";
            this.fpZzh.Size = new System.Drawing.Size(220, 22);
            this.fpZzh.Text = "发票打印";
            this.fpZzh.Click += new System.EventHandler(this.fpZzh_Click);
            // 
            // 导出选定的订单ToolStripMenuItem
            // 
            this.导出选定的订单ToolStripMenuItem.Name = "导出选定的订单ToolStripMenuItem";
            this.导出选定的订单ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.导出选定的订单ToolStripMenuItem.Text = "导出选定的订单";
            this.导出选定的订单ToolStripMenuItem.Click += new System.EventHandler(this.导出选定的订单ToolStripMenuItem_Click);
            // 
            // 导入快递单号且设置为已打印ToolStripMenuItem
            // 
            this.导入快递单号且设置为已打印ToolStripMenuItem.Name = "导入快递单号且设置为已打印ToolStripMenuItem";
            this.导入快递单号且设置为已打印ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.导入快递单号且设置为已打印ToolStripMenuItem.Text = "导入快递单号且设置为已打印";
            this.导入快递单号且设置为已打印ToolStripMenuItem.Click += new System.EventHandler(this.导入快递单号且设置为已打印ToolStripMenuItem_Click);
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(250, 8);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(90, 25);
            this.btnQuery.TabIndex = 4;
            this.btnQuery.Text = "刷新待发货";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // btnFpExpress
            // 
            this.btnFpExpress.Location = new System.Drawing.Point(345, 8);
            this.btnFpExpress.Name = "btnFpExpress";
            this.btnFpExpress.Size = new System.Drawing.Size(90, 25);
            this.btnFpExpress.TabIndex = 5;
            this.btnFpExpress.Text = "分配运单号";
            this.btnFpExpress.UseVisualStyleBackColor = true;
            this.btnFpExpress.Click += new System.EventHandler(this.btnFpExpress_Click);
            // 
            // btnPrintSf
            // 
            this.btnPrintSf.Location = new System.Drawing.Point(910, 8);
            this.btnPrintSf.Name = "btnPrintSf";
            this.btnPrintSf.Size = new System.Drawing.Size(80, 25);
            this.btnPrintSf.TabIndex = 6;
            this.btnPrintSf.Text = "打印面单";
            this.btnPrintSf.UseVisualStyleBackColor = true;
            this.btnPrintSf.Click += new System.EventHandler(this.btnPrintSf_Click);
            // 
            // btnModifyOrderInfo
            // 
            this.btnModifyOrderInfo.Location = new System.Drawing.Point(10, 40);
            this.btnModifyOrderInfo.Name = "btnModifyOrderInfo";
            this.btnModifyOrderInfo.Size = new System.Drawing.Size(80, 25);
            this.btnModifyOrderInfo.TabIndex = 7;
            this.btnModifyOrderInfo.Text = "修改订单";
            this.btnModifyOrderInfo.UseVisualStyleBackColor = true;
            this.btnModifyOrderInfo.Click += new System.EventHandler(this.btnModifyOrderInfo_Click);
            // 
            // btnDelOrder
            // 
            this.btnDelOrder.Location = new System.Drawing.Point(95, 40);
            this.btnDelOrder.Name = "btnDelOrder";
            this.btnDelOrder.Size = new System.Drawing.Size(80, 25);
            this.btnDelOrder.TabIndex = 8;
            this.btnDelOrder.Text = "删除订单";
            this.btnDelOrder.UseVisualStyleBackColor = true;
            this.btnDelOrder.Click += new System.EventHandler(this.btnDelOrder_Click);
            // 
            // btnVerify
            // 
            this.btnVerify.Location = new System.Drawing.Point(180, 40);
            this.btnVerify.Name = "btnVerify";
            this.btnVerify.Size = new System.Drawing.Size(80, 25);
            this.btnVerify.TabIndex = 9;
            this.btnVerify.Text = "上传运单号";
            this.btnVerify.UseVisualStyleBackColor = true;
            this.btnVerify.Click += new System.EventHandler(this.btnVerify_Click);
            // 
            // btnSendSms
            // 
            this.btnSendSms.Location = new System.Drawing.Point(265, 40);
            this.btnSendSms.Name = "btnSendSms";
            this.btnSendSms.Size = new System.Drawing.Size(80, 25);
            this.btnSendSms.TabIndex = 10;
            this.btnSendSms.Text = "发送短信";
            this.btnSendSms.UseVisualStyleBackColor = true;
            this.btnSendSms.Click += new System.EventHandler(this.btnSendSms_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(660, 430);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(90, 25);
            this.button1.TabIndex = 11;
            this.button1.Text = "今日已打印";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnExportToday
            // 
            this.btnExportToday.Location = new System.Drawing.Point(755, 430);
            this.btnExportToday.Name = "btnExportToday";
            this.btnExportToday.Size = new System.Drawing.Size(110, 25);
            this.btnExportToday.TabIndex = 12;
            this.btnExportToday.Text = "导出已打印清单";
            this.btnExportToday.UseVisualStyleBackColor = true;
            this.btnExportToday.Click += new System.EventHandler(this.btnTodayPackageData_Click);
            // 
            // btnQueryAll
            // 
            this.btnQueryAll.Location = new System.Drawing.Point(660, 580);
            this.btnQueryAll.Name = "btnQueryAll";
            this.btnQueryAll.Size = new System.Drawing.Size(90, 25);
            this.btnQueryAll.TabIndex = 13;
            this.btnQueryAll.Text = "待发货统计";
            this.btnQueryAll.UseVisualStyleBackColor = true;
            this.btnQueryAll.Click += new System.EventHandler(this.btnQueryAll_Click);
            // 
            // btnExportAll
            // 
            this.btnExportAll.Location = new System.Drawing.Point(755, 580);
            this.btnExportAll.Name = "btnExportAll";
            this.btnExportAll.Size = new System.Drawing.Size(110, 25);
            this.btnExportAll.TabIndex = 14;
            this.btnExportAll.Text = "导出待发货统计";
            this.btnExportAll.UseVisualStyleBackColor = true;
            this.btnExportAll.Click += new System.EventHandler(this.btnExportAll_Click);
            // 
            // btnTodayPackageData
            // 
            this.btnTodayPackageData.Location = new System.Drawing.Point(870, 430);
            this.btnTodayPackageData.Name = "btnTodayPackageData";
            this.btnTodayPackageData.Size = new System.Drawing.Size(110, 25);
            this.btnTodayPackageData.TabIndex = 15;
            this.btnTodayPackageData.Text = "导出当日已打印";
            this.btnTodayPackageData.UseVisualStyleBackColor = true;
            this.btnTodayPackageData.Click += new System.EventHandler(this.btnTodayPackageData_Click_1);
            // 
            // btnExportOrder
            // 
            this.btnExportOrder.Location = new System.Drawing.Point(1000, 40);
            this.btnExportOrder.Name = "btnExportOrder";
            this.btnExportOrder.Size = new System.Drawing.Size(80, 25);
            this.btnExportOrder.TabIndex = 16;
            this.btnExportOrder.Text = "导出订单";
            this.btnExportOrder.UseVisualStyleBackColor = true;
            this.btnExportOrder.Click += new System.EventHandler(this.btnExportOrder_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 12);
            this.label1.Name = "label1";
            this.label1.Text = "子账号";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(560, 12);
            this.label2.Name = "label2";
            this.label2.Text = "起始单号";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(790, 12);
            this.label3.Name = "label3";
            this.label3.Text = "打印数量";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(560, 44);
            this.label4.Name = "label4";
            this.label4.Text = "日期，从";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(705, 44);
            this.label5.Name = "label5";
            this.label5.Text = "到";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 412);
            this.label6.Name = "label6";
            this.label6.Text = "预约以后发货的订单";
            // 
            // cbSonLoginName
            // 
            this.cbSonLoginName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSonLoginName.FormattingEnabled = true;
            this.cbSonLoginName.Location = new System.Drawing.Point(60, 9);
            this.cbSonLoginName.Name = "cbSonLoginName";
            this.cbSonLoginName.Size = new System.Drawing.Size(180, 20);
            this.cbSonLoginName.TabIndex = 17;
            // 
            // rbSf
            // 
            this.rbSf.AutoSize = true;
            this.rbSf.Checked = true;
            this.rbSf.TabStop = true;
            this.rbSf.Text = "顺丰";
            this.rbSf.UseVisualStyleBackColor = true;
            this.rbSf.Location = new System.Drawing.Point(445, 10);
            this.rbSf.Name = "rbSf";
            this.rbSf.Size = new System.Drawing.Size(50, 20);
            this.rbSf.TabIndex = 18;
            // 
            // rbSt
            // 
            this.rbSt.AutoSize = true;
            this.rbSt.Text = "自定义快递";
            this.rbSt.UseVisualStyleBackColor = true;
            this.rbSt.Location = new System.Drawing.Point(495, 10);
            this.rbSt.Name = "rbSt";
            this.rbSt.Size = new System.Drawing.Size(60, 20);
            this.rbSt.TabIndex = 19;
            // 
            // txtFirstExpressNumber
            // 
            this.txtFirstExpressNumber.Location = new System.Drawing.Point(620, 9);
            this.txtFirstExpressNumber.Name = "txtFirstExpressNumber";
            this.txtFirstExpressNumber.Size = new System.Drawing.Size(160, 21);
            this.txtFirstExpressNumber.TabIndex = 20;
            // 
            // txtExpressNumber
            // 
            this.txtExpressNumber.Text = "1";
            this.txtExpressNumber.Location = new System.Drawing.Point(850, 9);
            this.txtExpressNumber.Name = "txtExpressNumber";
            this.txtExpressNumber.Size = new System.Drawing.Size(50, 21);
            this.txtExpressNumber.TabIndex = 21;
            // 
            // dtpDayFrom
            // 
            this.dtpDayFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDayFrom.Location = new System.Drawing.Point(615, 40);
            this.dtpDayFrom.Name = "dtpDayFrom";
            this.dtpDayFrom.Size = new System.Drawing.Size(85, 21);
            this.dtpDayFrom.TabIndex = 22;
            // 
            // dtpDayTo
            // 
            this.dtpDayTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDayTo.Location = new System.Drawing.Point(725, 40);
            this.dtpDayTo.Name = "dtpDayTo";
            this.dtpDayTo.Size = new System.Drawing.Size(85, 21);
            this.dtpDayTo.TabIndex = 23;
            // 
            // cbkindType
            // 
            this.cbkindType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbkindType.FormattingEnabled = true;
            this.cbkindType.Items.AddRange(new object[] {
            "导出已打印订单(指定日期)",
            "导出预约订单(指定日期)",
            "导出下单详情(指定日期)",
            "导出已下载的订单(指定日期)"});
            this.cbkindType.Location = new System.Drawing.Point(820, 41);
            this.cbkindType.Name = "cbkindType";
            this.cbkindType.Size = new System.Drawing.Size(175, 20);
            this.cbkindType.TabIndex = 24;
            // 
            // dzxfh
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1090, 720);
            this.Controls.Add(this.lvFh);
            this.Controls.Add(this.lvPreFh);
            this.Controls.Add(this.lvToday);
            this.Controls.Add(this.lvPrint);
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.btnFpExpress);
            this.Controls.Add(this.btnPrintSf);
            this.Controls.Add(this.btnModifyOrderInfo);
            this.Controls.Add(this.btnDelOrder);
            this.Controls.Add(this.btnVerify);
            this.Controls.Add(this.btnSendSms);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnExportToday);
            this.Controls.Add(this.btnQueryAll);
            this.Controls.Add(this.btnExportAll);
            this.Controls.Add(this.btnTodayPackageData);
            this.Controls.Add(this.btnExportOrder);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cbSonLoginName);
            this.Controls.Add(this.cbkindType);
            this.Controls.Add(this.rbSf);
            this.Controls.Add(this.rbSt);
            this.Controls.Add(this.txtFirstExpressNumber);
            this.Controls.Add(this.txtExpressNumber);
            this.Controls.Add(this.dtpDayFrom);
            this.Controls.Add(this.dtpDayTo);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "dzxfh";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "发货";
            this.Load += new System.EventHandler(this.dzxfh_Load);
            this.cmsMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListView lvFh;
        private System.Windows.Forms.ColumnHeader chFh1;
        private System.Windows.Forms.ColumnHeader chFh2;
        private System.Windows.Forms.ColumnHeader chFh3;
        private System.Windows.Forms.ColumnHeader chFh4;
        private System.Windows.Forms.ColumnHeader chFh5;
        private System.Windows.Forms.ColumnHeader chFh6;
        private System.Windows.Forms.ColumnHeader chFh7;
        private System.Windows.Forms.ColumnHeader chFh8;
        private System.Windows.Forms.ColumnHeader chFh9;
        private System.Windows.Forms.ColumnHeader chFh10;
        private System.Windows.Forms.ColumnHeader chFh11;
        private System.Windows.Forms.ColumnHeader chFh12;
        private System.Windows.Forms.ColumnHeader chFh13;
        private System.Windows.Forms.ListView lvPreFh;
        private System.Windows.Forms.ColumnHeader chPreFh1;
        private System.Windows.Forms.ColumnHeader chPreFh2;
        private System.Windows.Forms.ColumnHeader chPreFh3;
        private System.Windows.Forms.ColumnHeader chPreFh4;
        private System.Windows.Forms.ColumnHeader chPreFh5;
        private System.Windows.Forms.ColumnHeader chPreFh6;
        private System.Windows.Forms.ColumnHeader chPreFh7;
        private System.Windows.Forms.ColumnHeader chPreFh8;
        private System.Windows.Forms.ColumnHeader chPreFh9;
        private System.Windows.Forms.ColumnHeader chPreFh10;
        private System.Windows.Forms.ColumnHeader chPreFh11;
        private System.Windows.Forms.ListView lvToday;
        private System.Windows.Forms.ColumnHeader chToday1;
        private System.Windows.Forms.ColumnHeader chToday2;
        private System.Windows.Forms.ColumnHeader chToday3;
        private System.Windows.Forms.ColumnHeader chToday4;
        private System.Windows.Forms.ListView lvPrint;
        private System.Windows.Forms.ColumnHeader chPrint1;
        private System.Windows.Forms.ColumnHeader chPrint2;
        private System.Windows.Forms.ColumnHeader chPrint3;
        private System.Windows.Forms.ColumnHeader chPrint4;
        private System.Windows.Forms.ContextMenuStrip cmsMenu;
        private System.Windows.Forms.ToolStripMenuItem RemoveExpress_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SetPrint_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fpZzh;
        private System.Windows.Forms.ToolStripMenuItem 导出选定的订单ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 导入快递单号且设置为已打印ToolStripMenuItem;
        private System.Windows.Forms.Button btnQuery;
        private System.Windows.Forms.Button btnFpExpress;
        private System.Windows.Forms.Button btnPrintSf;
        private System.Windows.Forms.Button btnModifyOrderInfo;
        private System.Windows.Forms.Button btnDelOrder;
        private System.Windows.Forms.Button btnVerify;
        private System.Windows.Forms.Button btnSendSms;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btnExportToday;
        private System.Windows.Forms.Button btnQueryAll;
        private System.Windows.Forms.Button btnExportAll;
        private System.Windows.Forms.Button btnTodayPackageData;
        private System.Windows.Forms.Button btnExportOrder;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cbSonLoginName;
        private System.Windows.Forms.ComboBox cbkindType;
        private System.Windows.Forms.RadioButton rbSf;
        private System.Windows.Forms.RadioButton rbSt;
        private System.Windows.Forms.TextBox txtFirstExpressNumber;
        private System.Windows.Forms.TextBox txtExpressNumber;
        private System.Windows.Forms.DateTimePicker dtpDayFrom;
        private System.Windows.Forms.DateTimePicker dtpDayTo;
    }
}
