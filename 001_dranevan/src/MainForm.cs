/*
 * Main window. Each button runs a factory that creates a form, and that form is shown as an owned,
 * modeless window; a null result opens nothing. The batch group first loads the selected batch
 * into the static ForDbHelper.VERIFY_verify_* objects and then opens the batch form, copying the
 * validity options into it at click time. The waybill button fills the static
 * ForDbHelper.NeedSend_Sales_* objects in the same way before getExpressFromSf opens. Load fills
 * the product-type and batch lists for the logged-in company.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace dranevan
{
    /// <summary>
    /// 主窗口：每个功能窗口一个按钮。
    /// </summary>
    public class MainForm : Form
    {
        private FlowLayoutPanel pnlButtons;
        /// <summary>
        /// Filled once at load with the distinct quan_type values for this company.
        /// </summary>
        private ComboBox cbQuanType;
        // 礼券批次：本公司的批次，激活时的有效期选项（截止日期、提货月份范围）
        private ComboBox cbPici;
        /// <summary>
        /// These checkboxes and pickers are read only when a batch button is clicked. Later changes
        /// do not reach forms that are already open.
        /// </summary>
        private CheckBox cbYxq, cbDateZone;
        private DateTimePicker dtpEndDate, dtpFromMonth, dtpToMonth;

        public MainForm()
        {
            this.pnlButtons = new FlowLayoutPanel();
            this.pnlButtons.Dock = DockStyle.Fill;
            this.pnlButtons.Padding = new Padding(8);
            this.Controls.Add(this.pnlButtons);
            this.ClientSize = new System.Drawing.Size(560, 360);
            this.StartPosition = FormStartPosition.CenterScreen;
            // The title shows the version and the logged-in company name.
            this.Text = "礼券提货管理 " + ForSetting.CurVersion + " - " + config_login.admin_login_name;

            AddButton("发送短信", delegate { return new SendSms(); });
            AddButton("上传运单号", delegate { return new UploadExpressNumberForm(); });
            AddButton("通知经销商打印", delegate { return new NoticeJxsPrint(); });
            // Each click reruns FillNeedSendSales, replacing the shared adapter and data set. The
            // form receives the number of rows loaded.
            AddButton("从顺丰获取运单号", delegate { getExpressFromSf f = new getExpressFromSf(); f.total_sf_amount = FillNeedSendSales(); return f; });
            // SfRoute 读发货窗口的发件人信息：发货窗口未打开过时照 dzxfh_Load 先取得
            AddButton("顺丰路由", delegate { dzxfh.companyinfo_ds = ForDbHelper.getDataSet("select * from companyinfo"); return new SfRoute(); });
            AddButton("订单查询", delegate { return new ListInfo(); });
            AddButton("修改发货点", delegate { return new ModifyFhd(); });
            AddButton("发货", delegate { return new dzxfh(); });
            AddButton("财务统计", delegate { return new caiwu(); });
            AddButton("修改订单", delegate { return new ModifyForm(); });
            AddButton("京东卡券监控管理", delegate { return new JD_Control(); });
            AddButton("上传数据到京东", delegate { return new UpDataToJD(); });

            // 产品重量：先选产品类型
            this.cbQuanType = new ComboBox();
            this.cbQuanType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbQuanType.Size = new System.Drawing.Size(160, 20);
            this.pnlButtons.Controls.Add(this.cbQuanType);
            // When no type is chosen the factory returns null, and AddButton then opens nothing.
            AddButton("产品重量", delegate
            {
                if (this.cbQuanType.Text == "")
                {
                    MessageBox.Show("请先选择产品类型！");
                    return null;
                }
                product_weight f = new product_weight();
                f.lq_type = this.cbQuanType.Text;
                return f;
            });

            GroupBox gbPici = new GroupBox();
            gbPici.Text = "礼券批次";
            gbPici.Dock = DockStyle.Bottom;
            gbPici.Height = 110;
            this.Controls.Add(gbPici);
            this.cbPici = new ComboBox();
            this.cbPici.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbPici.DropDown += delegate { FillPici(); };
            this.cbYxq = new CheckBox();
            this.cbYxq.Text = "有效期至";
            this.dtpEndDate = new DateTimePicker();
            this.cbDateZone = new CheckBox();
            this.cbDateZone.Text = "提货月份";
            this.dtpFromMonth = new DateTimePicker();
            this.dtpToMonth = new DateTimePicker();
            // The chained assignment gives all three pickers a custom format.
            this.dtpEndDate.Format = this.dtpFromMonth.Format = this.dtpToMonth.Format = DateTimePickerFormat.Custom;
            this.dtpEndDate.CustomFormat = ForSetting.datefmt;
            // The month pickers show only a four-digit year and a two-digit month.
            this.dtpFromMonth.CustomFormat = this.dtpToMonth.CustomFormat = "yyyy-MM";
            AddTo(gbPici, this.cbPici, 10, 20, 160);
            AddTo(gbPici, this.cbYxq, 180, 20, 80);
            AddTo(gbPici, this.dtpEndDate, 260, 20, 100);
            AddTo(gbPici, this.cbDateZone, 370, 20, 80);
            AddTo(gbPici, this.dtpFromMonth, 450, 20, 80);
            AddTo(gbPici, this.dtpToMonth, 450, 48, 80);
            AddPiciButton(gbPici, "批量激活", 10, delegate(string pici)
            {
                actionForm f = new actionForm();
                f.pici_name = pici;
                f.cbYxqChecked = cbYxq.Checked;
                // .Date drops the time of day, so only the calendar day is passed.
                f.EndDate = dtpEndDate.Value.Date;
                f.cbDateZoneChecked = cbDateZone.Checked;
                // Months are passed as "yyyy-MM" strings, matching what the pickers display.
                f.FromMonth = dtpFromMonth.Value.ToString("yyyy-MM");
                f.ToMonth = dtpToMonth.Value.ToString("yyyy-MM");
                return f;
            });
            AddPiciButton(gbPici, "批量关闭提货", 140, delegate(string pici)
            {
                ReAction f = new ReAction();
                f.pici_name = pici;
                f.cbYxqChecked = cbYxq.Checked;
                f.EndDate = dtpEndDate.Value.Date;
                f.cbDateZoneChecked = cbDateZone.Checked;
                f.FromMonth = dtpFromMonth.Value.ToString("yyyy-MM");
                f.ToMonth = dtpToMonth.Value.ToString("yyyy-MM");
                return f;
            });
            AddPiciButton(gbPici, "批次详情", 270, delegate(string pici)
            {
                ShowDetails f = new ShowDetails();
                f.pici = pici;
                // The details form gets the same DataSet that FillVerify has just filled for this
                // batch.
                f.DetailSet = ForDbHelper.VERIFY_verify_DS;
                return f;
            });
            this.Load += new EventHandler(this.MainForm_Load);
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // A null result leaves the type list empty without any message.
            DataSet ds = ForDbHelper.getParamDataSet("select distinct quan_type from zentelix_quan where recin_companyid=@p0", config_login.admin_login_name);
            if (ds != null)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    this.cbQuanType.Items.Add(row["quan_type"].ToString());
                }
            }
            // Batches are loaded at startup and reloaded again on each drop-down.
            FillPici();
        }

        private static void AddTo(Control parent, Control control, int x, int y, int width)
        {
            control.Location = new System.Drawing.Point(x, y);
            control.Width = width;
            parent.Controls.Add(control);
        }

        /// <summary>
        /// 批次按钮：先把所选批次的礼券读入 ForDbHelper.VERIFY_verify_*（激活和关闭提货通过它保存），再打开窗口
        /// </summary>
        private void AddPiciButton(GroupBox gb, string text, int x, Func<string, Form> create)
        {
            Button btn = new Button();
            btn.Text = text;
            btn.Size = new System.Drawing.Size(120, 30);
            btn.Click += delegate
            {
                // Nothing is loaded or opened until a batch is chosen.
                if (cbPici.SelectedItem == null)
                {
                    MessageBox.Show("请先选择批次！");
                    return;
                }
                // The form opens only if the batch loaded. A failure has already shown its
                // message.
                if (FillVerify(cbPici.SelectedItem.ToString()))
                {
                    create(cbPici.SelectedItem.ToString()).Show(this);
                }
            };
            AddTo(gb, btn, x, 70, 120);
        }

        /// <summary>
        /// 本公司 verify 表中的批次
        /// </summary>
        private void FillPici()
        {
            // Clear drops the selection, so it is saved here and assigned back after the refill.
            object sel = cbPici.SelectedItem;
            cbPici.Items.Clear();
            DataSet ds = ForDbHelper.getParamDataSet("select distinct verify_pici from verify where recin_companyid=@p0 order by verify_pici", config_login.admin_login_name);
            if (ds != null)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    cbPici.Items.Add(row["verify_pici"].ToString());
                }
            }
            cbPici.SelectedItem = sel;
        }

        /// <summary>
        /// 与 SendSms 填充 SMS_NeedSend_Sales_* 相同：select * 读取该批次的礼券到表 verify，SqlCommandBuilder 据此生成更新语句
        /// </summary>
        private bool FillVerify(string pici)
        {
            // A new DataSet and connection are made on every call, replacing the previous shared
            // objects.
            ForDbHelper.VERIFY_verify_DS = new DataSet();
            ForDbHelper.VERIFY_verify_Conn = new SqlConnection(ForSetting.db_constr);
            try
            {
                ForDbHelper.VERIFY_verify_DA = new SqlDataAdapter();
                ForDbHelper.VERIFY_verify_DA.SelectCommand = new SqlCommand("select * from verify where recin_companyid=@p0 and verify_pici=@p1", ForDbHelper.VERIFY_verify_Conn);
                ForDbHelper.VERIFY_verify_DA.SelectCommand.Parameters.AddWithValue("@p0", config_login.admin_login_name);
                ForDbHelper.VERIFY_verify_DA.SelectCommand.Parameters.AddWithValue("@p1", pici);
                // The command builder derives insert, update and delete commands from the select *
                // query. That only works when the result includes a primary key or unique column.
                ForDbHelper.VERIFY_verify_Builder = new SqlCommandBuilder(ForDbHelper.VERIFY_verify_DA);
                // Fill opens and closes the connection itself, and the rows land in a table named
                // "verify".
                ForDbHelper.VERIFY_verify_DA.Fill(ForDbHelper.VERIFY_verify_DS, "verify");
            }
            catch (Exception es)
            {
                MessageBox.Show("读取批次数据失败：" + es.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 取得本公司尚未分配运单号的订单（表 "sales"），getExpressFromSf 逐笔处理后用 ForDbHelper.UpdateSales 保存。
        /// </summary>
        private int FillNeedSendSales()
        {
            // Unlike FillVerify this has no try, so a database error propagates out of the
            // button's click handler.
            ForDbHelper.NeedSend_Sales_DS = new DataSet();
            ForDbHelper.NeedSend_Sales_Conn = new SqlConnection(ForSetting.db_constr);
            ForDbHelper.NeedSend_Sales_DA = new SqlDataAdapter();
            // sales_is_add_express=0 selects orders that have no waybill number yet.
            ForDbHelper.NeedSend_Sales_DA.SelectCommand = new SqlCommand("select * from sales where recin_companyid=@p0 and sales_is_add_express=0", ForDbHelper.NeedSend_Sales_Conn);
            // A null login name is sent as an empty string, so the parameter always has a value.
            ForDbHelper.NeedSend_Sales_DA.SelectCommand.Parameters.AddWithValue("@p0", config_login.admin_login_name ?? "");
            ForDbHelper.NeedSend_Sales_Builder = new SqlCommandBuilder(ForDbHelper.NeedSend_Sales_DA);
            ForDbHelper.NeedSend_Sales_DA.Fill(ForDbHelper.NeedSend_Sales_DS, "sales");
            return ForDbHelper.NeedSend_Sales_DS.Tables[0].Rows.Count;
        }

        private void AddButton(string text, Func<Form> create)
        {
            Button btn = new Button();
            btn.Text = text;
            btn.Size = new System.Drawing.Size(160, 40);
            btn.Click += delegate
            {
                // The factory runs on every click, so each click creates a new window.
                Form f = create();
                if (f != null)
                {
                    // Show(this) opens the window without blocking and makes this form its owner.
                    f.Show(this);
                }
            };
            this.pnlButtons.Controls.Add(btn);
        }
    }
}
