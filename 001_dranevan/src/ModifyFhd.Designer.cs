namespace dranevan
{
    partial class ModifyFhd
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModifyFhd));
            this.lvFhd = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.lbFhZone = new System.Windows.Forms.ListBox();
            this.lbNoOilFeeZone = new System.Windows.Forms.ListBox();
            this.cbCity = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cbProvince = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnModify = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtMaxSendPackages = new System.Windows.Forms.TextBox();
            this.txt_companyinfo_phone = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.联系人 = new System.Windows.Forms.Label();
            this.txt_companyinfo_address = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtFhdPwd = new System.Windows.Forms.TextBox();
            this.txt_companyinfo_contact = new System.Windows.Forms.TextBox();
            this.txtFhdId = new System.Windows.Forms.TextBox();
            this.txt_companyinfo_name = new System.Windows.Forms.TextBox();
            this.cbNoNeedOilZone = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.btnAddZone = new System.Windows.Forms.Button();
            this.cbFhZone = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.btnAddFhZone = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.txtPayZone = new System.Windows.Forms.TextBox();
            this.txtSfPeople = new System.Windows.Forms.TextBox();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lvFhd
            // 
            this.lvFhd.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader11,
            this.columnHeader12});
            this.lvFhd.FullRowSelect = true;
            this.lvFhd.GridLines = true;
            this.lvFhd.Location = new System.Drawing.Point(2, 24);
            this.lvFhd.Name = "lvFhd";
            this.lvFhd.Size = new System.Drawing.Size(806, 200);
            this.lvFhd.TabIndex = 17;
            this.lvFhd.UseCompatibleStateImageBehavior = false;
            this.lvFhd.View = System.Windows.Forms.View.Details;
            this.lvFhd.SelectedIndexChanged += new System.EventHandler(this.lvFh_SelectedIndexChanged);
            this.lvFhd.Click += new System.EventHandler(this.lvFhd_Click);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "编号";
            this.columnHeader1.Width = 49;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "发货点账号";
            this.columnHeader2.Width = 75;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "发货点密码";
            this.columnHeader3.Width = 76;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "公司名";
            this.columnHeader4.Width = 59;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "电话";
            this.columnHeader5.Width = 52;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "地址";
            this.columnHeader6.Width = 49;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "发件人";
            this.columnHeader7.Width = 55;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "最大发件量/天";
            this.columnHeader8.Width = 98;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "省份";
            this.columnHeader9.Width = 59;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "市区";
            this.columnHeader10.Width = 56;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 7;
            this.label1.Text = "已有发货点信息";
            // 
            // lbFhZone
            // 
            this.lbFhZone.FormattingEnabled = true;
            this.lbFhZone.ItemHeight = 12;
            this.lbFhZone.Location = new System.Drawing.Point(125, 443);
            this.lbFhZone.Name = "lbFhZone";
            this.lbFhZone.Size = new System.Drawing.Size(220, 88);
            this.lbFhZone.TabIndex = 13;
            this.lbFhZone.DoubleClick += new System.EventHandler(this.lbFhZone_DoubleClick);
            // 
            // lbNoOilFeeZone
            // 
            this.lbNoOilFeeZone.FormattingEnabled = true;
            this.lbNoOilFeeZone.ItemHeight = 12;
            this.lbNoOilFeeZone.Location = new System.Drawing.Point(546, 443);
            this.lbNoOilFeeZone.Name = "lbNoOilFeeZone";
            this.lbNoOilFeeZone.Size = new System.Drawing.Size(220, 88);
            this.lbNoOilFeeZone.TabIndex = 14;
            this.lbNoOilFeeZone.DoubleClick += new System.EventHandler(this.lbNoOilFeeZone_DoubleClick);
            // 
            // cbCity
            // 
            this.cbCity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCity.FormattingEnabled = true;
            this.cbCity.Location = new System.Drawing.Point(546, 373);
            this.cbCity.Name = "cbCity";
            this.cbCity.Size = new System.Drawing.Size(220, 20);
            this.cbCity.TabIndex = 8;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(57, 465);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 12);
            this.label12.TabIndex = 73;
            this.label12.Text = "发货区域";
            // 
            // cbProvince
            // 
            this.cbProvince.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProvince.FormattingEnabled = true;
            this.cbProvince.Location = new System.Drawing.Point(546, 339);
            this.cbProvince.Name = "cbProvince";
            this.cbProvince.Size = new System.Drawing.Size(220, 20);
            this.cbProvince.TabIndex = 7;
            this.cbProvince.SelectedIndexChanged += new System.EventHandler(this.cbProvince_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(421, 465);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(119, 12);
            this.label9.TabIndex = 72;
            this.label9.Text = "无燃油附加费地区(*)";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(433, 365);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(107, 12);
            this.label8.TabIndex = 71;
            this.label8.Text = "发货点所属市区(*)";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(433, 338);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(107, 12);
            this.label7.TabIndex = 69;
            this.label7.Text = "发货点所属省份(*)";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(486, 570);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 16;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnModify
            // 
            this.btnModify.Location = new System.Drawing.Point(248, 570);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(75, 23);
            this.btnModify.TabIndex = 15;
            this.btnModify.Text = "修改";
            this.btnModify.UseVisualStyleBackColor = true;
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(409, 297);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(131, 12);
            this.label3.TabIndex = 67;
            this.label3.Text = "每天允许最大发货量(*)";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(433, 264);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(107, 12);
            this.label6.TabIndex = 66;
            this.label6.Text = "发件人手机号码(*)";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(27, 328);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(83, 12);
            this.label5.TabIndex = 65;
            this.label5.Text = "发件人地址(*)";
            // 
            // txtMaxSendPackages
            // 
            this.txtMaxSendPackages.Location = new System.Drawing.Point(546, 304);
            this.txtMaxSendPackages.Name = "txtMaxSendPackages";
            this.txtMaxSendPackages.Size = new System.Drawing.Size(220, 21);
            this.txtMaxSendPackages.TabIndex = 5;
            // 
            // txt_companyinfo_phone
            // 
            this.txt_companyinfo_phone.Location = new System.Drawing.Point(546, 269);
            this.txt_companyinfo_phone.Name = "txt_companyinfo_phone";
            this.txt_companyinfo_phone.Size = new System.Drawing.Size(220, 21);
            this.txt_companyinfo_phone.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(457, 237);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(83, 12);
            this.label4.TabIndex = 61;
            this.label4.Text = "发货点密码(*)";
            // 
            // 联系人
            // 
            this.联系人.AutoSize = true;
            this.联系人.Location = new System.Drawing.Point(51, 294);
            this.联系人.Name = "联系人";
            this.联系人.Size = new System.Drawing.Size(59, 12);
            this.联系人.TabIndex = 62;
            this.联系人.Text = "发件人(*)";
            // 
            // txt_companyinfo_address
            // 
            this.txt_companyinfo_address.Location = new System.Drawing.Point(125, 336);
            this.txt_companyinfo_address.Multiline = true;
            this.txt_companyinfo_address.Name = "txt_companyinfo_address";
            this.txt_companyinfo_address.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_companyinfo_address.Size = new System.Drawing.Size(220, 59);
            this.txt_companyinfo_address.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(27, 234);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(83, 12);
            this.label2.TabIndex = 64;
            this.label2.Text = "发货点账号(*)";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(51, 261);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(59, 12);
            this.label13.TabIndex = 63;
            this.label13.Text = "公司名(*)";
            // 
            // txtFhdPwd
            // 
            this.txtFhdPwd.Location = new System.Drawing.Point(546, 234);
            this.txtFhdPwd.Name = "txtFhdPwd";
            this.txtFhdPwd.Size = new System.Drawing.Size(220, 21);
            this.txtFhdPwd.TabIndex = 1;
            // 
            // txt_companyinfo_contact
            // 
            this.txt_companyinfo_contact.Location = new System.Drawing.Point(125, 301);
            this.txt_companyinfo_contact.Name = "txt_companyinfo_contact";
            this.txt_companyinfo_contact.Size = new System.Drawing.Size(220, 21);
            this.txt_companyinfo_contact.TabIndex = 4;
            // 
            // txtFhdId
            // 
            this.txtFhdId.Location = new System.Drawing.Point(125, 231);
            this.txtFhdId.Name = "txtFhdId";
            this.txtFhdId.ReadOnly = true;
            this.txtFhdId.Size = new System.Drawing.Size(220, 21);
            this.txtFhdId.TabIndex = 0;
            // 
            // txt_companyinfo_name
            // 
            this.txt_companyinfo_name.Location = new System.Drawing.Point(125, 266);
            this.txt_companyinfo_name.Name = "txt_companyinfo_name";
            this.txt_companyinfo_name.Size = new System.Drawing.Size(220, 21);
            this.txt_companyinfo_name.TabIndex = 2;
            // 
            // cbNoNeedOilZone
            // 
            this.cbNoNeedOilZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbNoNeedOilZone.FormattingEnabled = true;
            this.cbNoNeedOilZone.Location = new System.Drawing.Point(546, 407);
            this.cbNoNeedOilZone.Name = "cbNoNeedOilZone";
            this.cbNoNeedOilZone.Size = new System.Drawing.Size(136, 20);
            this.cbNoNeedOilZone.TabIndex = 11;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(403, 410);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(137, 12);
            this.label10.TabIndex = 76;
            this.label10.Text = "无需燃油附加费区域选择";
            // 
            // btnAddZone
            // 
            this.btnAddZone.Location = new System.Drawing.Point(688, 404);
            this.btnAddZone.Name = "btnAddZone";
            this.btnAddZone.Size = new System.Drawing.Size(78, 23);
            this.btnAddZone.TabIndex = 12;
            this.btnAddZone.Text = "增加此区域";
            this.btnAddZone.UseVisualStyleBackColor = true;
            this.btnAddZone.Click += new System.EventHandler(this.btnAddZone_Click);
            // 
            // cbFhZone
            // 
            this.cbFhZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFhZone.FormattingEnabled = true;
            this.cbFhZone.Location = new System.Drawing.Point(125, 409);
            this.cbFhZone.Name = "cbFhZone";
            this.cbFhZone.Size = new System.Drawing.Size(136, 20);
            this.cbFhZone.TabIndex = 9;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(33, 393);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(77, 12);
            this.label11.TabIndex = 79;
            this.label11.Text = "发货区域选择";
            // 
            // btnAddFhZone
            // 
            this.btnAddFhZone.Location = new System.Drawing.Point(267, 407);
            this.btnAddFhZone.Name = "btnAddFhZone";
            this.btnAddFhZone.Size = new System.Drawing.Size(78, 23);
            this.btnAddFhZone.TabIndex = 10;
            this.btnAddFhZone.Text = "增加此区域";
            this.btnAddFhZone.UseVisualStyleBackColor = true;
            this.btnAddFhZone.Click += new System.EventHandler(this.btnAddFhZone_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(463, 548);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(77, 12);
            this.label14.TabIndex = 82;
            this.label14.Text = "付款地区编号";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(10, 548);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(113, 12);
            this.label15.TabIndex = 83;
            this.label15.Text = "该发货点顺丰收件员";
            // 
            // txtPayZone
            // 
            this.txtPayZone.Location = new System.Drawing.Point(546, 543);
            this.txtPayZone.Name = "txtPayZone";
            this.txtPayZone.Size = new System.Drawing.Size(220, 21);
            this.txtPayZone.TabIndex = 81;
            // 
            // txtSfPeople
            // 
            this.txtSfPeople.Location = new System.Drawing.Point(125, 543);
            this.txtSfPeople.Name = "txtSfPeople";
            this.txtSfPeople.Size = new System.Drawing.Size(220, 21);
            this.txtSfPeople.TabIndex = 80;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "顺丰收件员";
            this.columnHeader11.Width = 78;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "付款账号";
            // 
            // ModifyFhd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(811, 605);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.txtPayZone);
            this.Controls.Add(this.txtSfPeople);
            this.Controls.Add(this.lbFhZone);
            this.Controls.Add(this.cbFhZone);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.btnAddFhZone);
            this.Controls.Add(this.cbNoNeedOilZone);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.btnAddZone);
            this.Controls.Add(this.lbNoOilFeeZone);
            this.Controls.Add(this.cbCity);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.cbProvince);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnModify);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtMaxSendPackages);
            this.Controls.Add(this.txt_companyinfo_phone);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.联系人);
            this.Controls.Add(this.txt_companyinfo_address);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.txtFhdPwd);
            this.Controls.Add(this.txt_companyinfo_contact);
            this.Controls.Add(this.txtFhdId);
            this.Controls.Add(this.txt_companyinfo_name);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lvFhd);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModifyFhd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "修改发货点信息";
            this.Load += new System.EventHandler(this.ModifyFhd_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ListView lvFhd;
        private System.Windows.Forms.Label label1;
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
        private System.Windows.Forms.ListBox lbFhZone;
        private System.Windows.Forms.ListBox lbNoOilFeeZone;
        private System.Windows.Forms.ComboBox cbCity;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cbProvince;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnModify;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtMaxSendPackages;
        private System.Windows.Forms.TextBox txt_companyinfo_phone;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label 联系人;
        private System.Windows.Forms.TextBox txt_companyinfo_address;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtFhdPwd;
        private System.Windows.Forms.TextBox txt_companyinfo_contact;
        private System.Windows.Forms.TextBox txtFhdId;
        private System.Windows.Forms.TextBox txt_companyinfo_name;
        private System.Windows.Forms.ComboBox cbNoNeedOilZone;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnAddZone;
        private System.Windows.Forms.ComboBox cbFhZone;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button btnAddFhZone;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtPayZone;
        private System.Windows.Forms.TextBox txtSfPeople;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ColumnHeader columnHeader12;
    }
}
