/*
 * Loads one company's sales rows for a range of print dates, shows them in the list, and sends
 * their express numbers to the zentelix.mfc web service in batches of 20 on a background thread.
 * btnQuery_Click fills the DataSet, adapter and command builder held in ForDbHelper and fills
 * lvPrint from that DataSet. btnUpload_Click then builds express_list from the list rows and
 * starts RunUploadExpress. The thread marks the accepted rows in that same DataSet and passes it
 * to ForDbHelper.Update_UPLOAD_EXPRESS_Sales. A query must therefore run before an upload, and the
 * list and DataSet must come from the same query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Windows.Forms;

namespace dranevan
{
    public partial class UploadExpressNumberForm : Form
    {
        /// <summary>
        /// A new thread is created for each upload click. The field keeps only the most recent one.
        /// </summary>
        private Thread  UploadExpressThread;

        /// <summary>
        /// Filled on the window's thread by btnUpload_Click and read by the upload thread. Each
        /// entry pairs a sales_guid with a number-and-company string.
        /// </summary>
        private List<uploadexpress> express_list = new List<uploadexpress>();
        private List<uploadexpress> express_list_with_express_company_name = new List<uploadexpress>();

        public UploadExpressNumberForm()
        {
            this.InitializeComponent();
            // This setting is static and process-wide. The upload thread hands each change to the
            // buttons, progress bar and list, and each message box, to this window's thread with
            // Invoke.
            Control.CheckForIllegalCrossThreadCalls = false;
        }

        /// <summary>
        /// The ten strings become the ten columns in designer order. btnUpload_Click later reads
        /// index 1 (express number), 8 (guid) and 9 (express company) by position, so this order
        /// must match those indexes.
        /// </summary>
        private void fillList(string id, string express_number, string print_date, 
            string cardnumber,  string ordername, string orderphone, string orderaddress, 
            string product_type, string guid,string which_express_company)
        {
            ListViewItem item = new ListViewItem(new string[]{ id, 
                express_number, 
                print_date, 
                cardnumber,
                ordername, 
                orderphone,
                orderaddress, 
                product_type,
                guid,
                which_express_company});

            // Inserting at index 0 reverses the DataSet order. With three rows, the top line shows
            // number "3" and the bottom line shows "1".
            lvPrint.Items.Insert(0, item);

        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            // The list, the shared table and the DataSet are all reset before the date check. A
            // rejected range therefore leaves nothing to upload.
            lvPrint.Items.Clear();
            ForDbHelper.UPLOAD_EXPRESS_sales_dt.Clear();
            ForDbHelper.UPLOAD_EXPRESS_NeedSend_Sales_DS = new DataSet();

            // Only the date parts are compared, so the same day in both pickers is accepted
            // whatever the times are.
            if (dtpDayFrom.Value.Date > dtpDayTo.Value.Date)
            {
                MessageBox.Show("请选择正确的时间段！");
                return;
            }

            string sql_cmd = "";
            // When the box is unchecked, only rows with sales_is_uploadexpress=0 are returned.
            // When it is checked, rows already uploaded are listed again. In both cases the end
            // bound is the day after dtpDayTo with "<", so the end day is included. For example, a
            // range of the 3rd to the 5th gives >= 3rd and < 6th.
            if (cbReUpload.Checked)
                sql_cmd = String.Format("select * from sales where recin_companyid=@companyid and sales_print_date>=#{0}# and sales_print_date<#{1}#", 
                        dtpDayFrom.Value.ToString(ForSetting.datefmt),
                        dtpDayTo.Value.AddDays(1).ToString(ForSetting.datefmt));
            else
                sql_cmd = String.Format("select * from sales where recin_companyid=@companyid and sales_print_date>=#{0}# and sales_print_date<#{1}# and sales_is_uploadexpress=0", 
                    dtpDayFrom.Value.ToString(ForSetting.datefmt),
                    dtpDayTo.Value.AddDays(1).ToString(ForSetting.datefmt));
            
            // The '#' markers around the formatted dates become single quotes, which makes them
            // SQL string literals.
            sql_cmd = sql_cmd.Replace('#', '\'');

            // The connection is stored in the shared ForDbHelper field and is disposed when this
            // block ends. The adapter and builder stay in ForDbHelper after this method returns.
            using (ForDbHelper.UPLOAD_EXPRESS_NeedSend_Sales_Conn = new SqlConnection(ForSetting.db_constr))
            {
                try
                {
                    ForDbHelper.UPLOAD_EXPRESS_NeedSend_Sales_DA = new SqlDataAdapter();
                    ForDbHelper.UPLOAD_EXPRESS_NeedSend_Sales_DA.SelectCommand = new SqlCommand(sql_cmd, ForDbHelper.UPLOAD_EXPRESS_NeedSend_Sales_Conn);
                    // A null login name is sent as an empty string, so the parameter always has a
                    // value.
                    ForDbHelper.UPLOAD_EXPRESS_NeedSend_Sales_DA.SelectCommand.Parameters.AddWithValue("@companyid", config_login.admin_login_name ?? "");
                    // The builder derives insert, update and delete commands from this
                    // single-table select. The later write-back of the marked rows goes through
                    // this adapter.
                    ForDbHelper.UPLOAD_EXPRESS_NeedSend_Sales_Builder = new SqlCommandBuilder(ForDbHelper.UPLOAD_EXPRESS_NeedSend_Sales_DA);

                    ForDbHelper.UPLOAD_EXPRESS_NeedSend_Sales_Conn.Open();
                    ForDbHelper.UPLOAD_EXPRESS_NeedSend_Sales_DA.Fill(ForDbHelper.UPLOAD_EXPRESS_NeedSend_Sales_DS, "sales");
                }
                catch (Exception err)
                {
                    // On failure the message is stored in DB_ERROR and shown, and the list stays empty.
                    ForDbHelper.DB_ERROR = err.Message;
                    MessageBox.Show("错误信息：" + ForDbHelper.DB_ERROR);
                    return;
                }
                finally
                {
                    if (ForDbHelper.UPLOAD_EXPRESS_NeedSend_Sales_Conn.State != ConnectionState.Closed)
                        ForDbHelper.UPLOAD_EXPRESS_NeedSend_Sales_Conn.Close();
                }

                // The DataSet was just created at the start of this method, so the null check
                // always passes here. Tables[0] is the "sales" table that Fill creates.
                if (ForDbHelper.UPLOAD_EXPRESS_NeedSend_Sales_DS != null && ForDbHelper.UPLOAD_EXPRESS_NeedSend_Sales_DS.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ForDbHelper.UPLOAD_EXPRESS_NeedSend_Sales_DS.Tables[0].Rows.Count; i++)
                    {
                        // The row number starts at 1 and follows the DataSet order. The column
                        // names read here must exist in the sales table, or the indexer throws.
                        fillList((i+1).ToString(),
                            ForDbHelper.UPLOAD_EXPRESS_NeedSend_Sales_DS.Tables[0].Rows[i]["sales_express_number"].ToString(),
                            ForDbHelper.UPLOAD_EXPRESS_NeedSend_Sales_DS.Tables[0].Rows[i]["sales_print_date"].ToString(),
                            ForDbHelper.UPLOAD_EXPRESS_NeedSend_Sales_DS.Tables[0].Rows[i]["sales_orderinfo_ewm"].ToString(),
                            ForDbHelper.UPLOAD_EXPRESS_NeedSend_Sales_DS.Tables[0].Rows[i]["sales_oderinfo_user"].ToString(),
                            ForDbHelper.UPLOAD_EXPRESS_NeedSend_Sales_DS.Tables[0].Rows[i]["sales_orderinfo_phone"].ToString(),
                            ForDbHelper.UPLOAD_EXPRESS_NeedSend_Sales_DS.Tables[0].Rows[i]["sales_orderinfo_address"].ToString(),
                            ForDbHelper.UPLOAD_EXPRESS_NeedSend_Sales_DS.Tables[0].Rows[i]["sales_orderinfo_type"].ToString(),
                            ForDbHelper.UPLOAD_EXPRESS_NeedSend_Sales_DS.Tables[0].Rows[i]["sales_guid"].ToString(),
                            ForDbHelper.UPLOAD_EXPRESS_NeedSend_Sales_DS.Tables[0].Rows[i]["sales_express_company"].ToString());
                    }

                }
                else
                    MessageBox.Show("没有要上传的运单号");
            }
        }

        /// <summary>
        /// Uses the same batching as RunUploadExpress. The difference is that each accepted batch
        /// is marked at once with an UPDATE through ForDbHelper.ExecSqlCmd. Nothing is written to
        /// the DataSet, so after a failure the earlier batches are already marked in the database.
        /// </summary>
        private void RunUploadExpressWithExpressCompanyName()
        {
            try
            {
                // The query stays off while the upload marks rows of the loaded DataSet.
                this.Invoke((MethodInvoker)delegate
                {
                    btnUpload.Enabled = false;
                    btnQuery.Enabled = false;
                });
                zentelix.mfc ws_zentelix = new zentelix.mfc();
            
                string upload_str = "";
                // Records sent per web-service call. For example, 45 records go out as 20, 20 and
                // 5, and next moves to 20, 40 and 45.
                int unit_submit_count = 20;

                int total_count = express_list.Count;
                int next = 0;
                List<string> batch_guids = new List<string>();
                do
                {
                    batch_guids.Clear();
                    upload_str = "";

                    // The test is strictly greater. With exactly 40 records, the second pass goes
                    // to the else branch with remain 20, and the loop then ends.
                    if (total_count - next > unit_submit_count)
                    {
                        for (int j = 0; j < unit_submit_count; j++)
                        {
                            batch_guids.Add(express_list[next].guid);
                            // Each record is guid, a column separator, then the express number.
                            // The express number already holds number, separator and company
                            // (built in btnUpload_Click), so each record has three fields.
                            upload_str += express_list[next].guid + ForSetting.upload_express_col_seprater
                                + express_list[next].expressnumber + ForSetting.upload_express_rd_seprater;
                            next++;
                        }
                    }
                    else
                    {
                        int remain = total_count - next;
                        for (int j = 0; j < remain; j++)
                        {
                            batch_guids.Add(express_list[next].guid);
                            upload_str += express_list[next].guid + ForSetting.upload_express_col_seprater
                                + express_list[next].expressnumber + ForSetting.upload_express_rd_seprater;
                            next++;
                        }
                    }

                    Random rd = new Random();
                    
                    // The payload is joined with col_seprater: a prefix of 6 to 11 hex characters
                    // (the upper bound of Next is exclusive) taken from a new GUID, two fixed
                    // words, the login name and the records. The whole payload is then passed
                    // through ForSetting.EncodeString with the key shown.
                    bool result = ws_zentelix.V50(ForSetting.EncodeString("e$2T", Guid.NewGuid().ToString("N").Substring(0, rd.Next(6, 12)) + ForSetting.col_seprater + 
                        "jordan" + ForSetting.col_seprater + "lee" + ForSetting.col_seprater + config_login.admin_login_name +
                        ForSetting.col_seprater + upload_str));

                    if (!result)
                    {
                        this.Invoke((MethodInvoker)delegate
                        {
                            MessageBox.Show(this, "快递单号上传失败，请稍后尝试重新上传，谢谢！");
                        });
                        return;
                    }

                    for (int k = 0; k < batch_guids.Count; k++)
                    {
                        string sql_cmd = "";
                        // The upload time is formatted with ForSetting.datetimefmt.
                        // RunUploadExpress uses DateTime.ToString() in the current culture
                        // instead.
                        sql_cmd = String.Format("update sales set sales_is_uploadexpress=1,sales_uploadexpress_date='{0}' where sales_guid='{1}'",
                            System.DateTime.Now.ToString(ForSetting.datetimefmt), batch_guids[k]);
                        // If any row update fails, the run stops. Later rows of this batch and all
                        // later batches stay unmarked, even though the service already accepted
                        // this batch.
                        if (!ForDbHelper.ExecSqlCmd(sql_cmd))
                        {
                            this.Invoke((MethodInvoker)delegate
                            {
                                MessageBox.Show(this, "严重错误：0x1E20。请把错误详情告知瑞信，错误详情：" + ForDbHelper.DB_ERROR);
                            });
                            return;
                        }

                    }

                    this.Invoke((MethodInvoker)delegate
                    {
                        // next never goes past express_list.Count. That count is at most the
                        // number of list rows, which btnUpload_Click set as Maximum, so the value
                        // stays in range.
                        pbUploadExpressNumber.Value = next;
                    });
                    Thread.Sleep(100);
                } while (total_count - next > 0);

                this.Invoke((MethodInvoker)delegate
                {
                    // Only the list is cleared; the DataSet keeps the marked rows. Uploading again
                    // needs a new query first, because btnUpload_Click refuses an empty list.
                    lvPrint.Items.Clear();
                    MessageBox.Show(this, "您好，快递单号提交成功！");
                    pbUploadExpressNumber.Value = 0;
                });

            }
            catch (Exception ee)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    MessageBox.Show(this, "请检查您的网络是否畅通，错误信息：" + ee.Message);
                });
            }
            finally
            {
                // Whatever the outcome, upload and query are free again when the run ends.
                this.Invoke((MethodInvoker)delegate
                {
                    btnUpload.Enabled = true;
                    btnQuery.Enabled = true;
                });
            }

        }

        private void RunUploadExpress()
        {
            try
            {
                // The query stays off while the upload marks rows of the loaded DataSet.
                this.Invoke((MethodInvoker)delegate
                {
                    btnUpload.Enabled = false;
                    btnQuery.Enabled = false;
                });
                zentelix.mfc ws_zentelix = new zentelix.mfc();

                string upload_str = "";
                int unit_submit_count = 20;

                // If express_list is empty, the do-while still runs once, with remain 0, and calls
                // the service with no records.
                int total_count = express_list.Count;
                int next = 0;
                List<string> batch_guids = new List<string>();
                do
                {
                    batch_guids.Clear();
                    upload_str = "";

                    if (total_count - next > unit_submit_count)
                    {
                        for (int j = 0; j < unit_submit_count; j++)
                        {
                            batch_guids.Add(express_list[next].guid);
                            upload_str += express_list[next].guid + ForSetting.upload_express_col_seprater
                                + express_list[next].expressnumber + ForSetting.upload_express_rd_seprater;
                            next++;
                        }
                    }
                    else
                    {
                        int remain = total_count - next;
                        for (int j = 0; j < remain; j++)
                        {
                            batch_guids.Add(express_list[next].guid);
                            upload_str += express_list[next].guid + ForSetting.upload_express_col_seprater
                                + express_list[next].expressnumber + ForSetting.upload_express_rd_seprater;
                            next++;
                        }
                    }

                    Random rd = new Random();
                    bool result = ws_zentelix.V50(ForSetting.EncodeString("e$2T", Guid.NewGuid().ToString("N").Substring(0, rd.Next(6, 12)) + ForSetting.col_seprater + 
                        "jordan" + ForSetting.col_seprater + "lee" + ForSetting.col_seprater + config_login.admin_login_name +
                        ForSetting.col_seprater + upload_str));

                    // A rejected batch ends the run here. The batches already accepted are written
                    // back first, so they are marked uploaded in the database.
                    if (!result)
                    {
                        ForDbHelper.Update_UPLOAD_EXPRESS_Sales();
                        this.Invoke((MethodInvoker)delegate
                        {
                            MessageBox.Show(this, "快递单号上传失败，请稍后尝试重新上传，谢谢！");
                        });
                        return;
                    }

                    for (int k = 0; k < batch_guids.Count; k++)
                    {
                        // Rows are found by sales_guid in the table loaded by the last query. A
                        // guid with no match is skipped silently, and only the first match is
                        // marked.
                        DataRow[] guid_rows = ForDbHelper.UPLOAD_EXPRESS_NeedSend_Sales_DS.Tables[0].Select(String.Format("sales_guid='{0}'", batch_guids[k]));
                        if (guid_rows.Length > 0)
                        {
                            guid_rows[0]["sales_is_uploadexpress"] = 1;
                            // The column is given the current-culture text of the current time.
                            guid_rows[0]["sales_uploadexpress_date"] = System.DateTime.Now.ToString();
                        }
                    }

                    this.Invoke((MethodInvoker)delegate
                    {
                        pbUploadExpressNumber.Value = next;
                    });
                    Thread.Sleep(100);
                } while (total_count - next > 0);


                // Runs only after every batch has been accepted. It passes all rows marked in the
                // loop to ForDbHelper in one call.
                ForDbHelper.Update_UPLOAD_EXPRESS_Sales();

                this.Invoke((MethodInvoker)delegate
                {
                    lvPrint.Items.Clear();
                    MessageBox.Show(this, "您好，快递单号提交成功！");
                    pbUploadExpressNumber.Value = 0;
                });

            }
            catch (Exception ee)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    MessageBox.Show(this, "请检查您的网络是否畅通，错误信息："+ee.Message);
                });
            }
            finally
            {
                // Whatever the outcome, upload and query are free again when the run ends.
                this.Invoke((MethodInvoker)delegate
                {
                    btnUpload.Enabled = true;
                    btnQuery.Enabled = true;
                });
            }

        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            // An empty list means no query has run yet, or the last upload finished and cleared
            // it.
            if (this.lvPrint.Items.Count <= 0)
            {
                MessageBox.Show("您好，请先查找出需要上传快递单号的订单记录");
                return;
            }

            int nTotalCount = this.lvPrint.Items.Count;
            try
            {
                express_list.Clear();

                for (int i = 0; i < nTotalCount; i++)
                {
                    // Rows with an empty express number are left out, so express_list can be
                    // shorter than the list. The progress bar may then stop below its Maximum.
                    if (lvPrint.Items[i].SubItems[1].Text != "")
                    {
                        uploadexpress express = new uploadexpress();
                        express.guid = lvPrint.Items[i].SubItems[8].Text;
                        // The company column (index 9) is joined to the number with the same
                        // column separator used between guid and number.
                        express.expressnumber = lvPrint.Items[i].SubItems[1].Text + ForSetting.upload_express_col_seprater + lvPrint.Items[i].SubItems[9].Text;
                        express_list.Add(express);
                    }
                }

                // The Maximum is set on the window's thread before the worker starts, because the
                // worker only ever sets Value.
                pbUploadExpressNumber.Maximum = nTotalCount;
                UploadExpressThread = new Thread(new ThreadStart(RunUploadExpress));
                UploadExpressThread.Start();
            }
            catch (Exception ee)
            {
                MessageBox.Show("错误信息："+ee.Message);
            }

       }

        private void UploadExpressNumberForm_Load(object sender, EventArgs e)
        {
            // The shared table must exist before the first query, because btnQuery_Click clears
            // it. Load runs before any button can be clicked.
            ForDbHelper.UPLOAD_EXPRESS_sales_dt = ForDbHelper.CreateSalesTable();
        }

    }
}
