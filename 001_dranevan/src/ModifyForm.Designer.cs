namespace dranevan
{
    partial class ModifyForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModifyForm));
            this.label1 = new System.Windows.Forms.Label();
            this.txtQueryCardNumber = new System.Windows.Forms.TextBox();
            this.btnQuery = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txtsales_oderinfo_user = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtsales_orderinfo_phone = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtsales_pre_express_date = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.btnModifyPreDate = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtOriProvince = new System.Windows.Forms.TextBox();
            this.txtOriCity = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtProvince = new System.Windows.Forms.TextBox();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.btnModifyOrderPeople = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.new_txtsales_oderinfo_user = new System.Windows.Forms.TextBox();
            this.txtsales_orderinfo_address = new System.Windows.Forms.TextBox();
            this.new_txtsales_orderinfo_address = new System.Windows.Forms.TextBox();
            this.new_txtsales_orderinfo_phone = new System.Windows.Forms.TextBox();
            this.lvFh = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
            this.cmsDelOrder = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ReOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.ReSendProduct = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.rbExpressNumber = new System.Windows.Forms.RadioButton();
            this.rbPhone = new System.Windows.Forms.RadioButton();
            this.rbPeople = new System.Windows.Forms.RadioButton();
            this.rbQuanHao = new System.Windows.Forms.RadioButton();
            this.lbGuid = new System.Windows.Forms.Label();
            this.cbRemoveExpress = new System.Windows.Forms.CheckBox();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.cmsDelOrder.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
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
            // txtQueryCardNumber
            // 
            this.txtQueryCardNumber.Location = new System.Drawing.Point(480, 29);
            this.txtQueryCardNumber.Name = "txtQueryCardNumber";
            this.txtQueryCardNumber.Size = new System.Drawing.Size(181, 21);
            this.txtQueryCardNumber.TabIndex = 0;
            this.txtQueryCardNumber.TextChanged += new System.EventHandler(this.txtQueryCardNumber_TextChanged);
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(667, 27);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(75, 23);
            this.btnQuery.TabIndex = 1;
            this.btnQuery.Text = "查询";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(24, 85);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "收件人";
            // 
            // txtsales_oderinfo_user
            // 
            this.txtsales_oderinfo_user.Location = new System.Drawing.Point(71, 86);
            this.txtsales_oderinfo_user.Name = "txtsales_oderinfo_user";
            this.txtsales_oderinfo_user.ReadOnly = true;
            this.txtsales_oderinfo_user.Size = new System.Drawing.Size(253, 21);
            this.txtsales_oderinfo_user.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(36, 113);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 12);
            this.label5.TabIndex = 4;
            this.label5.Text = "电话";
            // 
            // txtsales_orderinfo_phone
            // 
            this.txtsales_orderinfo_phone.Location = new System.Drawing.Point(71, 113);
            this.txtsales_orderinfo_phone.Name = "txtsales_orderinfo_phone";
            this.txtsales_orderinfo_phone.ReadOnly = true;
            this.txtsales_orderinfo_phone.Size = new System.Drawing.Size(253, 21);
            this.txtsales_orderinfo_phone.TabIndex = 7;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(36, 141);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 12);
            this.label6.TabIndex = 5;
            this.label6.Text = "地址";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 29);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(89, 12);
            this.label10.TabIndex = 0;
            this.label10.Text = "老预约发货日期";
            // 
            // txtsales_pre_express_date
            // 
            this.txtsales_pre_express_date.Enabled = false;
            this.txtsales_pre_express_date.Location = new System.Drawing.Point(103, 26);
            this.txtsales_pre_express_date.Name = "txtsales_pre_express_date";
            this.txtsales_pre_express_date.Size = new System.Drawing.Size(179, 21);
            this.txtsales_pre_express_date.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cbRemoveExpress);
            this.groupBox2.Controls.Add(this.dateTimePicker1);
            this.groupBox2.Controls.Add(this.btnModifyPreDate);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.txtsales_pre_express_date);
            this.groupBox2.Location = new System.Drawing.Point(2, 242);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(917, 60);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "修改预约发货日期";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Location = new System.Drawing.Point(434, 26);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(192, 21);
            this.dateTimePicker1.TabIndex = 1;
            // 
            // btnModifyPreDate
            // 
            this.btnModifyPreDate.Location = new System.Drawing.Point(734, 23);
            this.btnModifyPreDate.Name = "btnModifyPreDate";
            this.btnModifyPreDate.Size = new System.Drawing.Size(117, 23);
            this.btnModifyPreDate.TabIndex = 2;
            this.btnModifyPreDate.Text = "修改预约发货日期";
            this.btnModifyPreDate.UseVisualStyleBackColor = true;
            this.btnModifyPreDate.Click += new System.EventHandler(this.btnModifyPreDate_Click);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(302, 29);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(125, 12);
            this.label16.TabIndex = 0;
            this.label16.Text = "请选择新预约发货日期";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.txtOriProvince);
            this.groupBox3.Controls.Add(this.txtOriCity);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.txtProvince);
            this.groupBox3.Controls.Add(this.txtCity);
            this.groupBox3.Controls.Add(this.btnModifyOrderPeople);
            this.groupBox3.Controls.Add(this.txtsales_orderinfo_phone);
            this.groupBox3.Controls.Add(this.txtsales_oderinfo_user);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.label17);
            this.groupBox3.Controls.Add(this.label18);
            this.groupBox3.Controls.Add(this.label19);
            this.groupBox3.Controls.Add(this.new_txtsales_oderinfo_user);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.txtsales_orderinfo_address);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.new_txtsales_orderinfo_address);
            this.groupBox3.Controls.Add(this.new_txtsales_orderinfo_phone);
            this.groupBox3.Location = new System.Drawing.Point(7, 341);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(902, 283);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = " 修改收件地址";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 29);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 17;
            this.label2.Text = "原省份";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(24, 57);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 16;
            this.label8.Text = "原市区";
            // 
            // txtOriProvince
            // 
            this.txtOriProvince.Location = new System.Drawing.Point(71, 26);
            this.txtOriProvince.Name = "txtOriProvince";
            this.txtOriProvince.ReadOnly = true;
            this.txtOriProvince.Size = new System.Drawing.Size(253, 21);
            this.txtOriProvince.TabIndex = 15;
            // 
            // txtOriCity
            // 
            this.txtOriCity.Location = new System.Drawing.Point(71, 57);
            this.txtOriCity.Name = "txtOriCity";
            this.txtOriCity.ReadOnly = true;
            this.txtOriCity.Size = new System.Drawing.Size(253, 21);
            this.txtOriCity.TabIndex = 18;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(801, 62);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(77, 12);
            this.label11.TabIndex = 14;
            this.label11.Text = "例如：苏州市";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(801, 35);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(77, 12);
            this.label9.TabIndex = 14;
            this.label9.Text = "例如：江苏省";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(422, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(113, 12);
            this.label3.TabIndex = 12;
            this.label3.Text = "目的地省份（写全）";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(410, 57);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(125, 12);
            this.label7.TabIndex = 11;
            this.label7.Text = "目的地市或县（写全）";
            // 
            // txtProvince
            // 
            this.txtProvince.Location = new System.Drawing.Point(542, 26);
            this.txtProvince.Name = "txtProvince";
            this.txtProvince.Size = new System.Drawing.Size(253, 21);
            this.txtProvince.TabIndex = 10;
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(542, 57);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(253, 21);
            this.txtCity.TabIndex = 13;
            // 
            // btnModifyOrderPeople
            // 
            this.btnModifyOrderPeople.Location = new System.Drawing.Point(691, 242);
            this.btnModifyOrderPeople.Name = "btnModifyOrderPeople";
            this.btnModifyOrderPeople.Size = new System.Drawing.Size(140, 23);
            this.btnModifyOrderPeople.TabIndex = 3;
            this.btnModifyOrderPeople.Text = "修改收件人信息";
            this.btnModifyOrderPeople.UseVisualStyleBackColor = true;
            this.btnModifyOrderPeople.Click += new System.EventHandler(this.btnModifyOrderPeople_Click);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(482, 85);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(53, 12);
            this.label17.TabIndex = 0;
            this.label17.Text = "新收件人";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(494, 113);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(41, 12);
            this.label18.TabIndex = 0;
            this.label18.Text = "新电话";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(494, 141);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(41, 12);
            this.label19.TabIndex = 0;
            this.label19.Text = "新地址";
            // 
            // new_txtsales_oderinfo_user
            // 
            this.new_txtsales_oderinfo_user.Location = new System.Drawing.Point(542, 86);
            this.new_txtsales_oderinfo_user.Name = "new_txtsales_oderinfo_user";
            this.new_txtsales_oderinfo_user.Size = new System.Drawing.Size(253, 21);
            this.new_txtsales_oderinfo_user.TabIndex = 0;
            // 
            // txtsales_orderinfo_address
            // 
            this.txtsales_orderinfo_address.Location = new System.Drawing.Point(71, 140);
            this.txtsales_orderinfo_address.Multiline = true;
            this.txtsales_orderinfo_address.Name = "txtsales_orderinfo_address";
            this.txtsales_orderinfo_address.ReadOnly = true;
            this.txtsales_orderinfo_address.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtsales_orderinfo_address.Size = new System.Drawing.Size(253, 110);
            this.txtsales_orderinfo_address.TabIndex = 6;
            // 
            // new_txtsales_orderinfo_address
            // 
            this.new_txtsales_orderinfo_address.Location = new System.Drawing.Point(542, 140);
            this.new_txtsales_orderinfo_address.Multiline = true;
            this.new_txtsales_orderinfo_address.Name = "new_txtsales_orderinfo_address";
            this.new_txtsales_orderinfo_address.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.new_txtsales_orderinfo_address.Size = new System.Drawing.Size(253, 75);
            this.new_txtsales_orderinfo_address.TabIndex = 2;
            // 
            // new_txtsales_orderinfo_phone
            // 
            this.new_txtsales_orderinfo_phone.Location = new System.Drawing.Point(542, 113);
            this.new_txtsales_orderinfo_phone.Name = "new_txtsales_orderinfo_phone";
            this.new_txtsales_orderinfo_phone.Size = new System.Drawing.Size(253, 21);
            this.new_txtsales_orderinfo_phone.TabIndex = 1;
            // 
            // lvFh
            // 
            this.lvFh.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader12,
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader11,
            this.columnHeader13,
            this.columnHeader14,
            this.columnHeader15,
            this.columnHeader16,
            this.columnHeader17,
            this.columnHeader18,
            this.columnHeader19});
            this.lvFh.ContextMenuStrip = this.cmsDelOrder;
            this.lvFh.FullRowSelect = true;
            this.lvFh.GridLines = true;
            this.lvFh.Location = new System.Drawing.Point(2, 82);
            this.lvFh.Name = "lvFh";
            this.lvFh.Size = new System.Drawing.Size(917, 145);
            this.lvFh.TabIndex = 6;
            this.lvFh.UseCompatibleStateImageBehavior = false;
            this.lvFh.View = System.Windows.Forms.View.Details;
            this.lvFh.Click += new System.EventHandler(this.lvFh_Click);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "券号";
            this.columnHeader1.Width = 37;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "密码";
            this.columnHeader2.Width = 36;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "快递单号";
            this.columnHeader3.Width = 61;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "预约发货日期";
            this.columnHeader4.Width = 85;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "发货与否";
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "发货日期";
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "产品类型";
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "订购日期";
            this.columnHeader8.Width = 61;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "数据类型";
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "订购人";
            this.columnHeader9.Width = 48;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "电话";
            this.columnHeader10.Width = 36;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "地址";
            this.columnHeader11.Width = 36;
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "加密ID";
            this.columnHeader13.Width = 48;
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "快递种类";
            // 
            // columnHeader15
            // 
            this.columnHeader15.Text = "订单来源";
            this.columnHeader15.Width = 62;
            // 
            // columnHeader16
            // 
            this.columnHeader16.Text = "是否补发";
            // 
            // columnHeader17
            // 
            this.columnHeader17.Text = "补发产品";
            // 
            // columnHeader18
            // 
            this.columnHeader18.Text = "省份";
            // 
            // columnHeader19
            // 
            this.columnHeader19.Text = "市区";
            // 
            // cmsDelOrder
            // 
            this.cmsDelOrder.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ReOrder,
            this.ReSendProduct});
            this.cmsDelOrder.Name = "cmsDelOrder";
            this.cmsDelOrder.Size = new System.Drawing.Size(233, 48);
            this.cmsDelOrder.Opening += new System.ComponentModel.CancelEventHandler(this.cmsDelOrder_Opening);
            // 
            // ReOrder
            // 
            this.ReOrder.Name = "ReOrder";
            this.ReOrder.Size = new System.Drawing.Size(232, 22);
            this.ReOrder.Text = "消除此订单（可以重新提货）";
            this.ReOrder.Click += new System.EventHandler(this.ReOrder_Click);
            // 
            // ReSendProduct
            // 
            this.ReSendProduct.Name = "ReSendProduct";
            this.ReSendProduct.Size = new System.Drawing.Size(232, 22);
            this.ReSendProduct.Text = "补发订单";
            this.ReSendProduct.Click += new System.EventHandler(this.ReSendProduct_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnQuery);
            this.groupBox4.Controls.Add(this.txtQueryCardNumber);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.rbExpressNumber);
            this.groupBox4.Controls.Add(this.rbPhone);
            this.groupBox4.Controls.Add(this.rbPeople);
            this.groupBox4.Controls.Add(this.rbQuanHao);
            this.groupBox4.Location = new System.Drawing.Point(12, 7);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(865, 69);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "请选择查询类型";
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
            // lbGuid
            // 
            this.lbGuid.AutoSize = true;
            this.lbGuid.Location = new System.Drawing.Point(5, 227);
            this.lbGuid.Name = "lbGuid";
            this.lbGuid.Size = new System.Drawing.Size(23, 12);
            this.lbGuid.TabIndex = 2;
            this.lbGuid.Text = "UID";
            // 
            // cbRemoveExpress
            // 
            this.cbRemoveExpress.AutoSize = true;
            this.cbRemoveExpress.ForeColor = System.Drawing.Color.Red;
            this.cbRemoveExpress.Location = new System.Drawing.Point(632, 27);
            this.cbRemoveExpress.Name = "cbRemoveExpress";
            this.cbRemoveExpress.Size = new System.Drawing.Size(96, 16);
            this.cbRemoveExpress.TabIndex = 3;
            this.cbRemoveExpress.Text = "移除快递绑定";
            this.cbRemoveExpress.UseVisualStyleBackColor = true;
            // 
            // ModifyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(921, 636);
            this.Controls.Add(this.lbGuid);
            this.Controls.Add(this.lvFh);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox4);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ModifyForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "修改订单信息";
            this.Load += new System.EventHandler(this.ModifyForm_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.cmsDelOrder.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtQueryCardNumber;
        private System.Windows.Forms.Button btnQuery;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtsales_oderinfo_user;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtsales_orderinfo_phone;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtsales_pre_express_date;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnModifyPreDate;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnModifyOrderPeople;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox new_txtsales_oderinfo_user;
        private System.Windows.Forms.TextBox new_txtsales_orderinfo_address;
        private System.Windows.Forms.TextBox new_txtsales_orderinfo_phone;
        private System.Windows.Forms.ListView lvFh;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton rbPhone;
        private System.Windows.Forms.RadioButton rbPeople;
        private System.Windows.Forms.RadioButton rbQuanHao;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private System.Windows.Forms.TextBox txtsales_orderinfo_address;
        private System.Windows.Forms.ColumnHeader columnHeader13;
        private System.Windows.Forms.RadioButton rbExpressNumber;
        private System.Windows.Forms.ColumnHeader columnHeader14;
        private System.Windows.Forms.ContextMenuStrip cmsDelOrder;
        private System.Windows.Forms.ToolStripMenuItem ReOrder;
        private System.Windows.Forms.ToolStripMenuItem ReSendProduct;
        private System.Windows.Forms.ColumnHeader columnHeader15;
        private System.Windows.Forms.ColumnHeader columnHeader16;
        private System.Windows.Forms.ColumnHeader columnHeader17;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtProvince;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtOriProvince;
        private System.Windows.Forms.TextBox txtOriCity;
        private System.Windows.Forms.ColumnHeader columnHeader18;
        private System.Windows.Forms.ColumnHeader columnHeader19;
        private System.Windows.Forms.Label lbGuid;
        private System.Windows.Forms.CheckBox cbRemoveExpress;
    }
}
