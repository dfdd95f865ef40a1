/*
 * Lists printed sales for the logged-in company, texts each recipient their express number, and
 * lets the user cancel sends or reset records for reprinting. The status query runs on ThreadSMS
 * and loads rows into ForDbHelper.SMS_NeedSend_Sales_DS. That shared static DataSet is what the
 * batch send and the cancel menu item edit and then save with Update_SMS_Sales, so both act on
 * rows from the last status query. The batch-send button checks the account's remaining count and
 * builds global_list from the top rows of lvLq. RunSubmitSms then sends global_list on
 * SubmitSmsThread, while the search buttons and the reprint menu items write to the database
 * directly through SQL strings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace dranevan
{
    /// <summary>
    /// The window keeps its working state in fields shared by the UI thread and two worker threads.
    /// Those fields are index, global_list and LeftCount, plus the static ForDbHelper members.
    /// </summary>
    public class SendSms : System.Windows.Forms.Form
    {
        /// <summary>
        /// Owns the components created with it, such as cmsDel, so Dispose can release them
        /// together.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cb_ActionStatus;
        private System.Windows.Forms.Button btnStatusQuery;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox cbUseDate;
        private System.Windows.Forms.DateTimePicker dtpTo;
        private System.Windows.Forms.DateTimePicker dtpFrom;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox txtQueryCardNumber;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.RadioButton rbLqNumber;
        private System.Windows.Forms.RadioButton rbPeople;
        private System.Windows.Forms.ListView lvLq;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader 礼券编号;

        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.GroupBox 短信模板编辑;
        private System.Windows.Forms.TextBox txtSmsTemplate;
        private System.Windows.Forms.Button btnSaveSmsTemplate;
        private System.Windows.Forms.Button btn_PiciSendSMS;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.Label lbCanSendCount;
        private System.Windows.Forms.ProgressBar pbSendSms;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ContextMenuStrip cmsDel;
        private System.Windows.Forms.ToolStripMenuItem delRd;
        private System.Windows.Forms.ToolStripMenuItem 重新分配单号打印ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 设置为可重新打印ToolStripMenuItem;

        private System.Windows.Forms.ColumnHeader 快递公司;
        private Button button1;

        /// <summary>
        /// Running row number that fillLv pre-increments. Every path that clears lvLq sets it back
        /// to 0, so numbering restarts at 0001.
        /// </summary>
        private int index;
        private string prename = "刘德华";
        private string preexpressid = "AAABBBCCCDDD";
        private string precardnumber = "11112222333344445555";


        private string presms;
        private string realsendsmsTmplate;



        /// <summary>
        /// Worker that runs RunSubmitSms. It is started by btn_PiciSendSMS_Click and aborted in
        /// SendSms_FormClosing if still alive.
        /// </summary>
        private System.Threading.Thread SubmitSmsThread;

        /// <summary>
        /// Worker that runs Thread_Send_SMS for each status query. btnStatusQuery stays disabled
        /// while it runs, so only one runs at a time from that button.
        /// </summary>
        private System.Threading.Thread ThreadSMS;
        /// <summary>
        /// Remaining SMS count expected after a send. It is computed before sending as the account
        /// count minus the records chosen, and it is shown only when every batch is accepted.
        /// </summary>
        private int LeftCount;

        Dictionary<string, string> global_dic = new Dictionary<string, string>();

        /// <summary>
        /// Records prepared by btn_PiciSendSMS_Click, each pairing a sale guid with its SMS text.
        /// It is cleared and refilled before each run and read by RunSubmitSms.
        /// </summary>
        List<SmsRd> global_list = new List<SmsRd>();

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The column order of lvLq fixes the SubItems indexes used throughout: 0
        /// number, 1 card number, 2 express number, 3 SMS status, 4 recipient, 5 phone, 6 address,
        /// 7 guid, 8 express company. cb_ActionStatus lists the unsent status first, which is the
        /// index that SendSms_Load selects. Both date pickers start disabled, and cmsDel is the
        /// context menu of the whole window.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendSms));
            this.label1 = new System.Windows.Forms.Label();
            this.cb_ActionStatus = new System.Windows.Forms.ComboBox();
            this.btnStatusQuery = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbUseDate = new System.Windows.Forms.CheckBox();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.txtQueryCardNumber = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.rbLqNumber = new System.Windows.Forms.RadioButton();
            this.rbPeople = new System.Windows.Forms.RadioButton();
            this.lvLq = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.礼券编号 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.快递公司 = new System.Windows.Forms.ColumnHeader();
            this.短信模板编辑 = new System.Windows.Forms.GroupBox();
            this.btnSaveSmsTemplate = new System.Windows.Forms.Button();
            this.txtSmsTemplate = new System.Windows.Forms.TextBox();
            this.btn_PiciSendSMS = new System.Windows.Forms.Button();
            this.lbCanSendCount = new System.Windows.Forms.Label();
            this.pbSendSms = new System.Windows.Forms.ProgressBar();
            this.label2 = new System.Windows.Forms.Label();
            this.cmsDel = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.delRd = new System.Windows.Forms.ToolStripMenuItem();
            this.设置为可重新打印ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.重新分配单号打印ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.短信模板编辑.SuspendLayout();
            this.cmsDel.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "短信发送状态";
            // 
            // cb_ActionStatus
            // 
            this.cb_ActionStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_ActionStatus.FormattingEnabled = true;
            this.cb_ActionStatus.Items.AddRange(new object[] {
            "未发送",
            "已发送",
            "全部"});
            this.cb_ActionStatus.Location = new System.Drawing.Point(86, 20);
            this.cb_ActionStatus.Name = "cb_ActionStatus";
            this.cb_ActionStatus.Size = new System.Drawing.Size(85, 20);
            this.cb_ActionStatus.TabIndex = 2;
            // 
            // btnStatusQuery
            // 
            this.btnStatusQuery.Location = new System.Drawing.Point(610, 15);
            this.btnStatusQuery.Name = "btnStatusQuery";
            this.btnStatusQuery.Size = new System.Drawing.Size(75, 23);
            this.btnStatusQuery.TabIndex = 4;
            this.btnStatusQuery.Text = "查询";
            this.btnStatusQuery.UseVisualStyleBackColor = true;
            this.btnStatusQuery.Click += new System.EventHandler(this.btnStatusQuery_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbUseDate);
            this.groupBox1.Controls.Add(this.dtpTo);
            this.groupBox1.Controls.Add(this.dtpFrom);
            this.groupBox1.Controls.Add(this.btnStatusQuery);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cb_ActionStatus);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(2, 136);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(695, 51);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "根据短信是否发送状态（查询间隔8分钟）";
            // 
            // cbUseDate
            // 
            this.cbUseDate.AutoSize = true;
            this.cbUseDate.Location = new System.Drawing.Point(177, 22);
            this.cbUseDate.Name = "cbUseDate";
            this.cbUseDate.Size = new System.Drawing.Size(96, 16);
            this.cbUseDate.TabIndex = 21;
            this.cbUseDate.Text = "运单打印日期";
            this.cbUseDate.UseVisualStyleBackColor = true;
            this.cbUseDate.CheckedChanged += new System.EventHandler(this.cbUseDate_CheckedChanged);
            // 
            // dtpTo
            // 
            this.dtpTo.Enabled = false;
            this.dtpTo.Location = new System.Drawing.Point(464, 18);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(141, 21);
            this.dtpTo.TabIndex = 19;
            // 
            // dtpFrom
            // 
            this.dtpFrom.Enabled = false;
            this.dtpFrom.Location = new System.Drawing.Point(294, 17);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(141, 21);
            this.dtpFrom.TabIndex = 20;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(442, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 16;
            this.label4.Text = "到";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(272, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 17;
            this.label3.Text = "从";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.button1);
            this.groupBox4.Controls.Add(this.txtQueryCardNumber);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.rbLqNumber);
            this.groupBox4.Controls.Add(this.rbPeople);
            this.groupBox4.Location = new System.Drawing.Point(2, 193);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(695, 45);
            this.groupBox4.TabIndex = 9;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "请选择查询类型";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(594, 14);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(91, 23);
            this.button1.TabIndex = 22;
            this.button1.Text = "查询指定记录";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // txtQueryCardNumber
            // 
            this.txtQueryCardNumber.Location = new System.Drawing.Point(424, 15);
            this.txtQueryCardNumber.Name = "txtQueryCardNumber";
            this.txtQueryCardNumber.Size = new System.Drawing.Size(164, 21);
            this.txtQueryCardNumber.TabIndex = 0;
            this.txtQueryCardNumber.TextChanged += new System.EventHandler(this.txtQueryCardNumber_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(329, 19);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(89, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "请输入查询数据";
            // 
            // rbLqNumber
            // 
            this.rbLqNumber.AutoSize = true;
            this.rbLqNumber.Location = new System.Drawing.Point(158, 19);
            this.rbLqNumber.Name = "rbLqNumber";
            this.rbLqNumber.Size = new System.Drawing.Size(119, 16);
            this.rbLqNumber.TabIndex = 0;
            this.rbLqNumber.Text = "根据礼券编号查询";
            this.rbLqNumber.UseVisualStyleBackColor = true;
            // 
            // rbPeople
            // 
            this.rbPeople.AutoSize = true;
            this.rbPeople.Checked = true;
            this.rbPeople.Location = new System.Drawing.Point(21, 19);
            this.rbPeople.Name = "rbPeople";
            this.rbPeople.Size = new System.Drawing.Size(131, 16);
            this.rbPeople.TabIndex = 0;
            this.rbPeople.TabStop = true;
            this.rbPeople.Text = "根据订单联系人查询";
            this.rbPeople.UseVisualStyleBackColor = true;
            // 
            // lvLq
            // 
            this.lvLq.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.礼券编号,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7,
            this.快递公司});
            this.lvLq.FullRowSelect = true;
            this.lvLq.GridLines = true;
            this.lvLq.Location = new System.Drawing.Point(2, 244);
            this.lvLq.Name = "lvLq";
            this.lvLq.Size = new System.Drawing.Size(695, 336);
            this.lvLq.TabIndex = 13;
            this.lvLq.UseCompatibleStateImageBehavior = false;
            this.lvLq.View = System.Windows.Forms.View.Details;
            this.lvLq.SelectedIndexChanged += new System.EventHandler(this.lvLq_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "编号";
            this.columnHeader1.Width = 41;
            // 
            // 礼券编号
            // 
            this.礼券编号.Text = "礼券编号";
            this.礼券编号.Width = 120;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "快递单号";
            this.columnHeader2.Width = 94;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "短信状态";
            this.columnHeader3.Width = 68;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "收件人";
            this.columnHeader4.Width = 70;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "电话";
            this.columnHeader5.Width = 90;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "收件地址";
            this.columnHeader6.Width = 112;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "加密ID";
            this.columnHeader7.Width = 30;
            // 
            // 快递公司
            // 
            this.快递公司.Text = "快递公司";
            // 
            // 短信模板编辑
            // 
            this.短信模板编辑.Controls.Add(this.btnSaveSmsTemplate);
            this.短信模板编辑.Controls.Add(this.txtSmsTemplate);
            this.短信模板编辑.Location = new System.Drawing.Point(2, 3);
            this.短信模板编辑.Name = "短信模板编辑";
            this.短信模板编辑.Size = new System.Drawing.Size(695, 106);
            this.短信模板编辑.TabIndex = 14;
            this.短信模板编辑.TabStop = false;
            this.短信模板编辑.Text = "短信签名(公司简称，6字符内)";
            // 
            // btnSaveSmsTemplate
            // 
            this.btnSaveSmsTemplate.Location = new System.Drawing.Point(177, 13);
            this.btnSaveSmsTemplate.Name = "btnSaveSmsTemplate";
            this.btnSaveSmsTemplate.Size = new System.Drawing.Size(122, 80);
            this.btnSaveSmsTemplate.TabIndex = 3;
            this.btnSaveSmsTemplate.Text = "保存新的短信签名";
            this.btnSaveSmsTemplate.UseVisualStyleBackColor = true;
            this.btnSaveSmsTemplate.Click += new System.EventHandler(this.btnSaveSmsTemplate_Click);
            // 
            // txtSmsTemplate
            // 
            this.txtSmsTemplate.Location = new System.Drawing.Point(6, 15);
            this.txtSmsTemplate.Multiline = true;
            this.txtSmsTemplate.Name = "txtSmsTemplate";
            this.txtSmsTemplate.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSmsTemplate.Size = new System.Drawing.Size(165, 78);
            this.txtSmsTemplate.TabIndex = 1;
            // 
            // btn_PiciSendSMS
            // 
            this.btn_PiciSendSMS.Location = new System.Drawing.Point(580, 583);
            this.btn_PiciSendSMS.Name = "btn_PiciSendSMS";
            this.btn_PiciSendSMS.Size = new System.Drawing.Size(107, 34);
            this.btn_PiciSendSMS.TabIndex = 15;
            this.btn_PiciSendSMS.Text = "批量发送短信";
            this.btn_PiciSendSMS.UseVisualStyleBackColor = true;
            this.btn_PiciSendSMS.Click += new System.EventHandler(this.btn_PiciSendSMS_Click);
            // 
            // lbCanSendCount
            // 
            this.lbCanSendCount.AutoSize = true;
            this.lbCanSendCount.Location = new System.Drawing.Point(10, 594);
            this.lbCanSendCount.Name = "lbCanSendCount";
            this.lbCanSendCount.Size = new System.Drawing.Size(257, 12);
            this.lbCanSendCount.TabIndex = 16;
            this.lbCanSendCount.Text = "无法获取账户短信数量，请检查网络是否畅通！";
            // 
            // pbSendSms
            // 
            this.pbSendSms.Location = new System.Drawing.Point(393, 588);
            this.pbSendSms.Name = "pbSendSms";
            this.pbSendSms.Size = new System.Drawing.Size(182, 23);
            this.pbSendSms.TabIndex = 17;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(343, 594);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 18;
            this.label2.Text = "状态";
            // 
            // cmsDel
            // 
            this.cmsDel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.delRd,
            this.设置为可重新打印ToolStripMenuItem,
            this.重新分配单号打印ToolStripMenuItem});
            this.cmsDel.Name = "cmsDel";
            this.cmsDel.Size = new System.Drawing.Size(221, 70);
            this.cmsDel.Opening += new System.ComponentModel.CancelEventHandler(this.cmsDel_Opening);
            // 
            // delRd
            // 
            this.delRd.Name = "delRd";
            this.delRd.Size = new System.Drawing.Size(220, 22);
            this.delRd.Text = "取消发送短信";
            this.delRd.Click += new System.EventHandler(this.delRd_Click);
            // 
            // 设置为可重新打印ToolStripMenuItem
            // 
            this.设置为可重新打印ToolStripMenuItem.Name = "设置为可重新打印ToolStripMenuItem";
            this.设置为可重新打印ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.设置为可重新打印ToolStripMenuItem.Text = "不改变单号重新打印";
            this.设置为可重新打印ToolStripMenuItem.Click += new System.EventHandler(this.RePrint_ToolStripMenuItem_Click);
            // 
            // 重新分配单号打印ToolStripMenuItem
            // 
            this.重新分配单号打印ToolStripMenuItem.Name = "重新分配单号打印ToolStripMenuItem";
            this.重新分配单号打印ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.重新分配单号打印ToolStripMenuItem.Text = "设置新快递单号并重新打印";
            this.重新分配单号打印ToolStripMenuItem.Click += new System.EventHandler(this.RemoveExpress_Click);
            // 
            // SendSms
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(699, 623);
            this.ContextMenuStrip = this.cmsDel;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.pbSendSms);
            this.Controls.Add(this.lbCanSendCount);
            this.Controls.Add(this.btn_PiciSendSMS);
            this.Controls.Add(this.短信模板编辑);
            this.Controls.Add(this.lvLq);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "SendSms";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "给客户发送快递单号短信";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SendSms_FormClosing);
            this.Load += new System.EventHandler(this.SendSms_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.短信模板编辑.ResumeLayout(false);
            this.短信模板编辑.PerformLayout();
            this.cmsDel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public SendSms()
        {
            InitializeComponent();
            // ThreadSMS reads controls directly; its changes to them, those of SubmitSmsThread, and
            // their message boxes go to this window's thread with Invoke. This setting turns off
            // the cross-thread check that would otherwise throw on the reads.
            Control.CheckForIllegalCrossThreadCalls = false;
        }
        /// <summary>
        /// Loads this company's saved SMS signature into txtSmsTemplate. When no row exists, it
        /// only shows a reminder and leaves the box empty, which later makes btn_PiciSendSMS_Click
        /// refuse to send.
        /// </summary>
        private void FillSmsTemplateInfo()
        {

            // The login name is the company key in sms_template, and EscapeSqlText doubles its
            // quotes before it goes into the SQL text.
            string sql = string.Format("select * from sms_template where recin_companyid='{0}'", EscapeSqlText(config_login.admin_login_name));
            DataSet ds = ForDbHelper.getDataSet(sql);
            //当查询到的DS不等于null并且数量>0的时候
            if (ds == null || ds.Tables[0].Rows.Count <= 0)
            {
                MessageBox.Show("为了便于发送短信，请先添加短信签名（一般为公司的简称），谢谢！", "友情提醒",MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Only the first matching row is used. btnSaveSmsTemplate_Click deletes before
            // inserting so that one row per company is expected.
            txtSmsTemplate.Text = ds.Tables[0].Rows[0]["sms_template_info"].ToString();
        }

        /// <summary>
        /// Doubles every single quote so the value stays inside a quoted SQL literal, for example
        /// a'b becomes a''b. Convert.ToString turns a null object into an empty string, so a null
        /// value yields ''.
        /// </summary>
        private static string EscapeSqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Prepares the shared sales table, loads the signature, defaults the status filter to
        /// unsent, then asks the service for the account's remaining SMS count and shows it in
        /// lbCanSendCount.
        /// </summary>
        private void SendSms_Load(object sender, EventArgs e)
        {
            // SMS_sales_dt must exist before Thread_Send_SMS clears and fills it.
            ForDbHelper.SMS_sales_dt = ForDbHelper.CreateSalesTable();
            FillSmsTemplateInfo();
            //填充项查询类型的下拉框  未发送 
            cb_ActionStatus.SelectedIndex = 0;

            try
            {
                System.Random r = new Random();
                byte[] bl;
                zentelix.mfc zz = new zentelix.mfc();
                bool bl_sendsms;
                // V96 reports success as its return value and hands back its reply bytes through
                // bl. The request carries a slice of 6 to 14 characters of a new GUID, then fixed
                // fields and the login name, joined with ForSetting.col_seprater and encoded by
                // ForSetting.EncodeString.
                bl_sendsms = zz.V96(ForSetting.EncodeString("u%dI", Guid.NewGuid().ToString("N").Substring(0, r.Next(6, 15)) + ForSetting.col_seprater + "alex" + ForSetting.col_seprater + "lee" + ForSetting.col_seprater + config_login.admin_login_name), out bl);
                if (!bl_sendsms)
                {
                    MessageBox.Show("无法发送短信，错误代码：0x3280！\r\n请联系某某软件服务公司，24小时支持电话：000-0000-0000，谢谢！");
                    return;
                }
                // The reply is decoded into text and split on col_seprater, and the first field
                // decodes to the count.
                string rs = ForSetting.DecodeByte("Jl*7", bl);
                string[] telarr = rs.Split(new string[] { ForSetting.col_seprater }, StringSplitOptions.None);
                int len = 0;
                len = ForSetting.DecodeDESCSmsCount(telarr[0]);
                lbCanSendCount.Text = string.Format("当前账户可发送短信数量：{0}", len);
            }
            catch (Exception ex)
            {
                // A network or decoding failure leaves the label with its failure text instead of
                // a count, and the window still opens.
                lbCanSendCount.Text = "无法获取账户短信数量，请检查网络是否畅通！";
                MessageBox.Show("可能无法发送短信，请检查您的网络是否畅通！");
            }

        }



        /// <summary>
        /// Inserts a placeholder at the caret by splitting the text around SelectionStart. For
        /// example, with text "ab" and the caret at 1, beforepart is "a", afterpart is "b", and the
        /// result is "a{%收件人%}b".
        /// </summary>
        private void btnInsertName_Click(object sender, EventArgs e)
        {
            int pos = txtSmsTemplate.SelectionStart;
            string oldvalue = txtSmsTemplate.Text;
            string beforepart = oldvalue.Substring(0, pos);
            string insertvalue = "{%收件人%}";

            string afterpart;

            // With the caret at the start, beforepart is empty, so the whole old text follows the
            // placeholder.
            if (beforepart == "")
                afterpart = oldvalue;
            else
                afterpart = oldvalue.Replace(beforepart, "");

            txtSmsTemplate.Text = beforepart + insertvalue + afterpart;
            txtSmsTemplate.SelectionLength = pos + insertvalue.Length;
        }

        /// <summary>
        /// Same insertion as btnInsertName_Click, with the express-number placeholder.
        /// </summary>
        private void btnInsertExpressid_Click(object sender, EventArgs e)
        {
            int pos = txtSmsTemplate.SelectionStart;
            string oldvalue = txtSmsTemplate.Text;
            string beforepart = oldvalue.Substring(0, pos);
            string insertvalue = "{%快递单号%}";


            string afterpart;
            if (beforepart == "")
                afterpart = oldvalue;
            else
                afterpart = oldvalue.Replace(beforepart, "");

            txtSmsTemplate.Text = beforepart + insertvalue + afterpart;
            txtSmsTemplate.SelectionLength = pos + insertvalue.Length;
        }

        /// <summary>
        /// Same insertion as btnInsertName_Click, with the card-number placeholder.
        /// </summary>
        private void btnInsertCardnumber_Click(object sender, EventArgs e)
        {
            int pos = txtSmsTemplate.SelectionStart;
            string oldvalue = txtSmsTemplate.Text;
            string beforepart = oldvalue.Substring(0, pos);
            string insertvalue = "{%礼券编号%}";

            string afterpart;
            if (beforepart == "")
                afterpart = oldvalue;
            else
                afterpart = oldvalue.Replace(beforepart, "");
            txtSmsTemplate.Text = beforepart + insertvalue + afterpart;
            txtSmsTemplate.SelectionLength = pos + insertvalue.Length;
        }

        //保存短信模板，相当于更新操作
        private void btnSaveSmsTemplate_Click(object sender, EventArgs e)
        {
            //先删除
            string sql = string.Format("delete from sms_template where recin_companyid='{0}'", EscapeSqlText(config_login.admin_login_name));
            // The trimmed signature must be 1 to 6 characters long. This check runs before the
            // delete, so refused text leaves the saved row untouched.
            if (txtSmsTemplate.Text.Trim().Length <= 0 || txtSmsTemplate.Text.Trim().Length > 6)
            {
                MessageBox.Show("无法保存，短信签名过长，请修改后保存！");
                return;
            }

            // Delete-then-insert acts as an update. If the delete fails, nothing is inserted. If
            // the insert fails after a successful delete, the company is left with no signature
            // row.
            if (ForDbHelper.ExecSqlCmd(sql))
            {
                // The trimmed text is stored, with its quotes doubled.
                sql = string.Format("insert into sms_template(sms_template_info,recin_companyid) values('{0}','{1}')", txtSmsTemplate.Text.Trim().Replace("'", "''"), EscapeSqlText(config_login.admin_login_name));

                if (ForDbHelper.ExecSqlCmd(sql))
                {
                    realsendsmsTmplate = txtSmsTemplate.Text;
                    MessageBox.Show("新的短信签名保存成功，谢谢！");
                }
                else
                {
                    MessageBox.Show("新的短信签名保存失败。");
                }
            }
            else
            {
                MessageBox.Show("删除短信签名失败，请检查是否人为破坏了数据库。");
            }

        }

        /// <summary>
        /// A disabled picker cannot be selected, so setting Enabled to the opposite of CanSelect
        /// flips both pickers on each check change. The pickers start disabled, so checking the box
        /// enables them.
        /// </summary>
        private void cbUseDate_CheckedChanged(object sender, EventArgs e)
        {
            dtpFrom.Enabled = !dtpFrom.CanSelect;
            dtpTo.Enabled = !dtpTo.CanSelect;
        }


        //index为全局变量 递增，用于编号
        //将集合插入到listview的第一条，常用于添加最新的记录
        private void fillLv(string cardid, string expressid, string sms_status, string man, string phone, string address,string guid,string express_company)
        {
            // The number is padded to four digits, so the first row after a reset is "0001".
            // Inserting at index 0 puts the latest row on top, so lvLq shows rows in reverse load
            // order.
            ListViewItem item = new ListViewItem(new string[] { (++index).ToString("D4"), cardid, expressid, sms_status, man, phone, address, guid,express_company });
            // Thread_Send_SMS calls this from its worker thread, so the list is changed on this
            // window's thread.
            this.Invoke((MethodInvoker)delegate
            {
                lvLq.Items.Insert(0, item);
            });
        }

        /// <summary>
        /// Runs on ThreadSMS and changes controls through Invoke. Loads this login's printed sales,
        /// filtered by print date and send status, into SMS_NeedSend_Sales_DS. Later sends and
        /// cancels edit that DataSet and save it with Update_SMS_Sales. The finishing path
        /// re-enables btnStatusQuery, which btnStatusQuery_Click disabled.
        /// </summary>
        private void Thread_Send_SMS()
        {
            // Clearing the shared table keeps rows from an earlier query out of this one.
            ForDbHelper.SMS_sales_dt.Clear();
            // A fresh DataSet each run means later sends and cancels edit only rows from this
            // query.
            ForDbHelper.SMS_NeedSend_Sales_DS = new DataSet();
            string sql = string.Format("select * from sales where recin_companyid='{0}' and sales_is_print=1 ", EscapeSqlText(config_login.admin_login_name));



            if (cbUseDate.Checked)
            {
                // The button is re-enabled here because this return skips the closing block that
                // normally does it.
                if (dtpFrom.Value.Date > dtpTo.Value.Date)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        btnStatusQuery.Enabled = true;
                        MessageBox.Show(this, "请选择正确的日期范围，谢谢！");
                    });
                    return;
                }
                // The end date gets one day added so that sales printed during the last chosen day
                // fall inside the range. For example, a range of the 1st to the 3rd queries
                // between the 1st and the 4th, formatted with ForSetting.datefmt.
                sql += string.Format("and sales_print_date between '{0}' and '{1}'", dtpFrom.Value.ToString(ForSetting.datefmt), dtpTo.Value.AddDays(1).ToString(ForSetting.datefmt));
            }
            // "全部" matches neither branch, so it adds no send-status condition.
            if (cb_ActionStatus.Text == "未发送")
            {
                sql += " and sales_is_submit_sms=0";
            }

            else if (cb_ActionStatus.Text == "已发送")
            {
                sql += " and sales_is_submit_sms=1";
            }
            
            this.Invoke((MethodInvoker)delegate
            {
                lvLq.Items.Clear();
            });
            // index is reset here because fillLv numbers rows from this counter.
            index = 0;
            // The connection is stored in the shared ForDbHelper field as well as disposed by
            // using, so the adapter and builder are tied to it.
            using (SqlConnection conn = ForDbHelper.SMS_NeedSend_Sales_Conn = new SqlConnection(ForSetting.db_constr))
            {
                try
                {
                    ForDbHelper.SMS_NeedSend_Sales_DA = new SqlDataAdapter();
                    ForDbHelper.SMS_NeedSend_Sales_DA.SelectCommand = new SqlCommand(sql, ForDbHelper.SMS_NeedSend_Sales_Conn);
                    // The SqlCommandBuilder lets the adapter produce update commands from this
                    // select, which the later saves of the edited DataSet need.
                    ForDbHelper.SMS_NeedSend_Sales_Builder = new SqlCommandBuilder(ForDbHelper.SMS_NeedSend_Sales_DA);

                    ForDbHelper.SMS_NeedSend_Sales_Conn.Open();
                    // The rows are filled into a table named "sales", which is Tables[0]
                    // everywhere else in this window.
                    ForDbHelper.SMS_NeedSend_Sales_DA.Fill(ForDbHelper.SMS_NeedSend_Sales_DS, "sales");
                }
                catch (Exception es)
                {
                    // The message is kept in ForDbHelper.DB_ERROR before it is shown, and the
                    // button is re-enabled because this return skips the closing block.
                    ForDbHelper.DB_ERROR = es.Message;
                    this.Invoke((MethodInvoker)delegate
                    {
                        pbSendSms.Value = 0;
                        btnStatusQuery.Enabled = true;
                        MessageBox.Show(this, "错误信息：" + ForDbHelper.DB_ERROR);
                    });
                    return;
                }
                finally
                {
                    if (ForDbHelper.SMS_NeedSend_Sales_Conn.State != ConnectionState.Closed)
                    {
                        ForDbHelper.SMS_NeedSend_Sales_Conn.Close();
                    }
                }
            }


            // With no rows, the user gets an extra notice, and the closing message and button
            // reset still follow.
            if (ForDbHelper.SMS_NeedSend_Sales_DS != null && ForDbHelper.SMS_NeedSend_Sales_DS.Tables[0].Rows.Count > 0)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    // Maximum is the row count, and the loop sets Value from 0 up to count minus
                    // 1.
                    pbSendSms.Maximum = ForDbHelper.SMS_NeedSend_Sales_DS.Tables[0].Rows.Count;
                });
                for (int i = 0; i < ForDbHelper.SMS_NeedSend_Sales_DS.Tables[0].Rows.Count; i++)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        // Invoke waits for the delegate to finish, so the captured loop variable
                        // still holds this iteration's value when the progress bar reads it.
                        pbSendSms.Value = i;
                    });
                    // Each loaded row is copied as strings into SMS_sales_dt, and its columns are
                    // then shown through fillLv.
                    DataRow dr = ForDbHelper.SMS_sales_dt.NewRow();
                    
                    dr["sales_orderinfo_ewm"] = ForDbHelper.SMS_NeedSend_Sales_DS.Tables[0].Rows[i]["sales_orderinfo_ewm"].ToString();
                    dr["sales_express_number"] = ForDbHelper.SMS_NeedSend_Sales_DS.Tables[0].Rows[i]["sales_express_number"].ToString();
                    dr["sales_is_submit_sms"] = ForDbHelper.SMS_NeedSend_Sales_DS.Tables[0].Rows[i]["sales_is_submit_sms"].ToString();
                    dr["sales_oderinfo_user"] = ForDbHelper.SMS_NeedSend_Sales_DS.Tables[0].Rows[i]["sales_oderinfo_user"].ToString();
                    dr["sales_orderinfo_phone"] = ForDbHelper.SMS_NeedSend_Sales_DS.Tables[0].Rows[i]["sales_orderinfo_phone"].ToString();
                    dr["sales_orderinfo_address"] = ForDbHelper.SMS_NeedSend_Sales_DS.Tables[0].Rows[i]["sales_orderinfo_address"].ToString();
                    dr["sales_guid"] = ForDbHelper.SMS_NeedSend_Sales_DS.Tables[0].Rows[i]["sales_guid"].ToString();
                    dr["sales_express_company"] = ForDbHelper.SMS_NeedSend_Sales_DS.Tables[0].Rows[i]["sales_express_company"].ToString();
                    ForDbHelper.SMS_sales_dt.Rows.Add(dr);





                    // A send flag of "1" is shown as sent, and any other value is shown as unsent.
                    fillLv(dr["sales_orderinfo_ewm"].ToString(),
                        dr["sales_express_number"].ToString(),
                        dr["sales_is_submit_sms"].ToString() == "1"?"已发送":"未发送",
                        dr["sales_oderinfo_user"].ToString(),
                        dr["sales_orderinfo_phone"].ToString(),
                        dr["sales_orderinfo_address"].ToString(), dr["sales_guid"].ToString(),
                        dr["sales_express_company"].ToString());

                }
            }
            else
            {
                this.Invoke((MethodInvoker)delegate
                {
                    MessageBox.Show("您好，没有需要发送的短信！");
                });
            }

            this.Invoke((MethodInvoker)delegate
            {
                MessageBox.Show(this,"您好，查询结束！");
                pbSendSms.Value = 0;
                btnStatusQuery.Enabled = true;
            });
        }

        /// <summary>
        /// Clears the list and starts ThreadSMS. The button is disabled first, and every return
        /// path of Thread_Send_SMS re-enables it, which keeps a second query from starting on top
        /// of a running one.
        /// </summary>
        private void btnStatusQuery_Click(object sender, EventArgs e)
        {
            index = 0;
            lvLq.Items.Clear();
            pbSendSms.Maximum = 100;
            pbSendSms.Value = 56;

            btnStatusQuery.Enabled = false;
            ThreadSMS = new System.Threading.Thread(new System.Threading.ThreadStart(Thread_Send_SMS));
            ThreadSMS.Start();

        }

        private void txtQueryCardNumber_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Searches printed sales by recipient or card number, matching the text anywhere in the
        /// field with LIKE. Unlike button1_Click, this query has no company condition. Empty input
        /// is refused before any query runs.
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            index = 0;
            lvLq.Items.Clear();
            string sql = "";
            if (txtQueryCardNumber.Text.Trim() == "")
            {
                MessageBox.Show("查询条件为空，请输入查询条件");
                return;
            }
            if (rbPeople.Checked)
            {
                sql = string.Format("select * from sales where sales_is_print=1 and sales_oderinfo_user like '%{0}%'", txtQueryCardNumber.Text.Trim().Replace("'", "''"));
            }
            else if (rbLqNumber.Checked)
            {
                sql = string.Format("select * from sales where sales_is_print=1 and sales_orderinfo_ewm like '%{0}%'", txtQueryCardNumber.Text.Trim().Replace("'", "''"));
            }
            else
            {
                return;
            }
            // Every matching row goes through fillLv, so the last row found ends up at the top.
            DataSet ds = ForDbHelper.getDataSet(sql);
            if (ds != null && ds.Tables[0].Rows.Count != 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    fillLv(ds.Tables[0].Rows[i]["sales_orderinfo_ewm"].ToString(),
                       ds.Tables[0].Rows[i]["sales_express_number"].ToString(),
                        ds.Tables[0].Rows[i]["sales_is_submit_sms"].ToString() == "1" ? "已发送" : "未发送",
                       ds.Tables[0].Rows[i]["sales_oderinfo_user"].ToString(),
                        ds.Tables[0].Rows[i]["sales_orderinfo_phone"].ToString(),
                        ds.Tables[0].Rows[i]["sales_orderinfo_address"].ToString(),
                        ds.Tables[0].Rows[i]["sales_guid"].ToString(),
                        ds.Tables[0].Rows[i]["sales_express_company"].ToString()
                        );
                }
            }
        }

        //批量发送短信
        private void btn_PiciSendSMS_Click(object sender, EventArgs e)
        {
            // An empty signature blocks sending, because each record's text includes the trimmed
            // signature.
            if (txtSmsTemplate.Text.Trim() == "")
            {
                MessageBox.Show(this, "请先设置短信的签名（一般为公司简称）");
                return;
            }
            //是否未查出记录
            if (lvLq.Items.Count < 1)
            {
                MessageBox.Show("您好，请先查找出需要发送短信的订单记录");
                return;
            }
            //询问是否重新发送，说白了like查询已发送的记录
            int locount = lvLq.Items.Count;
            // The whole list is scanned for any row already marked sent, but the user is asked
            // only once. Yes keeps every row and No cancels the send.
            for (int i = 0; i < locount; i++)
            {
                //存在已经发送的情况
                if (lvLq.Items[i].SubItems[3].Text == "已发送")
                {
                    if (MessageBox.Show("您好，待发送短信中包含已经发送过短信通知的礼券卡号\r\n若需再次发送，请点击“是”\r\n否则请重新选择查询条件后来发送短信，谢谢！", "重要信息", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        break;
                    }
                    else
                    {
                        return;
                    }
                }
            }
            //执行批量短信发送操作
            try
            {
                //2 如果大于零则 判断发送短信的数量是否大于当前账户的可用发送数量
                Random r = new Random();
                byte[] bl;
                zentelix.mfc zz = new zentelix.mfc();
                bool bl_sendsms;
                // The same V96 count request as in SendSms_Load, here with a GUID slice of 5 to 14
                // characters. It runs again so the check uses the current count.
                bl_sendsms = zz.V96(ForSetting.EncodeString("u%dI", Guid.NewGuid().ToString("N").Substring(0, r.Next(5, 15)) + ForSetting.col_seprater + "alex" + ForSetting.col_seprater + "lee" + ForSetting.col_seprater + config_login.admin_login_name), out bl);

                if (!bl_sendsms)
                {
                    MessageBox.Show("无法发送短信，错误代码：0x3280！\r\n请联系某某软件服务公司，24小时支持电话：000-0000-0000，谢谢！");
                    return;
                }
                string rs = ForSetting.DecodeByte("Jl*7", bl);
                string[] telarr = rs.Split(new string[] { ForSetting.col_seprater }, StringSplitOptions.None);
                int len = 0;
                //电话号码|时间戳|保持时间|公司名name
                //发送条数小于可发送条数
                len = ForSetting.DecodeDESCSmsCount(telarr[0]);
                // A count of zero or below stops the send before anything is built.
                if (len <= 0)
                {
                    MessageBox.Show("对不起，您当前账号的剩余短信条数为零\r\n为了不影响您的正常使用，请及时联系服务商续费，电话：000-0000-0000，谢谢", "余额不足",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                    return;
                }
                // When the account has fewer messages than rows, only the first len rows can be
                // sent. For example, with len 50 and 80 rows, choosing Yes sets locount to 50, and
                // LeftCount later becomes 0.
                if (len < locount)
                {
                    if (MessageBox.Show(string.Format("您的账号当前只能发送{0}条短信\r\n本次需要发送的短信数量为{1}条\r\n若选择“是”则只能发送前{2}条短信，选择“否”则不发送短信\r\n为了不影响您的正常使用，请及时联系服务商续费，电话：000-0000-0000，谢谢！", len, locount, len), "重要信息", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        locount = len;
                    }
                    else
                    { 
                        return;
                    }
                }

                if (MessageBox.Show(string.Format("本次需要发送短信{0}条\r\n当前账号账号能发送短信{1}条\r\n本次短信发送后，剩余短信条数{2}\r\n发送选“是”，不发送选“否”", locount, len, len - locount), "确定发送短信吗？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                {
                    return;
                }
                // Stored for RunSubmitSms, which shows it only after every batch is accepted.
                LeftCount = len - locount;



                //3 若可以发送短信，则 循环加载lvshuju字符串 记录数为locount
                string lvshuju = "";
                global_list.Clear();
                SmsRd rd;
                // Takes lvLq items 0 to locount minus 1, which are the top rows and so the last
                // rows loaded. Each text holds phone, express number, company, card number and
                // signature, joined by sms_col_seprater and ended with sms_rd_seprater. The guid
                // travels alongside so RunSubmitSms can mark the row afterwards.
                for (int i = 0; i < locount; i++)
                {
                    lvshuju = lvLq.Items[i].SubItems[5].Text + ForSetting.sms_col_seprater + lvLq.Items[i].SubItems[2].Text + ForSetting.sms_col_seprater + lvLq.Items[i].SubItems[8].Text + ForSetting.sms_col_seprater + lvLq.Items[i].SubItems[1].Text + ForSetting.sms_col_seprater + txtSmsTemplate.Text.Trim() + ForSetting.sms_rd_seprater;
                    rd = new SmsRd();
                    rd.guid = lvLq.Items[i].SubItems[7].Text;
                    rd.sms = lvshuju;
                    global_list.Add(rd);
                }


                // RunSubmitSms sets Value to the number of records sent so far, so the bar's
                // maximum is the record count.
                pbSendSms.Maximum = locount;

                //开启另外的线程执行 短信提交操作
                SubmitSmsThread = new System.Threading.Thread(new System.Threading.ThreadStart(RunSubmitSms));
                // The click handler returns at once, and RunSubmitSms reports its outcome back
                // through Invoke.
                SubmitSmsThread.Start();
            }
            catch (Exception ex)
            {
                lbCanSendCount.Text = "无法获取账户短信数量，请检查网络是否畅通！";
                MessageBox.Show("请检查您的网络是否畅通！");
            }


        }

        /// <summary>
        /// Runs on SubmitSmsThread. Sends global_list in batches of at most 200 records, each batch
        /// being the records' sms strings joined end to end. After the service accepts a batch,
        /// that batch's guids are marked as sent in SMS_NeedSend_Sales_DS. The database is written
        /// once, after every batch has gone out or when a batch is refused.
        /// </summary>
        private void RunSubmitSms()
        {
            try
            {
                this.Invoke((MethodInvoker)delegate
                {
                    // The send button is disabled for the whole run, and the finally block enables
                    // it again.
                    btn_PiciSendSMS.Enabled = false;
                });
                zentelix.mfc service = new zentelix.mfc();
                string onebatch = "";
                // Batch size. For example, 450 records go out as 200, 200 and 50, with offset
                // moving to 200, 400 and 450, and the loop ends when offset reaches allcount.
                int onesendCount = 200;
                int allcount= global_list.Count;
                int offset = 0;
                List<string> guids = new List<string>();
                // A do loop always sends at least one batch. The click handler ensures global_list
                // holds at least one record, because locount is at least 1.
                do {
                    guids.Clear();
                    onebatch = "";
                    // When exactly 200 or fewer records remain, the else branch takes all of them,
                    // which gives the same result as a full batch.
                    if (allcount - offset > onesendCount) {
                        for (int x = 0; x < onesendCount; x++)
                        {
                            guids.Add(global_list[offset].guid);
                            onebatch += global_list[offset].sms;
                            offset++;
                        }
                    }
                    else
                    {
                        int remaining = allcount - offset;
                        for (int x = 0; x < remaining; x++)
                        {
                            guids.Add(global_list[offset].guid);
                            onebatch += global_list[offset].sms;
                            offset++;
                        }
                    }

                    Random random = new Random();
                    // J72X_NEW returns false when the batch is refused. The payload is a slice of
                    // 6 to 11 characters of a new GUID, then fixed fields, the login name and the
                    // joined batch text, encoded by ForSetting.EncodeString.
                    if (!service.J72X_NEW(ForSetting.EncodeString("kL)6", Guid.NewGuid().ToString("N").Substring(0, random.Next(6, 12)) + ForSetting.col_seprater + "alex" + ForSetting.col_seprater + "lee" + ForSetting.col_seprater + config_login.admin_login_name + ForSetting.col_seprater + onebatch)))
                    {
                        // Returning here stops the remaining batches. The batches already
                        // accepted are saved first, so they are not sent again.
                        ForDbHelper.Update_SMS_Sales();
                        this.Invoke((MethodInvoker)delegate
                        {
                            MessageBox.Show(this, "短信提交失败，请稍后尝试重新上传，谢谢！");
                        });
                        return;
                    }

                    //修改数据库，此处一次性提交效率要高一些
                    string filter = "";
                    for (int i = 0; i < guids.Count; i++)
                    {
                        //sales_guid
                        filter = string.Format("sales_guid='{0}'",EscapeSqlText(guids[i]));
                        // Rows are matched by guid in the DataSet from the last status query. A
                        // guid with no row there, such as one listed by a search button, is
                        // skipped, and its send flag is never saved.
                        DataRow[] drs= ForDbHelper.SMS_NeedSend_Sales_DS.Tables[0].Select(filter);
                        if (drs.Length > 0) {
                            drs[0]["sales_is_submit_sms"] = 1;
                            // The send time is stored as DateTime.Now.ToString(), which uses the
                            // current culture's format.
                            drs[0]["sales_submit_sms_date"]= DateTime.Now.ToString();
                        }
                    }

                    
                    this.Invoke((MethodInvoker)delegate
                    {
                        // The bar shows the number of records handed to the service so far.
                        pbSendSms.Value = offset;
                    });
                } while (allcount-offset>0);

                // A single save writes the flags of every accepted batch.
                ForDbHelper.Update_SMS_Sales();

                this.Invoke((MethodInvoker)delegate
                {
                    // After a full send, the list is cleared and the count label shows the
                    // precomputed LeftCount, with no new query to the service.
                    lvLq.Items.Clear();
                    lbCanSendCount.Text = string.Format("当前账户可发送短信数量：{0}", LeftCount);
                    MessageBox.Show(this, "您好，短信提交成功！");
                    pbSendSms.Value = 0;
                });
            }
            catch (Exception es)
            {
                // Any exception, including one thrown by the final save, ends up here. Rows
                // flagged before the failure were saved only if the refused-batch path ran
                // Update_SMS_Sales.
                this.Invoke((MethodInvoker)delegate
                {
                    lbCanSendCount.Text = "无法获取账户短信数量，请检查网络是否畅通！";
                    MessageBox.Show(this, "请检查您的网络是否畅通");
                });
            }
            finally
            {
                // Whatever the outcome, the send button is free again when the run ends.
                this.Invoke((MethodInvoker)delegate
                {
                    btn_PiciSendSMS.Enabled = true;
                });
            }
        }

        /// <summary>
        /// When nothing is selected, the menu does not open, so all three menu actions always have
        /// at least one selected row to work on.
        /// </summary>
        private void cmsDel_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (lvLq.SelectedItems.Count == 0)
            {
                e.Cancel = true;
            }
        }
        //取消发送
        private void delRd_Click(object sender, EventArgs e)
        {
            string prompt = "";
            foreach (ListViewItem item in lvLq.SelectedItems)
            {
                // The prompt lists the card number (column 1) of each selected row.
                prompt = prompt + item.SubItems[1].Text.ToString() + "\r\n";
            }
            //不要显示太多，以免占用更多的界面空间
            if (prompt.Length > 100)
            {
                // Only the first 100 characters are kept, for example a list of 300 characters is
                // cut to 100 with a note added.
                prompt = prompt.Substring(0, 100) + "此处省略显示...";
            }

            prompt = "您要取消发送短信的订单券号如下：\r\n" + prompt;
            if (MessageBox.Show(prompt, "请先确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question,MessageBoxDefaultButton.Button2)== System.Windows.Forms.DialogResult.Yes)
            {
                foreach (ListViewItem item in lvLq.SelectedItems)
                {
                    // Each row is looked up by guid in the DataSet from the last status query.
                    // When no row matches, only the list item is removed.
                    DataRow[] drs = ForDbHelper.SMS_NeedSend_Sales_DS.Tables[0].Select(string.Format("sales_guid='{0}'", EscapeSqlText(item.SubItems[7].Text.ToString())));
                    if (drs.Length > 0)
                    {
                        drs[0]["sales_is_submit_sms"] = 1;
                    }
                    lvLq.Items.Remove(item);


                }

                //更新数据库
                try
                {
                    // The saved flags come from the shared DataSet, and a failure is reported
                    // through ForDbHelper.DB_ERROR.
                    ForDbHelper.Update_SMS_Sales();
                }
                catch (Exception)
                {
                    MessageBox.Show("错误信息：" + ForDbHelper.DB_ERROR);
                }
            }
        }

        //2018年8月23日 重新分配随机单号 ---> 支持一次对多条记录进行操作
        private void RemoveExpress_Click(object sender, EventArgs e)
        {
            string sql = "";
            string guid;
            string com;
            foreach (ListViewItem item in lvLq.SelectedItems)
            {
                // The prompt lists card numbers, built in the same variable that later holds the
                // SQL.
                sql = sql + item.SubItems[1].Text.ToString() + "\r\n";
            }

            sql = "您要重新设置快递单号的订单券号如下：\r\n" + sql;
            if (MessageBox.Show(sql, "请先确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
            {
                foreach (ListViewItem item in lvLq.SelectedItems)
                {
                    // The guid comes from column 7 and the express company from column 8, and the
                    // company decides which number table gets released.
                    guid = item.SubItems[7].Text.ToString();
                    //首先获取原始的速递公司
                    com = item.SubItems[8].Text.ToString();
                    // For "京东", the order moves to "顺丰" and its number is released in
                    // zentelix_jd_express. Other companies blank the number and release it in
                    // local_express. Either way, print and SMS flags reset so the order can be
                    // printed again.
                    switch (com) { 
                        case "京东":
                            //1将sales中的 is_add_jd_express 置为 0
                            sql = string.Format("update sales set sales_express_company='顺丰', sales_is_add_jd_express=0, sales_is_print=0, sales_is_submit_sms=0,sales_submit_sms_date='{0}' where sales_guid='{1}'", DateTime.Now.ToString(ForSetting.datetimefmt), EscapeSqlText(guid));
                            if (!ForDbHelper.ExecSqlCmd(sql))
                            {
                                MessageBox.Show("错误信息：" + ForDbHelper.DB_ERROR);
                                return;
                            }
                            // The item is removed from the list but keeps its SubItems, so the
                            // next statement can still read the old express number from column 2.
                            lvLq.Items.Remove(item);

                            // The released number is marked as unused and not pre-used, with its
                            // pre-use count set to 0.
                            sql = string.Format("update zentelix_jd_express set jd_is_used=0,jd_is_pre_used=0,jd_pre_used_times=0 where jd_express_number='{0}'", EscapeSqlText(item.SubItems[2].Text.ToString()));
                            if (!ForDbHelper.ExecSqlCmd(sql))
                            {
                                MessageBox.Show("错误信息：" + ForDbHelper.DB_ERROR);
                                return;
                            }


                            break;


                        // For any other company, the express number becomes a single space and the
                        // add-express flag is reset.
                        default:
                            //将“sales”表中的 单号置为空，打印状态设置为 0
                            sql = string.Format("update sales set sales_express_number=' ',sales_is_print=0,sales_is_add_express=0, sales_is_submit_sms=0,sales_submit_sms_date='{0}' where sales_guid='{1}'", DateTime.Now.ToString(ForSetting.datetimefmt), EscapeSqlText(guid));
                            if (!ForDbHelper.ExecSqlCmd(sql))
                            {
                                MessageBox.Show("错误信息：" + ForDbHelper.DB_ERROR);
                                return;
                            }
                            lvLq.Items.Remove(item);

                            //在“local_express”表中，将订单使用的单号绑定启用：local_express_is_used置为0
                            sql = string.Format("update local_express set local_express_is_used=0 where local_express_number='{0}'", EscapeSqlText(item.SubItems[2].Text.ToString()));
                            if (!ForDbHelper.ExecSqlCmd(sql))
                            {
                                MessageBox.Show("错误信息：" + ForDbHelper.DB_ERROR);
                                return;
                            }


                            break;

                    }

                }
            }

        }
        /// <summary>
        /// Resets the print and SMS flags of the selected orders and keeps their express numbers,
        /// then removes each one from the list. Both switch cases build the same statement. The
        /// first failing update stops the loop, leaving later orders unchanged.
        /// </summary>
        private void RePrint_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string prompt = "";
            string guid;
            string com;
            string sql_sales;
            foreach (ListViewItem item in lvLq.SelectedItems)
            {
                prompt = prompt + item.SubItems[1].Text.ToString() + "\r\n";
            }

            prompt = "您要不改变单号，重新打印的订单券号如下：\r\n" + prompt;
            if (MessageBox.Show(prompt, "请先确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
            {
                foreach (ListViewItem item in lvLq.SelectedItems)
                {
                    guid = item.SubItems[7].Text.ToString();
                    //首先获取原始的速递公司
                    com = item.SubItems[8].Text.ToString();
                    switch (com)
                    {
                        case "京东":
                            //1将sales中的 is 保持不变，设置打印状态为 0
                            sql_sales = string.Format("update sales set sales_is_print=0, sales_is_submit_sms=0,sales_submit_sms_date='{0}' where sales_guid='{1}'", DateTime.Now.ToString(ForSetting.datetimefmt), EscapeSqlText(guid));
                            break;
                        default:
                            sql_sales = string.Format("update sales set sales_is_print=0, sales_is_submit_sms=0,sales_submit_sms_date='{0}' where sales_guid='{1}'", DateTime.Now.ToString(ForSetting.datetimefmt), EscapeSqlText(guid));
                            break;
                    }
                    // An order leaves the list only after its update succeeds.
                    if (!ForDbHelper.ExecSqlCmd(sql_sales))
                    {
                        MessageBox.Show("错误信息：" + ForDbHelper.DB_ERROR);
                        return;
                    }
                    lvLq.Items.Remove(item);
                }
            }
        }

        private void lvLq_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Aborts a still-running query or send thread so neither calls Invoke on a closing window.
        /// An abort during sending can stop it between batches, before their flags are saved.
        /// </summary>
        private void SendSms_FormClosing(object sender, FormClosingEventArgs e)
        {
            //关闭线程
            if (ThreadSMS != null) {
                if (ThreadSMS.IsAlive) {
                    ThreadSMS.Abort();
                }
            }

            if (SubmitSmsThread != null) {
                if (SubmitSmsThread.IsAlive) {
                    SubmitSmsThread.Abort();
                }
            }
        }

        /// <summary>
        /// Looks up one order by exact recipient or exact card number within this company's printed
        /// sales. Only the first matching row is listed.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            string sql = "";
            string queryText = txtQueryCardNumber.Text.Trim();
            if (queryText == "")
            {
                MessageBox.Show(this,"请先输入查询条件");
                return;
            }
            if (rbPeople.Checked)
            {
                // Both the company key and the input text have their quotes doubled before being
                // placed in the SQL text.
                sql = string.Format("select * from sales where recin_companyid='{0}' and sales_is_print=1 and sales_oderinfo_user='{1}'", EscapeSqlText(config_login.admin_login_name),queryText.Replace("'", "''"));
            }
            else if (rbLqNumber.Checked)
            {
                sql = string.Format("select * from sales where recin_companyid='{0}' and sales_is_print=1 and sales_orderinfo_ewm='{1}'",EscapeSqlText(config_login.admin_login_name),queryText.Replace("'", "''"));
            }

            index = 0;
            lvLq.Items.Clear();
            DataSet ds = ForDbHelper.getDataSet(sql);
            //当查询到的DS不等于null并且数量>0的时候
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                // fillLv is called once, for row 0 only, so other rows with the same recipient are
                // not shown.
                fillLv(ds.Tables[0].Rows[0]["sales_orderinfo_ewm"].ToString(),
                ds.Tables[0].Rows[0]["sales_express_number"].ToString(),
                 ds.Tables[0].Rows[0]["sales_is_submit_sms"].ToString() == "1" ? "已发送" : "未发送",
                ds.Tables[0].Rows[0]["sales_oderinfo_user"].ToString(),
                 ds.Tables[0].Rows[0]["sales_orderinfo_phone"].ToString(),
                 ds.Tables[0].Rows[0]["sales_orderinfo_address"].ToString(),
                 ds.Tables[0].Rows[0]["sales_guid"].ToString(),
                 ds.Tables[0].Rows[0]["sales_express_company"].ToString()
                );
            }
            else
            {
                MessageBox.Show(this, "没有对应的记录！");
            }
        }
    }
}
