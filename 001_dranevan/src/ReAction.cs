/*
 * Closes pickup for every card of one batch held in the shared verify DataSet. On load the form
 * lists the batch's cards, and the run button, after a confirmation, starts a worker thread. The
 * worker marks each row with status 2 and sends the cards to the zentelix.mfc service 50 at a
 * time. It sets cards the service sends back to -2, sets back the rows of a chunk whose call
 * returns false, and then saves every change through the shared adapter. pici_name must be set
 * before the form loads, and the validity fields before the run starts, since each of those steps
 * reads them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using System.Web.Services;
using System.Security.Cryptography;

namespace dranevan
{
	/// <summary>
	/// 批量关闭提货窗体。
	/// </summary>
	public class ReAction : System.Windows.Forms.Form
	{
        /// <summary>
        /// Validity options. In this form they only go into the service request, as 0/1 flags, a
        /// short date and the two month strings; they are never written to the rows.
        /// </summary>
        public bool cbYxqChecked;
        public bool cbDateZoneChecked;
        public DateTime EndDate;
        public string FromMonth;
        public string ToMonth;
        /// <summary>
        /// The batch whose rows are shown and processed. It must not be null, since Load and the
        /// worker call Replace on it to double single quotes for the DataTable.Select filter.
        /// </summary>
        public string pici_name;

        public string action_status;
        public string msg;
        public string cur_update_code;
        /// <summary>
        /// Holds the worker started by the run button.
        /// </summary>
        public Thread action_thread;

		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnSaveFile;
        private System.Windows.Forms.Button btnRun;
        private System.Windows.Forms.TextBox txt_action_result;
        private System.Windows.Forms.TextBox txtResult;
        private System.Windows.Forms.Label lbPici;

		public ReAction()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

        /// <summary>
        /// Runs on a worker thread. Every row of the batch is marked closed (status 2) in the
        /// shared DataSet, and its card numbers go to the service in chunks of 50. Cards the
        /// service returns are set to -2, the rows of a chunk whose call returns false are set
        /// back and listed as failed, and all changes are then written back in one adapter
        /// update. An empty batch skips the loop but still saves and reports completion.
        /// </summary>
        private void ReActionThread()
		{
            try
            {
                // Both lists grow over the whole run, one card per line, and are shown in the
                // result box.
                string actionedBarcodeArr = "";
                string actionFailBarcodeArr = "";
                // Used only to pick the length of the random prefix on each request.
                Random random = new Random();
                //数据表中的所有批次数据条数
                DataRow[] foundRows = ForDbHelper.VERIFY_verify_DS.Tables[0].Select(string.Format("verify_pici='{0}'", pici_name.Replace("'", "''")));
                //每次处理向服务器发送数量
                int step = 50;
                //所有记录数量
                int All = foundRows.Length;
                // count is the number of rows still to send, and startIndex is the first row of
                // the next chunk.
                int count = All;
                //每50条记录处理网络
                int startIndex = 0;
                zentelix.mfc service = new zentelix.mfc();
                string outParam = "";
                // With 120 rows the chunks are 50, 50 and 20: startIndex goes 0, 50, 100, 120 and
                // count goes 120, 70, 20, 0, which ends the loop. With no rows the loop never
                // runs.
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
                        //将数据表中的该条数据的状态更改为已关闭提货
                        foundRows[k]["verify_action_status"] = 2;
                        // The date is stored as the text of the local DateTime.Now, so its format
                        // follows the machine's culture.
                        foundRows[k]["verify_action_date"] = DateTime.Now.ToString();
                        
                        //界面显示已经关闭提货的卡号
                        this.Invoke((MethodInvoker)delegate
                        {
                            this.txt_action_result.Text = string.Format("关闭提货的卡号：\r\n") + actionedBarcodeArr;
                        });
                    }
                    //为循环处理记录集做准备
                    startIndex = startIndex + curCount;
                    // From here on, startIndex - curCount is the first row of the chunk just
                    // marked, which the failure branch below relies on.
                    count = All - startIndex;


                    #region 使用webservice同步关闭提货
                    // The request is one string of fields joined by ForSetting.col_seprater. It
                    // holds a prefix of 4 to 12 characters cut from a new GUID's 32 hex digits (13
                    // is exclusive in Random.Next), two fixed words, the flag 0, and row 0's
                    // verify_jxs_id, verify_type and verify_pici. Then come the login name, this
                    // chunk's cards each followed by ForSetting.sms_col_seprater, and the validity
                    // settings. Every chunk reuses row 0's values, so all rows of the batch are
                    // taken to share them.
                    string paramStr = Guid.NewGuid().ToString("N").Substring(0, random.Next(4, 13)) + ForSetting.col_seprater +
                                      "jordan" + ForSetting.col_seprater +
                                      "lee" + ForSetting.col_seprater +
                                      "0" + ForSetting.col_seprater +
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

                    // Reset before each call so that a chunk never sees the list from the previous
                    // chunk.
                    outParam = "";
                    
                    // The encoded request goes out, and outParam comes back by ref. On success,
                    // any \n-separated cards in it are recorded as failed, and an empty string
                    // leaves the whole chunk closed.
                    if (service.J85X(ForSetting.EncodeString("*=xU", paramStr), ref outParam))
                    {
                        if (outParam != "")
                        {
                            // Empty entries, such as the one after a trailing \n, are skipped
                            // below.
                            string[] ActionFailArry = outParam.Split(new string[] { "\n" }, StringSplitOptions.None);
                            foreach (string failstr in ActionFailArry)
                            {
                                if (failstr != "")
                                {
                                    actionFailBarcodeArr += failstr + "\r\n";
                                    // The card is looked up in the whole table, not only in this
                                    // batch. The first match gets -2, which it keeps through the
                                    // save.
                                    DataRow[] failRows = ForDbHelper.VERIFY_verify_DS.Tables[0].Select(string.Format("verify_barcode='{0}'", failstr));
                                    failRows[0]["verify_action_status"] = -2;
                                    failRows[0]["verify_action_date"] = DateTime.Now.ToString();
                                }
                            }
                        }
                    }
                    else
                    {
                        // The service closed none of this chunk's cards: their rows go back to
                        // what was read, and the cards are listed as failed.
                        for (int k = startIndex - curCount; k < startIndex; k++)
                        {
                            actionFailBarcodeArr += foundRows[k]["verify_barcode"].ToString() + "\r\n";
                            // RejectChanges drops the status and date set above and returns the
                            // row to Unchanged, so the update below leaves it out.
                            foundRows[k].RejectChanges();
                        }
                    }
                    // Failures accumulate over all chunks. The box is rewritten when the next
                    // chunk is marked, so the full list is appended after every chunk to keep
                    // earlier failures shown.
                    if (actionFailBarcodeArr.Length > 0)
                    {
                        this.Invoke((MethodInvoker)delegate
                        {
                            this.txt_action_result.Text += string.Format("\r\n关闭提货失败的卡号：\r\n") + actionFailBarcodeArr;
                        });
                    }
                    #endregion 

                }

                try
                {
                    // The connection string is set from config_login before each save. The command
                    // builder then generates the UPDATE, and the adapter writes every modified row
                    // of the verify table, including rows from earlier chunks.
                    ForDbHelper.VERIFY_verify_Conn.ConnectionString = config_login.db_constr;
                    ForDbHelper.VERIFY_verify_Builder.GetUpdateCommand();
                    ForDbHelper.VERIFY_verify_DA.Update(ForDbHelper.VERIFY_verify_DS, "verify");
                    // AcceptChanges runs only after Update succeeds, so on an error the pending
                    // changes stay in the shared DataSet.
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
                    MessageBox.Show(this, "您好，本次批量关闭提货完成！");
                });
            }
            catch (Exception e)
            {
                // An exception in the loop lands here before the save is reached, so none of this
                // run's changes reach the database and the marked rows stay modified in memory.
                this.Invoke((MethodInvoker)delegate
                {
                    MessageBox.Show(this, e.Message);
                });
            }

		}
		
		
		private void btnRun_Click(object sender, System.EventArgs e)
		{
            // Button2, Cancel, is the default, so pressing Enter does not start the run. Only OK
            // does.
            if(MessageBox.Show("是否要批量关闭提货？", "请确认是否需要批量关闭提货", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.OK) return;
            action_thread = new Thread(new ThreadStart(this.ReActionThread));
            action_thread.Start();

		    // The button stays disabled afterwards, so each opening of the form runs the batch at
		    // most once.
		    btnRun.Enabled = false;
		}

        private void ReAction_Load(object sender, System.EventArgs e)
        {
            string barcodeArr = "本批次待关闭提货卡号如下：\r\n";
            // This setting is static and process-wide. The worker thread hands each change to the
            // result box, and each message box, to this window's thread with Invoke.
            Control.CheckForIllegalCrossThreadCalls = false;

            lbPici.Text = string.Format("待关闭提货数据的批次号：{0}", pici_name);
            // Quotes in the batch name are doubled to keep the filter valid: the name a'b becomes
            // the literal 'a''b'.
            DataRow[] foundRows = ForDbHelper.VERIFY_verify_DS.Tables[0].Select(string.Format("verify_pici='{0}'", pici_name.Replace("'", "''")));
            foreach (DataRow row in foundRows)
            {
                barcodeArr += row["verify_barcode"] + "\r\n";
                // The box is reset on every row. With no rows it keeps its initial empty text, and
                // the heading is never shown.
                this.txtResult.Text = barcodeArr;
            }
            msg = "";
         }
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer's container is disposed only when there is one, and then the form
			// itself is disposed.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReAction));
            this.btnSaveFile = new System.Windows.Forms.Button();
            this.btnRun = new System.Windows.Forms.Button();
            this.txt_action_result = new System.Windows.Forms.TextBox();
            this.txtResult = new System.Windows.Forms.TextBox();
            this.lbPici = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnSaveFile
            // 
            this.btnSaveFile.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSaveFile.Location = new System.Drawing.Point(486, 224);
            this.btnSaveFile.Name = "btnSaveFile";
            this.btnSaveFile.Size = new System.Drawing.Size(159, 39);
            this.btnSaveFile.TabIndex = 10;
            this.btnSaveFile.Text = "确认并保存激活结果文件";
            this.btnSaveFile.UseVisualStyleBackColor = true;
            this.btnSaveFile.Visible = false;
            // 
            // btnRun
            // 
            this.btnRun.Location = new System.Drawing.Point(279, 224);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(159, 39);
            this.btnRun.TabIndex = 9;
            this.btnRun.Text = "开始关闭提货";
            this.btnRun.UseVisualStyleBackColor = true;
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // txt_action_result
            // 
            this.txt_action_result.Location = new System.Drawing.Point(7, 279);
            this.txt_action_result.Multiline = true;
            this.txt_action_result.Name = "txt_action_result";
            this.txt_action_result.ReadOnly = true;
            this.txt_action_result.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_action_result.Size = new System.Drawing.Size(693, 228);
            this.txt_action_result.TabIndex = 8;
            // 
            // txtResult
            // 
            this.txtResult.Location = new System.Drawing.Point(7, 38);
            this.txtResult.Multiline = true;
            this.txtResult.Name = "txtResult";
            this.txtResult.ReadOnly = true;
            this.txtResult.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtResult.Size = new System.Drawing.Size(693, 180);
            this.txtResult.TabIndex = 7;
            // 
            // lbPici
            // 
            this.lbPici.AutoSize = true;
            this.lbPici.Location = new System.Drawing.Point(5, 14);
            this.lbPici.Name = "lbPici";
            this.lbPici.Size = new System.Drawing.Size(41, 12);
            this.lbPici.TabIndex = 6;
            this.lbPici.Text = "label1";
            // 
            // ReAction
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(703, 518);
            this.Controls.Add(this.btnSaveFile);
            this.Controls.Add(this.btnRun);
            this.Controls.Add(this.txt_action_result);
            this.Controls.Add(this.txtResult);
            this.Controls.Add(this.lbPici);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ReAction";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "批量关闭提货";
            this.Load += new System.EventHandler(this.ReAction_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
