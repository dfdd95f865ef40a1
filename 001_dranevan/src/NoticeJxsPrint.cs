/*
 * Shows one row per dealer record of type 1: how many sales are waiting to be sent to it, how many
 * were marked as sent today, its daily limit and its contact details. A button click then sends
 * the waiting sales to a remote service in batches and marks them in the database. show_list fills
 * the list from two counting queries per dealer. RunUploadThread later reads those counts back out
 * of the list cells by column index, so the list must be filled on Load before an upload runs. The
 * upload works on a separate thread and reaches the controls through Invoke, and the list is
 * rebuilt afterwards so the counts show the rows just marked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;


using dranevan.zentelix;

namespace dranevan
{
    public class NoticeJxsPrint : Form
    {
        private IContainer components;
        private ListView lvNoticeList;
        private ColumnHeader columnHeader32;
        private ColumnHeader bianhao;
        private ColumnHeader cpbianhao;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private Button btnNoticePrint;
        /// <summary>
        /// The field is named by its own header text; it holds the count marked as sent today and
        /// sits at index 3 of each row.
        /// </summary>
        private ColumnHeader 今天已通知打印数量;
        private ColumnHeader columnHeader4;
        private ProgressBar pbStatus;
        /// <summary>
        /// Holds the worker thread started by each button click; only the most recent one is kept,
        /// and nothing here joins or stops it.
        /// </summary>
        private Thread UploadThread;


        /// <summary>
        /// Releases the designer's component container only when disposing from code, then lets the
        /// base form dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The column order passed to AddRange sets the subitem indexes that fillForShow writes and
        /// RunUploadThread reads: 1 is the dealer id, 3 is today's marked count and 4 is the daily
        /// maximum.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NoticeJxsPrint));
            this.lvNoticeList = new System.Windows.Forms.ListView();
            this.columnHeader32 = new System.Windows.Forms.ColumnHeader();
            this.bianhao = new System.Windows.Forms.ColumnHeader();
            this.cpbianhao = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.btnNoticePrint = new System.Windows.Forms.Button();
            this.今天已通知打印数量 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.pbStatus = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // lvNoticeList
            // 
            this.lvNoticeList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader32,
            this.bianhao,
            this.cpbianhao,
            this.今天已通知打印数量,
            this.columnHeader4,
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lvNoticeList.FullRowSelect = true;
            this.lvNoticeList.GridLines = true;
            this.lvNoticeList.Location = new System.Drawing.Point(6, 41);
            this.lvNoticeList.Name = "lvNoticeList";
            this.lvNoticeList.Size = new System.Drawing.Size(755, 429);
            this.lvNoticeList.TabIndex = 6;
            this.lvNoticeList.UseCompatibleStateImageBehavior = false;
            this.lvNoticeList.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader32
            // 
            this.columnHeader32.Text = "序号";
            this.columnHeader32.Width = 40;
            // 
            // bianhao
            // 
            this.bianhao.Text = "经销商ID";
            this.bianhao.Width = 125;
            // 
            // cpbianhao
            // 
            this.cpbianhao.Text = "尚未通知打印数量";
            this.cpbianhao.Width = 136;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "经销商名";
            this.columnHeader1.Width = 64;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "经销商手机";
            this.columnHeader2.Width = 76;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "经销商地址";
            this.columnHeader3.Width = 74;
            // 
            // btnNoticePrint
            // 
            this.btnNoticePrint.Location = new System.Drawing.Point(6, 12);
            this.btnNoticePrint.Name = "btnNoticePrint";
            this.btnNoticePrint.Size = new System.Drawing.Size(133, 23);
            this.btnNoticePrint.TabIndex = 7;
            this.btnNoticePrint.Text = "通知代理商打印发货";
            this.btnNoticePrint.UseVisualStyleBackColor = true;
            this.btnNoticePrint.Click += new System.EventHandler(this.btnNoticePrint_Click);
            // 
            // 今天已通知打印数量
            // 
            this.今天已通知打印数量.Text = "今天已通知打印数量";
            this.今天已通知打印数量.Width = 129;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "每天最大发货量";
            this.columnHeader4.Width = 101;
            // 
            // pbStatus
            // 
            this.pbStatus.Location = new System.Drawing.Point(159, 12);
            this.pbStatus.Name = "pbStatus";
            this.pbStatus.Size = new System.Drawing.Size(277, 23);
            this.pbStatus.TabIndex = 8;
            // 
            // NoticeJxsPrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(767, 473);
            this.Controls.Add(this.pbStatus);
            this.Controls.Add(this.btnNoticePrint);
            this.Controls.Add(this.lvNoticeList);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NoticeJxsPrint";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "通知代理商打印发货";
            this.Load += new System.EventHandler(this.NoticeJxsPrint_Load);
            this.ResumeLayout(false);

        }

        public NoticeJxsPrint()
        {
            InitializeComponent();
        }

        private string GetToday()
        {
            // Formatted with ForSetting.datefmt so it can go inside the query date literals; it is
            // the inclusive lower bound of today's window.
            return System.DateTime.Now.ToString(ForSetting.datefmt);
        }
        

        private string GetTomorrow()
        {           
            // Exclusive upper bound of today's window: a date strictly less than tomorrow's date
            // falls on today or earlier.
            return System.DateTime.Now.AddDays(1).ToString(ForSetting.datefmt);
        }

        /// <summary>
        /// Builds one list row; the argument order must match the column order set in
        /// InitializeComponent, because the upload reads cells back by position.
        /// </summary>
        private void fillForShow(string id,string jxs_id,string need_to_update_count, string have_update_count, string max_update_count,string jxs_name,string jxs_phone,string jxs_addr)
        {
            //表格填充
            ListViewItem lvi = new ListViewItem(new string[] { id,
                                                               jxs_id,
                                                               need_to_update_count,
                                                               have_update_count,
                                                               max_update_count,
                                                               jxs_name,
                                                               jxs_phone,
                                                               jxs_addr                                                              
                                                                                                                           
                                                             }
                                                );           
            this.lvNoticeList.Items.Add(lvi);
        }



        
        /// <summary>
        /// Runs two counting queries per dealer and adds one row for each, numbering rows from 1;
        /// if the dealer query returns null or no rows the list stays empty, which the upload
        /// treats as nothing to do.
        /// </summary>
        private void show_list()
        {

            //表格初始化
            this.lvNoticeList.Items.Clear();
            string sql;
            int need_to_update_count = 0;
            int today_count = 0;


            //生成列表具体内容
            //                     select *　from zentelix_jxs ==>> 从经销商表获取经销商信息
            //生成每一行                   
            //                   第四列为已通知的数量，第三列为尚未通知的数量，第五列为经销商每天允许下发的快递单数量


            sql = String.Format("select * from zentelix_jxs where jxs_type=1");
            DataSet dsjxs = ForDbHelper.getDataSet(sql);
            // Null is checked first so Tables[0] is only read on a returned DataSet.
            if ((dsjxs != null && dsjxs.Tables[0].Rows.Count > 0))
            {
                // The first query counts sales with a courier express number that are unprinted,
                // assigned to this dealer, not yet sent to it, and assigned before tomorrow;
                // single quotes in the id are doubled so it stays one SQL string literal.
                for (int i = 0; i < dsjxs.Tables[0].Rows.Count; i++)
                {
                    //获取每一个经销商需要更新的快递单数量                   
                    sql = String.Format("select * from sales where sales_is_add_express=1 and sales_is_print=0 and sales_is_add_jxs=1 and sales_is_update_send_jxs=0 and sales_append_jxs_date<#{0}# and sales_which_jxs_send='{1}' and sales_is_getexpress_from_sf=1", GetTomorrow(),dsjxs.Tables[0].Rows[i]["jxs_id"].ToString().Replace("'", "''"));
                    DataSet ds = ForDbHelper.getDataSet(sql);
                    if (ds != null)
                    {
                        // The count is the row count of the full select; a null DataSet counts as
                        // 0.
                        need_to_update_count = ds.Tables[0].Rows.Count;
                    }
                    else
                    {
                        need_to_update_count = 0;
                    }
                    
                    //获取每一个经销商今天已经打印了的发货清单数量
                    sql = String.Format("select * from sales where sales_is_add_jxs=1 and sales_is_update_send_jxs=1 and sales_which_jxs_send='{0}' and  sales_is_update_send_jxs_date>=#{1}# and  sales_is_update_send_jxs_date<#{2}# and sales_is_getexpress_from_sf=1",dsjxs.Tables[0].Rows[i]["jxs_id"].ToString().Replace("'", "''"),GetToday(),GetTomorrow());
                    // Today's count uses the sent-to-dealer date window from today (inclusive) to
                    // tomorrow (exclusive), so only rows marked during today's date are counted.
                    ds = ForDbHelper.getDataSet(sql);
                    if (ds != null)
                    {
                        today_count = ds.Tables[0].Rows.Count;
                    }
                    else
                    {
                        today_count = 0;
                    }

                    //将信息填入表格
                    fillForShow((i+1).ToString(),dsjxs.Tables[0].Rows[i]["jxs_id"].ToString(),need_to_update_count.ToString(),today_count.ToString(),dsjxs.Tables[0].Rows[i]["jxs_max_send_packages"].ToString(),dsjxs.Tables[0].Rows[i]["jxs_name"].ToString(),dsjxs.Tables[0].Rows[i]["jxs_phone"].ToString(),dsjxs.Tables[0].Rows[i]["jxs_address"].ToString());
                }
            }
        }

        /// <summary>
        /// For each row this sends at most the daily maximum minus today's count of waiting sales;
        /// for example, a maximum of 50 with 20 already today gives a top 30. These are split into
        /// batches of up to 10, and each batch is uploaded before its rows are marked, so a failed
        /// upload ends the run with earlier batches already marked and the failed batch untouched.
        /// </summary>
        private void RunUploadThread()
        {
            try
            {
                // An empty list means show_list found no dealers; the finally block still
                // re-enables the button after this return.
                if (lvNoticeList.Items.Count <= 0)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        MessageBox.Show("没有需要通知发货的发货点或者还没有配置发货点");
                    });
                    return ;
                }
                // uploadlist and upload_str are reused for every batch and cleared at the start of
                // each one.
                List<string> uploadlist = new List<string>();
                mfc mf = new mfc();                
                string jxs_id;
                string upload_str="";
                // Batch size; for example, 23 selected rows go out as 10, 10 and 3.
                int RecordCountForOnceUpload = 10;
                int total_count = 0;
                for (int i = 0; i < lvNoticeList.Items.Count; i++)
                {                    
                    string sql;
                    jxs_id = lvNoticeList.Items[i].SubItems[1].Text.ToString();
                    // int.Parse throws on an empty or non-numeric cell; the catch below then shows
                    // the error and ends the whole run.
                    int max_update_count = int.Parse(lvNoticeList.Items[i].SubItems[4].Text.ToString());    //最大限量是执行一天的上限
                    int have_update_count = int.Parse(lvNoticeList.Items[i].SubItems[3].Text.ToString());

                    // A dealer that has reached or passed its daily maximum is skipped.
                    if (max_update_count > have_update_count)
                    {
                        int per_jxs_build = max_update_count - have_update_count;

                        // Orders by the pre-express date and then the assignment date so the
                        // oldest waiting sales go first, taking only today's remaining allowance.
                        sql = String.Format("select top {0} * from sales where sales_is_add_express=1 and sales_is_print=0 and sales_is_add_jxs=1 and sales_is_update_send_jxs=0 and sales_append_jxs_date<#{1}# and sales_which_jxs_send='{2}' and sales_is_getexpress_from_sf=1 order by sales_pre_express_date,sales_append_jxs_date", per_jxs_build, GetTomorrow(), jxs_id.Replace("'", "''"));
                        DataSet ds = ForDbHelper.getDataSet(sql);
                        if ((ds != null && ds.Tables[0].Rows.Count > 0))
                        {
                            
                            // total_count is set again for each dealer, so the progress bar
                            // restarts from that dealer's total.
                            total_count = ds.Tables[0].Rows.Count;                            
                            // Index of the next row to batch; it advances once per added row and
                            // doubles as the progress value.
                            int flag_for_sent_success_count=0;
                            this.Invoke((MethodInvoker)delegate
                            {
                                this.pbStatus.Maximum = total_count;
                            });
                            do
                            {

                                uploadlist.Clear();
                                upload_str = "";
                                // With more than 10 rows left, exactly 10 are taken; otherwise the
                                // else branch takes every remaining row, which ends the do loop.
                                if(total_count-flag_for_sent_success_count>RecordCountForOnceUpload)
                                for (int j = 0; j < RecordCountForOnceUpload; j++)
                                {
                                    uploadlist.Add(ds.Tables[0].Rows[flag_for_sent_success_count]["sales_guid"].ToString());
                                    // Each record is seven fields joined by the column separator
                                    // and ended by the record separator, all appended into one
                                    // string per batch.
                                    upload_str = upload_str
                                            + ds.Tables[0].Rows[flag_for_sent_success_count]["sales_guid"].ToString() + ForSetting.upload_express_col_seprater
                                            + ds.Tables[0].Rows[flag_for_sent_success_count]["sales_express_number"].ToString() + ForSetting.upload_express_col_seprater
                                            + ds.Tables[0].Rows[flag_for_sent_success_count]["sales_express_company"].ToString() + ForSetting.upload_express_col_seprater
                                            + jxs_id + ForSetting.upload_express_col_seprater
                                            + ds.Tables[0].Rows[flag_for_sent_success_count]["sales_yjd_code"].ToString() + ForSetting.upload_express_col_seprater
                                            + ds.Tables[0].Rows[flag_for_sent_success_count]["sales_weight"].ToString() + ForSetting.upload_express_col_seprater
                                            + ds.Tables[0].Rows[flag_for_sent_success_count]["sf_mdd_code"].ToString() + ForSetting.upload_express_rd_seprater;
                                    flag_for_sent_success_count++;
                                }
                                else
                                {
                                    for (int j = 0; j < total_count-flag_for_sent_success_count; j++)
                                    {
                                        uploadlist.Add(ds.Tables[0].Rows[flag_for_sent_success_count]["sales_guid"].ToString());
                                        upload_str = upload_str
                                                + ds.Tables[0].Rows[flag_for_sent_success_count]["sales_guid"].ToString() + ForSetting.upload_express_col_seprater
                                                + ds.Tables[0].Rows[flag_for_sent_success_count]["sales_express_number"].ToString() + ForSetting.upload_express_col_seprater
                                                + ds.Tables[0].Rows[flag_for_sent_success_count]["sales_express_company"].ToString() + ForSetting.upload_express_col_seprater
                                                + jxs_id + ForSetting.upload_express_col_seprater
                                                + ds.Tables[0].Rows[flag_for_sent_success_count]["sales_yjd_code"].ToString() + ForSetting.upload_express_col_seprater
                                                + ds.Tables[0].Rows[flag_for_sent_success_count]["sales_weight"].ToString() + ForSetting.upload_express_col_seprater
                                                + ds.Tables[0].Rows[flag_for_sent_success_count]["sf_mdd_code"].ToString() + ForSetting.upload_express_rd_seprater;
                                        flag_for_sent_success_count++;
                                        
                                    }
                                }

                                
                                // Takes a prefix of 6 to 11 hex characters from a new GUID, since
                                // Next excludes its upper bound, and places it before the fixed
                                // fields, the login name and the batch records. The whole text is
                                // encoded with ForSetting.EncodeString and passed to mf.V30, and a
                                // false result ends the run.
                                Random rnd = new Random();
                                if (!mf.V30(ForSetting.EncodeString("m&8R", Guid.NewGuid().ToString("N").Substring(0, rnd.Next(6, 12)) + ForSetting.col_seprater
                                                     + "alex" + ForSetting.col_seprater
                                                     + "lin" + ForSetting.col_seprater
                                                     + config_login.admin_login_name + ForSetting.col_seprater
                                                     + upload_str)))
                                {
                                    this.Invoke((MethodInvoker)delegate
                                    {
                                        MessageBox.Show(this, "快递单号上传失败，请稍后尝试重新上传，谢谢！");
                                    });
                                    return ;
                                }

                                // Each uploaded sale is marked printed, sent to the dealer and
                                // uploaded, all stamped with the current time; a failed update
                                // stops at that row, so later rows of the same batch stay unmarked
                                // although they were uploaded.
                                for (int g = 0; g < uploadlist.Count; g++)
                                {
                                    sql = String.Format("update sales set sales_is_print=1,sales_print_date=#{0}#,sales_is_update_send_jxs=1,sales_is_update_send_jxs_date='{1}', sales_is_uploadexpress=1,sales_uploadexpress_date=#{2}# where sales_guid='{3}'",
                                        System.DateTime.Now.ToString(ForSetting.datetimefmt),
                                        System.DateTime.Now.ToString(ForSetting.datetimefmt),
                                        System.DateTime.Now.ToString(ForSetting.datetimefmt),
                                        uploadlist[g].Replace("'", "''")
                                        );
                                    if (!ForDbHelper.ExecSqlCmd(sql))
                                    {
                                        this.Invoke((MethodInvoker)delegate
                                        {
                                            MessageBox.Show(this, "严重错误：0x1E20。请把错误详情告知瑞信，错误详情：" + ForDbHelper.DB_ERROR);
                                        });
                                        return ;
                                    }
                                }
                                                           
                                                                
                                this.Invoke((MethodInvoker)delegate
                                {
                                    // Progress shows how many of this dealer's selected rows have
                                    // been batched so far.
                                    this.pbStatus.Value = flag_for_sent_success_count;
                                });
                                // Short pause between batches.
                                Thread.Sleep(100);                            
                            }while(total_count - flag_for_sent_success_count >0);
                        }                
                    }
                }

                // Reached only when every dealer finished without an early return; rebuilding the
                // list shows the new counts before the success message.
                this.Invoke((MethodInvoker)delegate
                {
                    show_list();
                    MessageBox.Show("通知各发货点发货成功！");
                });
                    
            }
            catch (Exception ex)
            {
                // Any exception, including database or parse errors, is reported with the same
                // network message.
                this.Invoke((MethodInvoker)delegate
                {
                    MessageBox.Show(this, "请检查您的网络是否畅通，错误信息："+ex.Message);
                });
                
            }
            finally
            {
                // Runs on every exit path, including the early returns, so the button is
                // re-enabled and the bar reset.
                this.Invoke((MethodInvoker)delegate
                {
                    btnNoticePrint.Enabled = true;
                    this.pbStatus.Value = 0;
                });
            }
        }

        private void btnNoticePrint_Click(object sender, EventArgs e)
        {
            // The upload runs on its own thread so the form can keep handling messages during the
            // batch pauses and database calls. It hands each change to the controls, and each
            // message box, to this window's thread with Invoke.
            // The button is disabled while a run is in progress and re-enabled in finally, so
            // a second click cannot start another run at the same time.
            btnNoticePrint.Enabled = false;
            UploadThread = new Thread(RunUploadThread);
            UploadThread.Start();
               
        }

        private void NoticeJxsPrint_Load(object sender, EventArgs e)
        {
            // Fills the list when the form loads, which is what the upload later reads its counts
            // and limits from.
            show_list();
        }
        
    }

}
