/*
 * Lets a user pick a JD shop, list its verified card numbers not yet sent to JD, and submit them
 * one by one with consecutive courier numbers. Load fills the shop list, and a click on a shop
 * copies its fields into read-only boxes. Query reads that shop's unsent cards into the card list.
 * Submit starts RunJd_Faka on a worker thread, which calls JdRecin.Jd_Fk for each card, flags
 * successes in the database and reports each result. FormClosing sets canStop so the worker stops
 * early and stops touching the window.
 */
using dranevan.Model;
namespace dranevan
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    public class UpDataToJD : Form
    {
        private Button btnQuery;
        private Button btnSubmitToJd;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private ComboBox cbExpress;
        private IContainer components = null;
        /// <summary>
        /// Written on the window's thread by FormClosing and read by the worker in RunJd_Faka and
        /// InvokeUnlessClosing; volatile so the worker sees the change without a lock.
        /// </summary>
        private volatile bool canStop;
        private DateTimePicker dtpFrom;
        private DateTimePicker dtpTo;
        /// <summary>
        /// Row counter shared by both list views and by every instance of this form. Load and each
        /// query reset it to 0, and the fill methods increment it before use, so numbering starts
        /// at 0001.
        /// </summary>
        private static int index = 0;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private ListView lvCardNo;
        private ListView lvJxs;
        private CheckBox lururq;
        private Thread SubmitToJdThread;
        private TextBox txtDplx;
        private TextBox txtDpid;
        private TextBox txtDpName;
        private TextBox txtFailedCard;
        private TextBox txtSeedExpressCode;
        private TextBox txtSjid;
        private TextBox txtSuccCard;

        public UpDataToJD()
        {
            this.InitializeComponent();
            // RunJd_Faka runs on a worker thread and reads these controls directly; its changes to
            // them, and its message boxes, go to this window's thread with Invoke. This setting
            // turns off the cross-thread check that would otherwise throw on the reads.
            Control.CheckForIllegalCrossThreadCalls = false;
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            if (this.txtDpid.Text == "")
            {
                MessageBox.Show("请先选择店铺");
            }
            else
            {
                // Filters by the merchant ID box, which lvJxs_Click fills together with the shop
                // ID box checked above.
                string cmdText = string.Format("select * from verify where verify_is_send_to_jd=0 and verify_jxs_id='{0}'", this.txtSjid.Text.Replace("'", "''"));
                if (this.lururq.Checked)
                {
                    if (this.dtpFrom.Value > this.dtpTo.Value)
                    {
                        MessageBox.Show("请选择正确的时间范围");
                        return;
                    }
                    // The upper bound moves one day on, so cards entered during the To day are
                    // included; with From and To on the same day, the query spans that day up to
                    // the start of the next.
                    cmdText = cmdText + string.Format(" and verify_date between #{0}# and #{1}#", this.dtpFrom.Value.ToShortDateString(), this.dtpTo.Value.AddDays(1.0).ToShortDateString());
                }
                DataSet dataSet = ForDbHelper.getDataSet(cmdText);
                // Each query replaces the list, so a card is listed and submitted once.
                this.lvCardNo.Items.Clear();
                if ((dataSet != null) && (dataSet.Tables[0].Rows.Count != 0))
                {
                    index = 0;
                    for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
                    {
                        this.fillCardNo(dataSet.Tables[0].Rows[i]["verify_barcode"].ToString());
                    }
                }
                else
                {
                    MessageBox.Show("该店铺没有未上传京东的卡号");
                }
            }
        }

        private void btnSubmitToJd_Click(object sender, EventArgs e)
        {
            // Before starting, the card list must be non-empty, a courier chosen, and the seed
            // courier number exactly 12 characters that parse as a long, because RunJd_Faka counts
            // up from it.
            if (this.lvCardNo.Items.Count == 0)
            {
                MessageBox.Show("请先查找出对应商家名下的卡号");
            }
            else if (this.cbExpress.Text == "")
            {
                MessageBox.Show("请先选择快递公司");
            }
            else if ((this.txtSeedExpressCode.Text == "") || (this.txtSeedExpressCode.Text.Length != 12) || !long.TryParse(this.txtSeedExpressCode.Text, out _))
            {
                MessageBox.Show("请输入正确的快递单号");
            }
            else
            {
                // Both buttons stay off while RunJd_Faka runs, so the list it walks is neither
                // queried again nor submitted a second time meanwhile.
                this.btnQuery.Enabled = false;
                this.btnSubmitToJd.Enabled = false;
                // The worker reads the list, courier and shop boxes directly. The buttons come
                // back on only when it walks the whole list or finds no JD settings.
                this.SubmitToJdThread = new Thread(new ThreadStart(this.RunJd_Faka));
                this.SubmitToJdThread.Start();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns the courier number after SeedCode, left-padded with zeros to 12 digits. Example:
        /// "000000000099" parses to 99, becomes 100 and then "100"; its 3 digits build the format
        /// "{0:D9}", which formats 0 as nine zeros, giving "000000000100". A result of 12 or more
        /// digits is returned as it is.
        /// </summary>
        public static string Gen_Next_Define_ExpressNumber(string SeedCode)
        {
            double number = double.Parse(SeedCode);
            number += 1.0;
            string digits = number.ToString();
            if (digits.Length < 12)
            {
                string format = "{" + string.Format("0:D{0}", 12 - digits.Length) + "}";
                return (string.Format(format, 0) + digits);
            }
            return digits;
        }

        private void lururq_CheckedChanged(object sender, EventArgs e)
        {
            this.dtpFrom.Enabled = this.lururq.Checked;
            this.dtpTo.Enabled = this.lururq.Checked;
        }

        /// <summary>
        /// Inserts at the top, so the last card added is listed first, and RunJd_Faka, which walks
        /// the list from the top, submits the cards in reverse query order.
        /// </summary>
        private void fillCardNo(string cardno)
        {
            ListViewItem item = new ListViewItem(new string[] { (++index).ToString("D4"), cardno });
            this.lvCardNo.Items.Insert(0, item);
        }

        /// <summary>
        /// The column order set here (type, merchant ID, shop ID, name) is what lvJxs_Click reads
        /// back by subitem index 1 to 4.
        /// </summary>
        private void fillLv(string dp_type, string sjid, string dpid, string dpname)
        {
            string[] items = new string[5];
            items[0] = (++index).ToString("D4");
            items[1] = dp_type;
            items[2] = sjid;
            items[3] = dpid;
            items[4] = dpname;
            ListViewItem item = new ListViewItem(items);
            this.lvJxs.Items.Insert(0, item);
        }

        private void InitializeComponent()
        {
            this.lvJxs = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader7 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader5 = new ColumnHeader();
            this.columnHeader6 = new ColumnHeader();
            this.label1 = new Label();
            this.txtDplx = new TextBox();
            this.label2 = new Label();
            this.txtSjid = new TextBox();
            this.dtpFrom = new DateTimePicker();
            this.label5 = new Label();
            this.lururq = new CheckBox();
            this.dtpTo = new DateTimePicker();
            this.btnQuery = new Button();
            this.lvCardNo = new ListView();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.cbExpress = new ComboBox();
            this.txtSeedExpressCode = new TextBox();
            this.label3 = new Label();
            this.label4 = new Label();
            this.btnSubmitToJd = new Button();
            this.txtDpid = new TextBox();
            this.txtDpName = new TextBox();
            this.txtSuccCard = new TextBox();
            this.txtFailedCard = new TextBox();
            this.label6 = new Label();
            this.label7 = new Label();
            base.SuspendLayout();
            this.lvJxs.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader7, this.columnHeader2, this.columnHeader5, this.columnHeader6 });
            this.lvJxs.FullRowSelect = true;
            this.lvJxs.GridLines = true;
            this.lvJxs.Location = new Point(12, 0x1c);
            this.lvJxs.Name = "lvJxs";
            this.lvJxs.Size = new Size(0x270, 0xa2);
            this.lvJxs.TabIndex = 12;
            this.lvJxs.UseCompatibleStateImageBehavior = false;
            this.lvJxs.View = System.Windows.Forms.View.Details;
            this.lvJxs.Click += new EventHandler(this.lvJxs_Click);
            this.columnHeader1.Text = "编号";
            this.columnHeader7.Text = "店铺类型";
            this.columnHeader7.Width = 100;
            this.columnHeader2.Text = "商家ID";
            this.columnHeader2.Width = 80;
            this.columnHeader5.Text = "店铺ID";
            this.columnHeader5.Width = 80;
            this.columnHeader6.Text = "店铺名称";
            this.columnHeader6.Width = 0xda;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x41, 12);
            this.label1.TabIndex = 13;
            this.label1.Text = "请选择店铺";
            this.txtDplx.Location = new Point(0x57, 0xc4);
            this.txtDplx.Name = "txtDplx";
            this.txtDplx.ReadOnly = true;
            this.txtDplx.Size = new Size(0x74, 0x15);
            this.txtDplx.TabIndex = 14;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(0x10, 0xc7);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x41, 12);
            this.label2.TabIndex = 15;
            this.label2.Text = "选中的店铺";
            this.txtSjid.Location = new Point(0xe8, 0xc4);
            this.txtSjid.Name = "txtSjid";
            this.txtSjid.ReadOnly = true;
            this.txtSjid.Size = new Size(0x74, 0x15);
            this.txtSjid.TabIndex = 0x10;
            this.dtpFrom.Enabled = false;
            this.dtpFrom.Location = new Point(0x77, 0xdf);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new Size(140, 0x15);
            this.dtpFrom.TabIndex = 0x25;
            this.label5.AutoSize = true;
            this.label5.Location = new Point(0x117, 0xe5);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x11, 12);
            this.label5.TabIndex = 0x27;
            this.label5.Text = "到";
            this.lururq.AutoSize = true;
            this.lururq.Location = new Point(0x33, 0xe3);
            this.lururq.Name = "lururq";
            this.lururq.Size = new Size(0x48, 0x10);
            this.lururq.TabIndex = 0x24;
            this.lururq.Text = "录入日期";
            this.lururq.UseVisualStyleBackColor = true;
            this.lururq.CheckedChanged += new EventHandler(this.lururq_CheckedChanged);
            this.dtpTo.Enabled = false;
            this.dtpTo.Location = new Point(0x13a, 0xe1);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new Size(0x70, 0x15);
            this.dtpTo.TabIndex = 0x26;
            this.btnQuery.Location = new Point(450, 0xe3);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new Size(0x4b, 0x17);
            this.btnQuery.TabIndex = 40;
            this.btnQuery.Text = "查询";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new EventHandler(this.btnQuery_Click);
            this.lvCardNo.Columns.AddRange(new ColumnHeader[] { this.columnHeader3, this.columnHeader4 });
            this.lvCardNo.FullRowSelect = true;
            this.lvCardNo.GridLines = true;
            this.lvCardNo.Location = new Point(0x12, 0x125);
            this.lvCardNo.Name = "lvCardNo";
            this.lvCardNo.Size = new Size(0xac, 0xa2);
            this.lvCardNo.TabIndex = 0x29;
            this.lvCardNo.UseCompatibleStateImageBehavior = false;
            this.lvCardNo.View = System.Windows.Forms.View.Details;
            this.columnHeader3.Text = "编号";
            this.columnHeader4.Text = "卡号";
            this.columnHeader4.Width = 100;
            this.cbExpress.FormattingEnabled = true;
            this.cbExpress.Items.AddRange(new object[] { "圆通快递", "申通快递", "中通快递" });
            this.cbExpress.Location = new Point(0xc6, 0x13f);
            this.cbExpress.Name = "cbExpress";
            this.cbExpress.Size = new Size(0x87, 20);
            this.cbExpress.TabIndex = 0x2a;
            this.txtSeedExpressCode.Location = new Point(0xc6, 0x165);
            this.txtSeedExpressCode.Name = "txtSeedExpressCode";
            this.txtSeedExpressCode.Size = new Size(0x87, 0x15);
            this.txtSeedExpressCode.TabIndex = 0x2b;
            this.txtSeedExpressCode.TextChanged += new EventHandler(this.txtSeedExpressCode_TextChanged);
            this.label3.AutoSize = true;
            this.label3.Location = new Point(0xc4, 0x130);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x35, 12);
            this.label3.TabIndex = 0x2c;
            this.label3.Text = "选择快递";
            this.label4.AutoSize = true;
            this.label4.Location = new Point(0xc4, 0x156);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x71, 12);
            this.label4.TabIndex = 0x2d;
            this.label4.Text = "添加第一个快递单号";
            this.label4.Click += new EventHandler(this.label4_Click);
            this.btnSubmitToJd.Location = new Point(0xc6, 0x19b);
            this.btnSubmitToJd.Name = "btnSubmitToJd";
            this.btnSubmitToJd.Size = new Size(0x87, 0x17);
            this.btnSubmitToJd.TabIndex = 0x2e;
            this.btnSubmitToJd.Text = "提交给京东";
            this.btnSubmitToJd.UseVisualStyleBackColor = true;
            this.btnSubmitToJd.Click += new EventHandler(this.btnSubmitToJd_Click);
            this.txtDpid.Location = new Point(0x179, 0xc4);
            this.txtDpid.Name = "txtDpid";
            this.txtDpid.ReadOnly = true;
            this.txtDpid.Size = new Size(0x74, 0x15);
            this.txtDpid.TabIndex = 0x2f;
            this.txtDpName.Location = new Point(0x20a, 0xc4);
            this.txtDpName.Name = "txtDpName";
            this.txtDpName.ReadOnly = true;
            this.txtDpName.Size = new Size(0x74, 0x15);
            this.txtDpName.TabIndex = 0x30;
            this.txtSuccCard.Location = new Point(0x184, 0x130);
            this.txtSuccCard.Multiline = true;
            this.txtSuccCard.Name = "txtSuccCard";
            this.txtSuccCard.Size = new Size(160, 60);
            this.txtSuccCard.TabIndex = 0x31;
            this.txtFailedCard.Location = new Point(0x184, 0x17d);
            this.txtFailedCard.Multiline = true;
            this.txtFailedCard.Name = "txtFailedCard";
            this.txtFailedCard.Size = new Size(160, 60);
            this.txtFailedCard.TabIndex = 50;
            this.label6.AutoSize = true;
            this.label6.Location = new Point(0x182, 0x121);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x59, 12);
            this.label6.TabIndex = 0x33;
            this.label6.Text = "上传成功的卡号";
            this.label7.AutoSize = true;
            this.label7.Location = new Point(0x182, 0x16e);
            this.label7.Name = "label7";
            this.label7.Size = new Size(0x59, 12);
            this.label7.TabIndex = 0x34;
            this.label7.Text = "上传失败的卡号";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x288, 0x1d3);
            base.Controls.Add(this.label7);
            base.Controls.Add(this.label6);
            base.Controls.Add(this.txtFailedCard);
            base.Controls.Add(this.txtSuccCard);
            base.Controls.Add(this.txtDpName);
            base.Controls.Add(this.txtDpid);
            base.Controls.Add(this.btnSubmitToJd);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.txtSeedExpressCode);
            base.Controls.Add(this.cbExpress);
            base.Controls.Add(this.lvCardNo);
            base.Controls.Add(this.btnQuery);
            base.Controls.Add(this.dtpFrom);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.lururq);
            base.Controls.Add(this.dtpTo);
            base.Controls.Add(this.txtSjid);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.txtDplx);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.lvJxs);
            base.Name = "UpDataToJD";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "上传数据到京东";
            base.FormClosing += new FormClosingEventHandler(this.UpDataToJD_FormClosing);
            base.Load += new EventHandler(this.UpDataToJD_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void label4_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// btnQuery_Click and RunJd_Faka take the shop's merchant ID, name and type from these
        /// boxes, not from the list.
        /// </summary>
        private void lvJxs_Click(object sender, EventArgs e)
        {
            this.txtDplx.Text = this.lvJxs.SelectedItems[0].SubItems[1].Text.ToString();
            this.txtSjid.Text = this.lvJxs.SelectedItems[0].SubItems[2].Text.ToString();
            this.txtDpid.Text = this.lvJxs.SelectedItems[0].SubItems[3].Text.ToString();
            this.txtDpName.Text = this.lvJxs.SelectedItems[0].SubItems[4].Text.ToString();
        }

        /// <summary>
        /// Runs a change to this window's controls, or a message box, on the window's own thread.
        /// Once FormClosing has set canStop the window is going away, and nothing is run.
        /// </summary>
        private void InvokeUnlessClosing(MethodInvoker action)
        {
            if (!this.canStop)
            {
                base.Invoke(action);
            }
        }

        private void RunJd_Faka()
        {
            // Without settings nothing is sent, and the buttons are turned back on.
            jd_setting jdSetting = ForDbHelper.get_jd_setting();
            if (jdSetting == null)
            {
                this.InvokeUnlessClosing(delegate
                {
                    this.btnQuery.Enabled = true;
                    this.btnSubmitToJd.Enabled = true;
                    MessageBox.Show("请先配置京东的发货数据");
                });
            }
            else
            {
                string access_token = jdSetting.access_token;
                string nextExpressCode = this.txtSeedExpressCode.Text;
                string token_id = "";
                string appKey = jdSetting.app_key;
                string appSecret = jdSetting.app_secret;
                string shangjiaId = this.txtSjid.Text;
                string dianpuName = this.txtDpName.Text;
                string dianpuType = (this.txtDplx.Text == "POP") ? "1" : "2";
                string saleType = "1";
                string outOrderNo = "";
                // Checked before each card: once the window is closing, the loop ends without
                // sending more, and the final Invoke below is skipped as well.
                for (int i = 0; i < this.lvCardNo.Items.Count; i++)
                {
                    if (this.canStop)
                    {
                        this.lvCardNo.Items.Clear();
                        break;
                    }
                    string cardNum = this.lvCardNo.Items[i].SubItems[1].Text.ToString();
                    string expressName = this.cbExpress.Text;
                    string expressCode = nextExpressCode;
                    // Each card takes the current number, and the next is derived for the
                    // following card; with seed 000000000100 the cards get …100, …101 and …102 in
                    // list order.
                    nextExpressCode = Gen_Next_Define_ExpressNumber(nextExpressCode);
                    string outTradeNo = DateTime.Now.ToString("yyyyMMddHHmmssffff");
                    string sign = "YOUR_SIGN";
                    string remark = "";
                    string shopName = this.txtDpName.Text;
                    string mobile = "13800000000";
                    // token_id is passed by reference, so a value the call sets carries into the
                    // calls for the following cards.
                    jd_faka faka = JdRecin.Jd_Fk(ref token_id, appKey, access_token, appSecret, shangjiaId, dianpuName, dianpuType, saleType, cardNum, expressName, expressCode, outOrderNo, outTradeNo, sign, remark, shopName, mobile);
                    // A missing response ends the whole run before the list is cleared, and the
                    // buttons stay off as the message asks for the window to be opened again.
                    // Earlier successes are already flagged, so a new query will not return them.
                    if (faka.jingdong_virtual_crabCoupon_getcoupon_responce == null)
                    {
                        this.InvokeUnlessClosing(delegate
                        {
                            MessageBox.Show("京东服务器内部发生错误，提交数据给京东失败，请关闭主窗口后重新打开，再次提交即可");
                        });
                        return;
                    }
                    // A failed card keeps its flag at 0, so the next query returns it again.
                    if (faka.jingdong_virtual_crabCoupon_getcoupon_responce.getCoupon_result.success)
                    {
                        string sqlStr = string.Format("update verify set verify_is_send_to_jd=1,verify_sendtojd_date='{0}' where verify_barcode='{1}'", DateTime.Now.ToString(), cardNum.Replace("'", "''"));
                        ForDbHelper.ExecSqlCmd(sqlStr);
                        this.InvokeUnlessClosing(delegate
                        {
                            this.txtSuccCard.Text = this.txtSuccCard.Text + cardNum + "\r\n";
                        });
                    }
                    else
                    {
                        this.InvokeUnlessClosing(delegate
                        {
                            this.txtFailedCard.Text = this.txtFailedCard.Text + cardNum + "\r\n";
                        });
                    }
                }
                // Reached after the whole list is walked. Emptying the list keeps it from being
                // submitted twice.
                this.InvokeUnlessClosing(delegate
                {
                    this.lvCardNo.Items.Clear();
                    this.btnQuery.Enabled = true;
                    this.btnSubmitToJd.Enabled = true;
                });
            }
        }

        private void txtSeedExpressCode_TextChanged(object sender, EventArgs e)
        {
        }

        private void UpDataToJD_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.canStop = true;
        }

        /// <summary>
        /// Type 1 becomes POP, type 2 its second label, and any other value the unknown label.
        /// </summary>
        private void UpDataToJD_Load(object sender, EventArgs e)
        {
            string cmdText = string.Format("select * from zentelix_jxs where jxs_which_jd_type>0");
            DataSet dataSet = ForDbHelper.getDataSet(cmdText);
            if ((dataSet != null) && (dataSet.Tables[0].Rows.Count != 0))
            {
                index = 0;
                for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
                {
                    string jdType = dataSet.Tables[0].Rows[i]["jxs_which_jd_type"].ToString();
                    if (jdType == "1")
                    {
                        jdType = "POP";
                    }
                    else if (jdType == "2")
                    {
                        jdType = "自营";
                    }
                    else
                    {
                        jdType = "未知";
                    }
                    this.fillLv(jdType, dataSet.Tables[0].Rows[i]["jxs_jd_sjid"].ToString(), dataSet.Tables[0].Rows[i]["jxs_jd_dpid"].ToString(), dataSet.Tables[0].Rows[i]["jxs_jd_dpname"].ToString());
                }
            }
        }
    }
}
