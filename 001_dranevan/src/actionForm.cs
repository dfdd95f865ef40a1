/*
 * Activates every card of one batch held in the shared verify DataSet. On load the form lists the
 * batch's cards. The run button asks for confirmation and starts a worker thread that sets each
 * row to status 1 with the chosen validity settings and sends the cards to the zentelix.mfc
 * service 50 at a time. The worker sets cards returned by the service to -1, sets back the rows of
 * a chunk whose call returns false, and saves all changes through the shared adapter. Two query
 * helpers build text reports of the batch's cards by status, and a save handler writes the result
 * box to a text file.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using System.Web.Services;
using System.Security.Cryptography;
using System.Text;
using System.IO;

namespace dranevan
{
	/// <summary>
	/// actionForm 的摘要说明。
	/// </summary>
	public class actionForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Validity settings read by the worker. Each row gets the two flags as 0 or 1, EndDate and
        /// the two month strings, and the request carries the same values.
        /// </summary>
        public bool cbYxqChecked;
        public bool cbDateZoneChecked;
        public DateTime EndDate;
        public string FromMonth;
        public string ToMonth;

        /// <summary>
        /// The batch to activate. It must not be null before Load or the run, because both call
        /// Replace on it.
        /// </summary>
        public string pici_name;

        public string action_status;
        public string msg;
        public string cur_update_code;
        /// <summary>
        /// The worker started by a confirmed click on the run button.
        /// </summary>
        public Thread action_thread;

		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lbPici;
        private System.Windows.Forms.TextBox txtResult;
        private System.Windows.Forms.Button btnRun;
        private System.Windows.Forms.TextBox txt_action_result;
        private System.Windows.Forms.Button btnSaveFile;

		public actionForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}
		/// <summary>
		/// Lists the batch's cards under a heading in the upper box and clears msg.
		/// </summary>
		private void actionForm_Load(object sender, System.EventArgs e)
		{
            string barcodeArr = "本批次待激活卡号如下：\r\n";
            // This setting is static and process-wide. The worker thread hands each change to the
            // result box, and each message box, to this window's thread with Invoke.
            Control.CheckForIllegalCrossThreadCalls = false;

            lbPici.Text = string.Format("待激活数据的批次号：{0}", pici_name);
            // Single quotes are doubled for DataTable.Select, so a batch named a'b is matched as
            // the literal 'a''b'.
            DataRow[] foundRows = ForDbHelper.VERIFY_verify_DS.Tables[0].Select(string.Format("verify_pici='{0}'", pici_name.Replace("'", "''")));
            foreach (DataRow row in foundRows)
            {
                barcodeArr += row["verify_barcode"] + "\r\n";
                // The box is rewritten on every row. With no rows it stays empty, and even the
                // heading is not shown.
                this.txtResult.Text = barcodeArr;
            }
            msg = "";
		}

	    /// <summary>
	    /// 检查是否做过作废或者激活处理
	    /// </summary>
	    /// <param name="pici"></param>
	    /// <param name="retNullify"></param>
	    private void GetNullifyInVerifyTable_ForAction(string pici, ref string retNullify)
	    {
            #region function
	        // Cleared first, so the caller gets an empty string when the query returns null or
	        // finds nothing.
	        retNullify = "";
	        // A null batch becomes an empty string, and doubled quotes keep the name a single SQL
	        // literal.
	        string safePici = (pici ?? "").Replace("'", "''");
	        // Any positive status matches, such as 1 set by this form or 2 set by the close-pickup
	        // form. The failure values -1 and -2 do not.
	        string sql = string.Format("select * from verify where verify_action_status>0 and verify_pici='{0}'", safePici);
	        DataSet ds = ForDbHelper.getDataSet(sql);
	        if (ds != null)
	        {
	            if (ds.Tables[0].Rows.Count > 0)
	            {
	                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
	                {
	                    // The result is one card per line, each ending in \r\n.
	                    retNullify += ds.Tables[0].Rows[i]["verify_barcode"].ToString() + "\r\n";
	                }
	            }
	        }
            #endregion
        }
        /// <summary>
        /// 检查激活之后订单是否删除和提货
        /// </summary>
        /// <param name="pici"></param>
        /// <param name="retNullify"></param>
        /// <param name="retSales"></param>
        /// <param name="retDel"></param>
        private void GetNullifyAndSalesAndDel_ForAction(string pici, ref string retNullify, ref string retSales, ref string retDel)
        {
            #region function
            // All three outputs start empty, and each one stays empty unless its own query returns
            // rows, so the caller can test each for "" separately.
            retNullify = retSales = retDel = "";

            string safePici = (pici ?? "").Replace("'", "''");
            // Status 2 rows joined to zentelix_jxs on verify_jxs_id = jxs_id. A card with no
            // matching jxs_id is left out of this report.
            string sql = string.Format("select * from verify,zentelix_jxs where verify_action_status=2 and verify_jxs_id=jxs_id and verify_pici='{0}'", safePici);
            DataSet ds1 = ForDbHelper.getDataSet(sql);
            if (ds1 != null)
            {
                if (ds1.Tables[0].Rows.Count > 0)
                {
                    // The heading carries the row count. For example, 3 matches give a heading
                    // with 3, followed by 3 tab-separated blocks, each ending in a blank line.
                    retNullify = string.Format("本次激活之前，已经做了作废处理的礼券卡号信息，数量{0}条：\r\n", ds1.Tables[0].Rows.Count);
                    for (int i = 0; i < ds1.Tables[0].Rows.Count; i++)
                    {
                        retNullify += "经销商：" + ds1.Tables[0].Rows[i]["jxs_companyname"].ToString()
                                      + "\t礼券卡号：" + ds1.Tables[0].Rows[i]["verify_barcode"].ToString()
                                      + "\t套餐类型：" + ds1.Tables[0].Rows[i]["verify_type"].ToString()
                                      + "\t录入日期：" + ds1.Tables[0].Rows[i]["verify_date"].ToString()
                                      + "\r\n\r\n";
                    }
                }
            }
            // Status 3 rows joined to sales by card number, kept only where sales_is_copy_to_print
            // is 0.
            sql = string.Format("select * from verify,sales where verify_action_status=3 and verify_barcode=sales_orderinfo_ewm and sales_is_copy_to_print=0 and verify_pici='{0}'", safePici);
            ds1 = ForDbHelper.getDataSet(sql);
            if (ds1 != null)
            {
                if (ds1.Tables[0].Rows.Count > 0)
                {
                    retSales = string.Format("本次激活之前，已经被提货的礼券卡号信息，记录数{0}条\r\n", ds1.Tables[0].Rows.Count);
                    for (int i = 0; i < ds1.Tables[0].Rows.Count; i++)
                    {
                        retSales += "礼券卡号：" + ds1.Tables[0].Rows[i]["sales_orderinfo_ewm"].ToString()
                                    + "\t礼券密码：" + ds1.Tables[0].Rows[i]["sales_orderinfo_fwm"].ToString()
                                    + "\t下单日期：" + ds1.Tables[0].Rows[i]["sales_orderinfo_date"].ToString()
                                    + "\t收件人：" + ds1.Tables[0].Rows[i]["sales_oderinfo_user"].ToString()
                                    + "\t收件地址：" + ds1.Tables[0].Rows[i]["sales_orderinfo_address"].ToString()
                                    + "\t电话：" + ds1.Tables[0].Rows[i]["sales_orderinfo_phone"].ToString()
                                    + "\t快递单号：" + ds1.Tables[0].Rows[i]["sales_express_number"].ToString()
                                    + "\r\n\r\n";
                    }
                }
            }
            // The same status and card join against delrd, with no print filter. Its heading and
            // block layout follow the sales report.
            sql = string.Format("select * from verify,delrd where verify_action_status=3 and verify_barcode=sales_orderinfo_ewm and verify_pici='{0}'", safePici);
            ds1 = ForDbHelper.getDataSet(sql);
            if (ds1 != null)
            {
                if (ds1.Tables[0].Rows.Count > 0)
                {
                    retDel = string.Format("本次激活之前，已经被提货，并且本地执行了删除订单操作的信息，记录数{0}条\r\n", ds1.Tables[0].Rows.Count);
                    for (int i = 0; i < ds1.Tables[0].Rows.Count; i++)
                    {
                        retDel += "礼券卡号：" + ds1.Tables[0].Rows[i]["sales_orderinfo_ewm"].ToString()
                                    + "\t礼券密码：" + ds1.Tables[0].Rows[i]["sales_orderinfo_fwm"].ToString()
                                    + "\t下单日期：" + ds1.Tables[0].Rows[i]["sales_orderinfo_date"].ToString()
                                    + "\t收件人：" + ds1.Tables[0].Rows[i]["sales_oderinfo_user"].ToString()
                                    + "\t收件地址：" + ds1.Tables[0].Rows[i]["sales_orderinfo_address"].ToString()
                                    + "\t电话：" + ds1.Tables[0].Rows[i]["sales_orderinfo_phone"].ToString()
                                    + "\t快递单号：" + ds1.Tables[0].Rows[i]["sales_express_number"].ToString()
                                    + "\r\n\r\n";                  
                    }
                }
            } 
            #endregion
        }




		/// <summary>
		/// Runs on a worker thread. Every row of the batch is marked activated (status 1) along
		/// with its validity settings, and its card numbers go to the service in chunks of 50.
		/// Cards the service returns are set to -1, the rows of a chunk whose call returns false
		/// are set back and listed as failed, and all changes are then saved in one adapter
		/// update. An empty batch skips the loop but still saves and reports completion.
		/// </summary>
		private void ActionThread()
		{
            // This try covers both the chunk loop and the save, and its catch is the last one
            // below.
            try
            {
                string actionedBarcodeArr = "";
                string actionFailBarcodeArr = "";
                // Only picks the length of the random request prefix.
                Random random = new Random();
                //数据表中的所有批次数据条数
                DataRow[] foundRows = ForDbHelper.VERIFY_verify_DS.Tables[0].Select(string.Format("verify_pici='{0}'", pici_name.Replace("'", "''")));
                //每次处理向服务器发送数量
                int step = 50;
                //所有记录数量
                int All = foundRows.Length;
                // count is the number of rows not yet sent, and startIndex is the first row of the
                // next chunk.
                int count = All;
                //每50条记录处理网络
                int startIndex = 0;
                zentelix.mfc service = new zentelix.mfc();
                string outParam = "";
                // With 75 rows the chunks are 50 and 25: startIndex goes 0, 50, 75 and count goes
                // 75, 25, 0. An empty batch skips the loop.
                while (count > 0)
                {
                    int curCount;
                    if (count > step)
                    {
                        curCount = step;
                    }
                    else
                    {
                        curCount = count;
                    }
                   

                    string barcodeArr = "";

                    for (int k = startIndex; k < startIndex + curCount; k++)
                    {
                        actionedBarcodeArr += foundRows[k]["verify_barcode"].ToString() + "\r\n";
                        barcodeArr += foundRows[k]["verify_barcode"].ToString() + ForSetting.sms_col_seprater;
                        //将数据表中的该条数据的激活状态更改为激活过
                        foundRows[k]["verify_action_status"] = 1;
                        foundRows[k]["verify_action_date"] = DateTime.Now.ToString();
                        // Flags are stored as 0/1 integers. EndDate is stored even when its flag
                        // is 0, and the month strings go in as given.
                        foundRows[k]["verify_is_define_end_date"] = cbYxqChecked == false ? 0 : 1;
                        foundRows[k]["verify_define_end_date"] = this.EndDate;
                        foundRows[k]["verify_is_define_datezone"] = cbDateZoneChecked == false ? 0 : 1;
                        foundRows[k]["verify_is_from_month"] = this.FromMonth;
                        foundRows[k]["verify_is_to_month"] = this.ToMonth;
                        //界面显示已经激活的卡号
                        this.Invoke((MethodInvoker)delegate
                        {
                            this.txt_action_result.Text = string.Format("激活的卡号：\r\n") + actionedBarcodeArr;
                        });
                    }
                    //为循环处理记录集做准备
                    startIndex = startIndex + curCount;
                    // From here on, startIndex - curCount is the first row of the chunk just
                    // marked, used by the failure branch.
                    count = All - startIndex;


                    #region 使用webservice同步激活
                    // The fields are joined by ForSetting.col_seprater. They hold a random 4 to 12
                    // character GUID prefix, two fixed words, the flag 1, and row 0's
                    // verify_jxs_id, verify_type and verify_pici for every chunk. Then come the
                    // login name, this chunk's cards each followed by ForSetting.sms_col_seprater,
                    // and the validity settings.
                    string paramStr = Guid.NewGuid().ToString("N").Substring(0, random.Next(4, 13)) + ForSetting.col_seprater +
                                      "jordan" + ForSetting.col_seprater +
                                      "lee" + ForSetting.col_seprater +
                                      "1" + ForSetting.col_seprater +
                                      foundRows[0]["verify_jxs_id"].ToString() + ForSetting.col_seprater +
                                      foundRows[0]["verify_type"].ToString() + ForSetting.col_seprater +
                                      foundRows[0]["verify_pici"].ToString() + ForSetting.col_seprater +
                                      config_login.admin_login_name + ForSetting.col_seprater +
                                      barcodeArr + ForSetting.col_seprater + 
                                      (cbYxqChecked == false ? "0" : "1") + ForSetting.col_seprater +
                                      this.EndDate.ToShortDateString() + ForSetting.col_seprater + 
                                      (cbDateZoneChecked == false ? "0" : "1") + ForSetting.col_seprater +
                                      this.FromMonth + ForSetting.col_seprater +
                                      this.ToMonth;

                    // Cleared so that the previous chunk's list cannot be read again.
                    outParam = "";
                    // When the call returns true, each non-empty \n-separated entry in outParam is
                    // treated as a failed card. An empty outParam means the whole chunk stays
                    // activated.
                    if (service.J85X(ForSetting.EncodeString("*=xU", paramStr), ref outParam))
                    {
                        if (outParam != "")
                        {
                            string[] ActionFailArry = outParam.Split(new string[] { "\n" }, StringSplitOptions.None);
                            foreach (string failstr in ActionFailArry)
                            {
                                if (failstr != "")
                                {
                                    actionFailBarcodeArr += failstr + "\r\n";
                                    // The card is looked up across the whole table, and the first
                                    // match is set to -1, which the save then writes.
                                    DataRow[] failRows = ForDbHelper.VERIFY_verify_DS.Tables[0].Select(string.Format("verify_barcode='{0}'", failstr));
                                    failRows[0]["verify_action_status"] = -1;
                                    failRows[0]["verify_action_date"] = DateTime.Now.ToString();
                                }
                            }
                        }
                    }
                    else
                    {
                        // The service activated none of this chunk's cards: their rows go back to
                        // what was read, and the cards are listed as failed.
                        for (int k = startIndex - curCount; k < startIndex; k++)
                        {
                            actionFailBarcodeArr += foundRows[k]["verify_barcode"].ToString() + "\r\n";
                            // RejectChanges drops the status, date and validity fields set above,
                            // so these rows are left out of the update.
                            foundRows[k].RejectChanges();
                        }
                    }
                    // Failures accumulate over all chunks, and the full list is appended once per
                    // chunk, after its cards are marked, so earlier failures stay shown after the
                    // box is rewritten for the next chunk.
                    if (actionFailBarcodeArr.Length > 0)
                    {
                        this.Invoke((MethodInvoker)delegate
                        {
                            this.txt_action_result.Text += string.Format("\r\n激活失败的卡号：\r\n") + actionFailBarcodeArr;
                        });
                    }
                    #endregion 

                }

                try
                {
                    // The save order is: connection string from config_login, an UPDATE generated
                    // by the command builder, the adapter writing every modified row of verify,
                    // acceptance in memory, then closing the connection.
                    ForDbHelper.VERIFY_verify_Conn.ConnectionString = config_login.db_constr;
                    ForDbHelper.VERIFY_verify_Builder.GetUpdateCommand();
                    ForDbHelper.VERIFY_verify_DA.Update(ForDbHelper.VERIFY_verify_DS, "verify");
                    // Reached only when Update succeeds. After an error, the changes stay pending
                    // in the shared DataSet.
                    ForDbHelper.VERIFY_verify_DS.Tables["verify"].AcceptChanges();
                    ForDbHelper.VERIFY_verify_Conn.Close();
                }
                catch (Exception datae)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        MessageBox.Show(this, datae.Message);
                    });
                    return;
                }


 
                // A save error is shown above and ends the run without this message.
                this.Invoke((MethodInvoker)delegate
                {
                    MessageBox.Show(this, "您好，本次批量激活完成！");
                });
            }
            catch (Exception e)
            {
                // An exception in the loop lands here, so the save is never reached and the rows
                // stay modified in memory.
                this.Invoke((MethodInvoker)delegate
                {
                    MessageBox.Show(this, e.Message);
                });
            }
 
		}


        private void btnRun_Click(object sender, System.EventArgs e)
        {
        }

        //保存文件
        private void btnSaveFile_Click(object sender, System.EventArgs e)
        {
            // An empty result box is refused with a message, and no dialog opens.
            if (this.txt_action_result.Text == "")
            {
                MessageBox.Show("没有需要保存的激活结果！");
                return;
            }
            // The suggested name is the current time in ForSetting.datetimefmt with every - and :
            // removed, followed by a fixed suffix.
            string dqsj = System.DateTime.Now.ToString(ForSetting.datetimefmt);

            string fname = dqsj + "批量处理后的结果数据.txt";
            fname = fname.Replace("-", "");
            fname = fname.Replace(":", "");

            SaveFileDialog sfd = new SaveFileDialog();

            sfd.Filter = "批量处理后的结果数据|*.txt";
            // Puts the working directory back after the dialog closes.
            sfd.RestoreDirectory = true;
            sfd.FileName = fname;
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    string filename = sfd.FileName;
                    // An existing file is replaced, which the save dialog has already asked about.
                    // Encoding.Default is the system ANSI code page.
                    StreamWriter w_file = new StreamWriter(filename, false, Encoding.Default);
                    w_file.WriteLine(this.txt_action_result.Text);
                    w_file.Close();

                    MessageBox.Show("数据保存成功！");
                    // The form closes only after a successful write. On an error the message is
                    // shown and the form stays open.
                    this.Close();

                }
                catch (Exception er)
                {
                    MessageBox.Show(string.Format("保存文件错误：\r\n详细错误为：{0}", er.Message));
                }
            }
        }
        private void btnRun_Click_1(object sender, EventArgs e)
        {
            // Button2, Cancel, is the default, so only an explicit OK starts the activation.
            if (MessageBox.Show("是否要批量激活？", "请确认是否需要批量激活", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.OK) return;
            action_thread = new Thread(new ThreadStart(this.ActionThread));
            action_thread.Start();

            // Disabled once the worker starts, so each opening of the form runs the batch at most
            // once.
            btnRun.Enabled = false;
        }
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer's container is disposed when there is one, and then the base form.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(actionForm));
            this.lbPici = new System.Windows.Forms.Label();
            this.txtResult = new System.Windows.Forms.TextBox();
            this.btnRun = new System.Windows.Forms.Button();
            this.txt_action_result = new System.Windows.Forms.TextBox();
            this.btnSaveFile = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbPici
            // 
            this.lbPici.AutoSize = true;
            this.lbPici.Location = new System.Drawing.Point(1, 17);
            this.lbPici.Name = "lbPici";
            this.lbPici.Size = new System.Drawing.Size(41, 12);
            this.lbPici.TabIndex = 0;
            this.lbPici.Text = "label1";
            // 
            // txtResult
            // 
            this.txtResult.Location = new System.Drawing.Point(3, 41);
            this.txtResult.Multiline = true;
            this.txtResult.Name = "txtResult";
            this.txtResult.ReadOnly = true;
            this.txtResult.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtResult.Size = new System.Drawing.Size(693, 180);
            this.txtResult.TabIndex = 3;
            // 
            // btnRun
            // 
            this.btnRun.Location = new System.Drawing.Point(275, 227);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(159, 39);
            this.btnRun.TabIndex = 4;
            this.btnRun.Text = "开始激活数据";
            this.btnRun.UseVisualStyleBackColor = true;
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click_1);
            // 
            // txt_action_result
            // 
            this.txt_action_result.Location = new System.Drawing.Point(3, 282);
            this.txt_action_result.Multiline = true;
            this.txt_action_result.Name = "txt_action_result";
            this.txt_action_result.ReadOnly = true;
            this.txt_action_result.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_action_result.Size = new System.Drawing.Size(693, 228);
            this.txt_action_result.TabIndex = 3;
            // 
            // btnSaveFile
            // 
            this.btnSaveFile.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSaveFile.Location = new System.Drawing.Point(482, 227);
            this.btnSaveFile.Name = "btnSaveFile";
            this.btnSaveFile.Size = new System.Drawing.Size(159, 39);
            this.btnSaveFile.TabIndex = 5;
            this.btnSaveFile.Text = "确认并保存激活结果文件";
            this.btnSaveFile.UseVisualStyleBackColor = true;
            this.btnSaveFile.Visible = false;
            // 
            // actionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(708, 515);
            this.Controls.Add(this.btnSaveFile);
            this.Controls.Add(this.btnRun);
            this.Controls.Add(this.txt_action_result);
            this.Controls.Add(this.txtResult);
            this.Controls.Add(this.lbPici);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "actionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "批量激活礼券";
            this.Load += new System.EventHandler(this.actionForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
