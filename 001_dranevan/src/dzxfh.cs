/*
 * Prints shipping waybills for orders in the sales table, assigns waybill numbers from the
 * local_express pool to orders that lack one, and lists what was printed today. For printing, a
 * first number and a count are expanded by Bat_CheckRun into one row per consecutive number,
 * stored in the shared field SF_dt. Each row then fills the free variables of a LabelManager2
 * label file, prints one copy and marks the matching sales rows as printed. printSF_PrintPage is a
 * PrintDocument page handler that draws the same data at fixed coordinates, walking SF_dt through
 * SF_CurrentPage up to SF_PageCount. Both print paths read sender details from companyinfo_ds,
 * which dzxfh_Load fills. FitRepeatSf and New_FitSf assign pool numbers to orders due before the
 * GetTomorrow bound.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using System.Security.Cryptography;

using System.ServiceModel;
using System.Management;



using LabelManager2;

namespace dranevan
{
    public partial class dzxfh : System.Windows.Forms.Form
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a single-quoted SQL literal, and
        /// turns null into an empty string; for example O'Neil becomes O''Neil.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        #region SF单号
        /// <summary>
        /// Each call draws one waybill for SF_dt.Rows[SF_CurrentPage], marks that order printed,
        /// then advances SF_CurrentPage. It asks for another page while the index is still below
        /// SF_PageCount, so both fields must be set before printing starts.
        /// </summary>
        private void printSF_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
        {
            Font _font = new Font("宋体", 9, System.Drawing.FontStyle.Regular);
            Font font2 = new Font("宋体", 12, System.Drawing.FontStyle.Regular);
            Font font_bold = new Font("宋体", 13, System.Drawing.FontStyle.Bold);
            Font font_reg = new Font("宋体", 13, System.Drawing.FontStyle.Regular);


            System.Drawing.Brush myBrush = new SolidBrush(Color.Black);
            Pen myPen = new Pen(Color.Black);

            Point pt = new Point(10, 10);

            // Shifts most fields up by 20 plus setting_offset_pix pixels; with setting_offset_pix
            // 5 the offset is 25, so a field placed at y=120 is drawn at y=95.
            int offset = 20 + (int)setting_offset_pix;

            try
            {
                // yuyuan no.
                string content;
                // The express number sits at a fixed position and is not moved by the offset.
                pt = new Point(170, 30);
                content = "快递单号:" + SF_dt.Rows[SF_CurrentPage]["sales_express_number"].ToString();
                ev.Graphics.DrawString(content, _font, myBrush, pt);

                // jijian no.
                pt = new Point(95, 120 - offset);
                // Sender fields always come from the first row of companyinfo_ds.
                content = companyinfo_ds.Tables[0].Rows[0]["companyinfo_ca"].ToString();
                ev.Graphics.DrawString(content, _font, myBrush, pt);
                // mark
                pt = new Point(560, 130 - offset);
                content = "√";
                ev.Graphics.DrawString(content, font_bold, myBrush, pt);


                // jijian user name
                pt = new Point(95, 145 - offset);
                content = companyinfo_ds.Tables[0].Rows[0]["companyinfo_name"].ToString() + "\t" + companyinfo_ds.Tables[0].Rows[0]["companyinfo_contact"].ToString();
                ev.Graphics.DrawString(content, _font, myBrush, pt);

                pt = new Point(600, 155 - offset);
                content = companyinfo_ds.Tables[0].Rows[0]["companyinfo_ca"].ToString();
                ev.Graphics.DrawString(content, font_bold, myBrush, pt);

                // jjren

                pt = new Point(80, 180 - offset);
                content = companyinfo_ds.Tables[0].Rows[0]["companyinfo_address"].ToString();
                // A sender address longer than 20 characters is broken after character 20; a
                // 26-character address prints as 20 characters, a line break, then 6.
                if (content.Length > 20)
                {
                    content = content.Substring(0, 20) + "\r\n" + content.Substring(20);
                }
                ev.Graphics.DrawString(content, _font, myBrush, pt);

                // jijian people number

                pt = new Point(80, 235 - offset);
                content = companyinfo_ds.Tables[0].Rows[0]["companyinfo_ac"].ToString() + "\t\t" + companyinfo_ds.Tables[0].Rows[0]["companyinfo_phone"].ToString() + "\t\t是";
                ev.Graphics.DrawString(content, _font, myBrush, pt);

                pt = new Point(600, 275 - offset);
                content = companyinfo_ds.Tables[0].Rows[0]["companyinfo_sfexpress_people"].ToString();
                ev.Graphics.DrawString(content, _font, myBrush, pt);



                // ven name
                pt = new Point(100, 305 - offset);
                content = SF_dt.Rows[SF_CurrentPage]["sales_oderinfo_user"].ToString();
                ev.Graphics.DrawString(content, font_bold, myBrush, pt);
                pt = new Point(670, 330 - offset);
                content = companyinfo_ds.Tables[0].Rows[0]["companyinfo_contact"].ToString();
                ev.Graphics.DrawString(content, font_bold, myBrush, pt);

                // ven addr
                pt = new Point(95, 330 - offset);
                content = SF_dt.Rows[SF_CurrentPage]["sales_orderinfo_address"].ToString();
                // The recipient address is tested against 20 characters but broken after character
                // 12, so a 25-character address prints as 12 then 13, and a 15-character one stays
                // on one line.
                if (content.Length > 20)
                {
                    content = content.Substring(0, 12) + "\r\n" + content.Substring(12);
                }
                ev.Graphics.DrawString(content, font_bold, myBrush, pt);

                // dadate
                pt = new Point(520, 370 - offset);
                // Uses the current time at the moment the page is drawn, in the
                // ForSetting.datetimefmt format.
                content = "\t打印日期：" + DateTime.Now.ToString(ForSetting.datetimefmt);
                ev.Graphics.DrawString(content, _font, myBrush, pt);

                // ven phone
                pt = new Point(140, 380 - offset);
                content = SF_dt.Rows[SF_CurrentPage]["sales_orderinfo_phone"].ToString();
                ev.Graphics.DrawString(content, font_bold, myBrush, pt);
                

                // product desc

                pt = new Point(90, 450 - offset);
                // The quantity text is a fixed "1" whatever the order holds.
                content = SF_dt.Rows[SF_CurrentPage]["sales_orderinfo_type"].ToString() + "\t" + "数量：" + "1";
                ev.Graphics.DrawString(content, font_reg, myBrush, pt);

                //设置已经打印状态及打印日期



                string strsql = String.Format("update sales set sales_is_print=1,sales_print_date='{0}' where sales_express_number='{1}'", DateTime.Now.ToString(ForSetting.datetimefmt), SqlText(SF_dt.Rows[SF_CurrentPage]["sales_express_number"].ToString()));
                // The update matches on express number, so every sales row sharing this number is
                // marked printed as its page is drawn. showList then refreshes the list.
                ForDbHelper.ExecSqlCmd(strsql);
                showList();
            }
            catch (Exception ex)
            {
                // Error text is shown on the form.
                MessageBox.Show(this, "必要时请记录以下错误信息，打印时发生错误\r\n" + "详细错误：" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Returning here skips the page advance below and leaves HasMorePages at its
                // default of false, so the job ends after this page.
                return;
            }
            finally
            {
                // Runs on both the normal path and the error return, so the fonts, brush and pen
                // are released every time.
                _font.Dispose(); font2.Dispose(); font_bold.Dispose(); font_reg.Dispose(); myBrush.Dispose(); myPen.Dispose();
            }

            // The page index moves on only after a page has been drawn without error.
            SF_CurrentPage++;
            if (SF_CurrentPage < SF_PageCount)
            {
                ev.HasMorePages = true;
            }
            else
            {
                ev.HasMorePages = false;


            }


        }

        #endregion






        /// <summary>
        /// Both carrier branches run the same steps with a different label file and next-number
        /// rule. They check the first number, parse the count, build SF_dt, print one label per
        /// row, mark each row printed, then refresh the lists. Early returns skip the refresh.
        /// </summary>
        private void btnPrintSf_Click(object sender, System.EventArgs e)
        {
            int count = 0;
            if (rbSf.Checked)
            {



                try
                {
                    // The first waybill number of the run is taken from the text box with
                    // surrounding spaces removed.
                    string code = txtFirstExpressNumber.Text.Trim();
                    // 检查输入的单号是否正确
                    if (!ForSetting.VerifyString(code))
                    {
                        MessageBox.Show("请输入或选择正确的快递单号，本快递单号不能打印！");
                        return;
                    }
                    // Int32.Parse throws on text such as "abc" or an empty box. The outer catch
                    // reports it as an input error.
                    count = Int32.Parse(txtExpressNumber.Text);
                    if (count <= 0)
                    {
                        MessageBox.Show("请输入正确的打印数量，数量不可以小于1，谢谢！");
                        return;
                    }
                    // A null result means some number in the run had no order. Bat_CheckRun has
                    // already shown which one, so nothing is printed.
                    SF_dt = Bat_CheckIsAllCanPrint(code, count);

                    if (SF_dt == null)
                    {
                        return;
                    }

                    // A new LabelManager2 application is created on each click. The finally below
                    // quits it whether printing succeeds or throws.
                    LabelManager2.ApplicationClass Application = new LabelManager2.ApplicationClass();

                    try
                    {
                        string errText = "更新打印状态时发生错误！信息：";
                        // The label file is found relative to the process's current working
                        // directory.
                        string filepath = System.Environment.CurrentDirectory + "\\dzxsf.lab";
                        Application.Documents.Open(filepath, false);

                        LabelManager2.Document doc = Application.ActiveDocument;
                        for (int k = 0; k < SF_dt.Rows.Count; k++)
                        {

                            // A blank express number only triggers a warning; the loop goes on and
                            // prints a label with an empty number.
                            if (SF_dt.Rows[k]["sales_express_number"].ToString() == "")
                            {
                                MessageBox.Show("下面要打印的电子运单，没有申请到快递单号，请手工处理下", "打印出空白运单");
                            }
                            // Each Item name must match a free variable defined in the label file.
                            // An unknown name throws into the inner catch, which stops the
                            // remaining labels.
                            doc.Variables.FreeVariables.Item("运单号").Value = SF_dt.Rows[k]["sales_express_number"].ToString();
                            doc.Variables.FreeVariables.Item("客户编码").Value = companyinfo_ds.Tables[0].Rows[0]["companyinfo_ca"].ToString();
                            doc.Variables.FreeVariables.Item("寄件公司").Value = companyinfo_ds.Tables[0].Rows[0]["companyinfo_name"].ToString();
                            doc.Variables.FreeVariables.Item("联络人").Value = companyinfo_ds.Tables[0].Rows[0]["companyinfo_contact"].ToString();
                            doc.Variables.FreeVariables.Item("地址").Value = companyinfo_ds.Tables[0].Rows[0]["companyinfo_address"].ToString();
                            doc.Variables.FreeVariables.Item("发件人电话").Value = companyinfo_ds.Tables[0].Rows[0]["companyinfo_phone"].ToString();
                            // The monthly account variable is filled with the same companyinfo_ca
                            // value as the customer code.
                            doc.Variables.FreeVariables.Item("月结账号").Value = companyinfo_ds.Tables[0].Rows[0]["companyinfo_ca"].ToString();
                            doc.Variables.FreeVariables.Item("日期").Value = DateTime.Now.ToString(ForSetting.datetimefmt);
                            doc.Variables.FreeVariables.Item("收件人").Value = SF_dt.Rows[k]["sales_oderinfo_user"].ToString();
                            doc.Variables.FreeVariables.Item("收件人地址").Value = SF_dt.Rows[k]["sales_orderinfo_address"].ToString();
                            doc.Variables.FreeVariables.Item("收件人电话").Value = SF_dt.Rows[k]["sales_orderinfo_phone"].ToString();
                            doc.Variables.FreeVariables.Item("产品").Value = SF_dt.Rows[k]["sales_goods"].ToString();
                            doc.Variables.FreeVariables.Item("客户备注").Value = SF_dt.Rows[k]["sales_remark"].ToString();
                            // Destination is province and city joined by a full-width comma.
                            doc.Variables.FreeVariables.Item("目的地").Value = SF_dt.Rows[k]["sales_d_province"].ToString() + "，" + SF_dt.Rows[k]["sales_d_city"].ToString();


                            // Prints exactly one copy of the label for this row before its print
                            // state is written.
                            doc.PrintDocument(1);
                            //更新订单表

                            string updatesql = String.Format("update sales set sales_is_print=1,sales_print_date='{0}' where sales_express_number='{1}'", DateTime.Now.ToString(ForSetting.datetimefmt), SqlText(SF_dt.Rows[k]["sales_express_number"].ToString()));
                            // If the update fails the label is already printed, so only an error
                            // is shown and the loop continues with the next row.
                            if (!ForDbHelper.ExecSqlCmd(updatesql))
                            {
                                MessageBox.Show(errText + ForDbHelper.DB_ERROR);
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception ends the loop. Rows printed before it stay marked, and
                        // later rows stay unprinted.
                        MessageBox.Show(ex.Message);
                    }
                    finally
                    {
                        Application.Quit();
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show("请检查您输入的单号及数量是否有误\r\n" + "详细错误：" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Refreshes the lists after both a finished run and a caught error.
                btnQuery_Click(sender, e);
            }
            else
            {
                // Custom-carrier branch: same steps as above with the dzxst.lab file and the
                // custom next-number rule.
                if (rbSt.Checked)
                {
                    try
                    {
                        string code = txtFirstExpressNumber.Text.Trim();
                        // 检查输入的单号是否正确
                        if (!ForSetting.VerifyString(code))
                        {
                            MessageBox.Show("请输入或选择正确的快递单号，本快递单号不能打印！");
                            return;
                        }
                        count = Int32.Parse(txtExpressNumber.Text);
                        if (count <= 0)
                        {
                            MessageBox.Show("请输入正确的打印数量，数量不可以小于1，谢谢！");
                            return;
                        }
                        // Numbers after the first follow Gen_Next_St_ExpressNumber instead of the
                        // SF rule.
                        SF_dt = Bat_ST_CheckIsAllCanPrint(code, count);

                        if (SF_dt == null)
                        {
                            return;
                        }

                        LabelManager2.ApplicationClass Application = new LabelManager2.ApplicationClass();

                        try
                        {
                            string errText = "更新打印状态时发生错误！信息：";
                            string filepath = System.Environment.CurrentDirectory + "\\dzxst.lab";
                            Application.Documents.Open(filepath, false);
                            LabelManager2.Document doc = Application.ActiveDocument;
                            for (int k = 0; k < SF_dt.Rows.Count; k++)
                            {

                                if (SF_dt.Rows[k]["sales_express_number"].ToString() == "")
                                {
                                    MessageBox.Show("下面要打印的电子运单，没有申请到快递单号，请手工处理下", "打印出空白运单");
                                }
                                doc.Variables.FreeVariables.Item("运单号").Value = SF_dt.Rows[k]["sales_express_number"].ToString();
                                doc.Variables.FreeVariables.Item("客户编码").Value = companyinfo_ds.Tables[0].Rows[0]["companyinfo_ca"].ToString();
                                doc.Variables.FreeVariables.Item("寄件公司").Value = companyinfo_ds.Tables[0].Rows[0]["companyinfo_name"].ToString();
                                doc.Variables.FreeVariables.Item("联络人").Value = companyinfo_ds.Tables[0].Rows[0]["companyinfo_contact"].ToString();
                                doc.Variables.FreeVariables.Item("地址").Value = companyinfo_ds.Tables[0].Rows[0]["companyinfo_address"].ToString();
                                doc.Variables.FreeVariables.Item("发件人电话").Value = companyinfo_ds.Tables[0].Rows[0]["companyinfo_phone"].ToString();
                                // This label gets no monthly-account variable; the other variables
                                // match the SF branch.
                                doc.Variables.FreeVariables.Item("日期").Value = DateTime.Now.ToString(ForSetting.datetimefmt);
                                doc.Variables.FreeVariables.Item("收件人").Value = SF_dt.Rows[k]["sales_oderinfo_user"].ToString();
                                doc.Variables.FreeVariables.Item("收件人地址").Value = SF_dt.Rows[k]["sales_orderinfo_address"].ToString();
                                doc.Variables.FreeVariables.Item("收件人电话").Value = SF_dt.Rows[k]["sales_orderinfo_phone"].ToString();
                                doc.Variables.FreeVariables.Item("产品").Value = SF_dt.Rows[k]["sales_goods"].ToString();
                                doc.Variables.FreeVariables.Item("客户备注").Value = SF_dt.Rows[k]["sales_remark"].ToString();
                                doc.Variables.FreeVariables.Item("目的地").Value = SF_dt.Rows[k]["sales_d_province"].ToString() + "，" + SF_dt.Rows[k]["sales_d_city"].ToString();

                                doc.PrintDocument(1);

                                string updatesql = String.Format("update sales set sales_is_print=1,sales_print_date='{0}' where sales_express_number='{1}'", DateTime.Now.ToString(ForSetting.datetimefmt), SqlText(SF_dt.Rows[k]["sales_express_number"].ToString()));
                                if (!ForDbHelper.ExecSqlCmd(updatesql))
                                {
                                    MessageBox.Show(errText + ForDbHelper.DB_ERROR);
                                }

                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                        finally
                        {
                            Application.Quit();
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("请检查您输入的单号及数量是否有误\r\n" + "详细错误：" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    btnQuery_Click(sender, e);
                }
                else
                {
                    // Shown when neither carrier option is selected.
                    MessageBox.Show("请先正确设置正确的快递公司");
                }
            }
        }

        /// <summary>
        /// Returns the largest number of orders that may share one waybill, taken from the first
        /// companyinfo row. It is 0 when the query fails or the table is empty, and Int32.Parse
        /// throws if the stored value is empty or not numeric.
        /// </summary>
        private int GetUnionToPrintCount()
        {
            string strSql = string.Format("select companyinfo_sf_unioncount from companyinfo");
            DataSet sds = ForDbHelper.getDataSet(strSql);
            if (sds != null && sds.Tables[0].Rows.Count > 0)
            {
                return Int32.Parse(sds.Tables[0].Rows[0]["companyinfo_sf_unioncount"].ToString());
            }
            return 0;
        }

        /// <summary>
        /// 分配、打印、移除或标记之后刷新：按选中的快递公司刷新今天要发的订单，再刷新预约以后发货的订单。
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            if (rbSt.Checked)
            {
                showListSt();
            }
            else
            {
                showList();
            }
            showUnFh();
        }

        /// <summary>
        /// 从 first 起按顺丰的下一单号规则连续取 count 个单号，每个单号一行；有一个单号没有订单就提示并返回 null。
        /// </summary>
        private DataTable Bat_CheckIsAllCanPrint(string first, int count)
        {
            return Bat_CheckRun(first, count, sf_express.Gen_Next_Sf_ExpressNumber);
        }

        /// <summary>
        /// 同 Bat_CheckIsAllCanPrint，按自定义快递的下一单号规则。
        /// </summary>
        private DataTable Bat_ST_CheckIsAllCanPrint(string first, int count)
        {
            return Bat_CheckRun(first, count, sf_express.Gen_Next_St_ExpressNumber);
        }

        /// <summary>
        /// Builds an all-string table with the columns the print paths read. It starts at first and
        /// applies next after each row, so first "A" and count 3 check A, next(A) and
        /// next(next(A)). The first missing number stops the run and returns null, so nothing is
        /// printed.
        /// </summary>
        private DataTable Bat_CheckRun(string first, int count, Func<string, string> next)
        {
            string[] cols = { "sales_express_number", "sales_oderinfo_user", "sales_orderinfo_address", "sales_orderinfo_phone", "sales_orderinfo_type", "sales_goods", "sales_remark", "sales_d_province", "sales_d_city" };
            DataTable dt = new DataTable();
            foreach (string c in cols)
            {
                dt.Columns.Add(c, typeof(string));
            }
            string number = first;
            for (int i = 0; i < count; i++)
            {
                // The express number is passed as the @p0 parameter. The ordering decides which of
                // several orders sharing the number supplies the recipient fields.
                DataSet ds = ForDbHelper.getParamDataSet("select * from sales where sales_express_number=@p0 order by sales_orderinfo_type", number);
                // A null dataset and a number with no orders are treated the same: the run is
                // rejected.
                if (ds == null || ds.Tables[0].Rows.Count == 0)
                {
                    MessageBox.Show(string.Format("快递单号：{0}不能打印，请确认是否存在该单号。", number));
                    return null;
                }
                DataRow dr = dt.NewRow();
                foreach (string c in cols)
                {
                    // Every column except sales_goods is copied from the first matching order
                    // only.
                    if (c != "sales_goods")
                    {
                        dr[c] = ds.Tables[0].Rows[0][c].ToString();
                    }
                }
                // 面单上的产品（sales_goods）：共用这个单号的订单（合并打印）的套餐类型
                List<string> goods = new List<string>();
                foreach (DataRow r in ds.Tables[0].Rows)
                {
                    goods.Add(r["sales_orderinfo_type"].ToString());
                }
                // Two orders of types X and Y sharing one number give "X，Y"; a single order gives
                // just its type.
                dr["sales_goods"] = string.Join("，", goods.ToArray());
                dt.Rows.Add(dr);
                // The next number is computed after every row, including the last, where it is not
                // used.
                number = next(number);
            }
            return dt;
        }

        /// <summary>
        /// 程序里没有任何地方写或读错误文件，所以打开窗口时这里没有要处理的文件。
        /// </summary>
        private void operrorfile()
        {
        }

        /// <summary>
        /// Fills the sub-account combo, labels the custom carrier option, and loads the sender
        /// information that both print paths read. The form closes when no sender information
        /// exists.
        /// </summary>
        private void dzxfh_Load(object sender, System.EventArgs e)
        {

            string strSql = "";

            cbSonLoginName.Items.Clear();
            // Item 0 is a placeholder, so real account names start at index 1.
            cbSonLoginName.Items.Add("选择子账号");
            strSql = string.Format("select distinct opuser_name  from opuser");
            DataSet sds = ForDbHelper.getDataSet(strSql);
            if (sds != null && sds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < sds.Tables[0].Rows.Count; i++)
                {
                    cbSonLoginName.Items.Add(sds.Tables[0].Rows[i]["opuser_name"].ToString());
                }
            }
            // Starts on the placeholder entry.
            cbSonLoginName.SelectedIndex = 0;


            operrorfile();

            // The custom carrier option shows the name returned by getDefineExpress.
            rbSt.Text = ForDbHelper.getDefineExpress();

            cbkindType.SelectedIndex = 0;

            DateTime currentTime = System.DateTime.Now;
            DateTime today = currentTime.Date;
            string jintian_s = today.ToString();
            today = DateTime.Now.Date;
            string mingtian_s = today.AddDays(1).ToString();


            // 获取发货人信息
            strSql = string.Format("select * from companyinfo");
            // Only row 0 of this dataset is read when printing.
            companyinfo_ds = ForDbHelper.getDataSet(strSql);
            if (companyinfo_ds == null || companyinfo_ds.Tables[0].Rows.Count == 0)
            {
                MessageBox.Show("请先设置发件人信息，谢谢");
                // Closing during Load keeps the form from being used without sender details.
                this.Close();
            }
        }

        /// <summary>
        /// Adds one two-column row of type and count to the today list.
        /// </summary>
        private void fillLvToday(string type, string count)
        {
            ListViewItem lvi;
            string[] items = new String[2];
            items[0] = type;
            items[1] = count;
            lvi = new ListViewItem(items);
            lvToday.Items.Add(lvi);
        }

        /// <summary>
        /// Lists orders printed today, newest first. Each row shows a running number, express
        /// number, print date and the sales_orderinfo_ewm value.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {

            string strSql = "";

            DateTime today = DateTime.Now.Date;
            string jintian_s = today.ToString(ForSetting.datefmt);
            today = DateTime.Now.Date;
            string mingtian_s = today.AddDays(1).ToString(ForSetting.datefmt);

            // The range runs from today's midnight up to, but not including, tomorrow's midnight,
            // written as # delimited date literals. For day D, only print dates within D match.
            strSql = string.Format("select * from sales where sales_is_print=1 and sales_print_date >= #{0}# and sales_print_date <#{1}# order by sales_print_date desc", jintian_s, mingtian_s);
            DataSet dss = ForDbHelper.getDataSet(strSql);
            // The list is cleared first, so a day with nothing printed shows an empty list.
            lvPrint.Items.Clear();
            if (dss != null && dss.Tables[0].Rows.Count > 0)
            {

                // Resets the row counter that fill_lvPrint shows.
                index = 0;
                for (int k = 0; k < dss.Tables[0].Rows.Count; k++)
                {
                    fill_lvPrint(dss.Tables[0].Rows[k]["sales_express_number"].ToString(), dss.Tables[0].Rows[k]["sales_print_date"].ToString(), dss.Tables[0].Rows[k]["sales_orderinfo_ewm"].ToString());

                }
            }

        }

        /// <summary>
        /// The running number is a form field shown with four digits, so 1 becomes "0001" and 12
        /// becomes "0012". The caller must reset index before refilling.
        /// </summary>
        private void fill_lvPrint(string express_code, string print_date, string cardnumber)
        {
            ListViewItem lvi;
            string[] items = new String[4];
            items[0] = (++index).ToString("D4");
            items[1] = express_code;
            items[2] = print_date;
            items[3] = cardnumber;
            lvi = new ListViewItem(items);
            lvPrint.Items.Add(lvi);
        }



        private void fill_lvVerifyExpressNumber(string code)
        {

        }

        /// <summary>
        /// Opens the upload form modally; this form waits until it is closed.
        /// </summary>
        private void btnVerify_Click(object sender, EventArgs e)
        {
            UploadExpressNumberForm f = new UploadExpressNumberForm();
            f.ShowDialog();
        }
        /// <summary>
        /// "d" is the current culture's short date pattern.
        /// </summary>
        private string GetToday()
        {
            return System.DateTime.Now.ToString("d");
        }

        /// <summary>
        /// Adds two days, not one. Queries use it as an exclusive upper bound on
        /// sales_pre_express_date, so on day D orders dated D+1 or earlier qualify.
        /// </summary>
        private string GetTomorrow()
        {
            return System.DateTime.Now.AddDays(2).ToString(ForSetting.datefmt);
        }
        /// <summary>
        /// Counts unused pool numbers across all carriers, returning 0 when the query fails or
        /// finds none.
        /// </summary>
        private int GetBlankExpressNumber()
        {
            string sqlstring = String.Format("select * from local_express where local_express_is_used = {0}", 0);
            DataSet ds = ForDbHelper.getDataSet(sqlstring);

            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                return ds.Tables[0].Rows.Count;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Gives one shared pool number to each group of unassigned, due orders with the same name,
        /// address and phone. Groups larger than the union limit are cut into chunks of at most
        /// that size. Pool numbers are used oldest first through the u_repeat index, and the method
        /// stops when they run out.
        /// </summary>
        void FitRepeatSf()
        {
            string[] express_number = null;
            string[] express_date = null;
            int u_expresscount = 0;
            int u_repeat = 0;

            int UnionToPrintOrderCount = GetUnionToPrintCount();
            // A union limit of 0 or 1 turns merging off.
            if (UnionToPrintOrderCount < 2)
            {
                return;
            }

            // 查找合并的单号
            string strSql = "SELECT sales_oderinfo_user, sales_orderinfo_address, sales_orderinfo_phone, Count(*) AS repeatcount " +
                        " FROM sales " +
                        string.Format("where sales_is_add_express=0  and sales_pre_express_date<#{0}# ", GetTomorrow()) +
                        "GROUP BY sales_oderinfo_user, sales_orderinfo_address, sales_orderinfo_phone HAVING Count(*) > 1";

            // HAVING Count(*) > 1 keeps only recipients with at least two pending orders; single
            // orders are left for New_FitSf.
            DataSet repeatdata = ForDbHelper.getDataSet(strSql);
            if (repeatdata != null && repeatdata.Tables[0].Rows.Count > 0)
            {
                strSql = string.Format("select * from local_express where local_express_is_used=0 and local_express_company = '{0}' order by local_express_date,local_express_number", ForSetting.sf_express_name);
                DataSet newexpressdata = ForDbHelper.getDataSet(strSql);
                if (newexpressdata != null && newexpressdata.Tables[0].Rows.Count > 0)
                {
                    u_expresscount = newexpressdata.Tables[0].Rows.Count;
                    express_number = new string[u_expresscount];
                    express_date = new string[u_expresscount];


                    for (int j = 0; j < u_expresscount; j++)
                    {
                        express_number[j] = newexpressdata.Tables[0].Rows[j]["local_express_number"].ToString();
                        // The pool date is parsed and rewritten in the datetimefmt format before
                        // it is stored on the orders.
                        express_date[j] = Convert.ToDateTime(newexpressdata.Tables[0].Rows[j]["local_express_date"].ToString()).ToString(ForSetting.datetimefmt);
                    }
                }
                else
                {
                    // The suggested count is the number of recipient groups, which is also the
                    // most numbers a group run can need.
                    MessageBox.Show(String.Format("您好，系统中没有未使用的顺丰运单号，请增加{0}个新的运单号，用于待合并打印订单！",
                        repeatdata.Tables[0].Rows.Count));
                    return;
                }

                string user_name, user_addr, user_phone;
                int user_order_count;
                for (int i = 0; i < repeatdata.Tables[0].Rows.Count; i++)
                {
                    // Once every fetched pool number is used, the remaining groups stay unassigned
                    // for a later run.
                    if (u_repeat >= u_expresscount)
                    {
                        return;
                    }
                    user_name = repeatdata.Tables[0].Rows[i]["sales_oderinfo_user"].ToString();
                    user_addr = repeatdata.Tables[0].Rows[i]["sales_orderinfo_address"].ToString();
                    user_phone = repeatdata.Tables[0].Rows[i]["sales_orderinfo_phone"].ToString();
                    user_order_count = Int32.Parse(repeatdata.Tables[0].Rows[i]["repeatcount"].ToString());
                    // A group no bigger than the limit gets one number in a single update; with a
                    // limit of 3, a group of 3 orders all receive express_number[u_repeat].
                    if (user_order_count <= UnionToPrintOrderCount)
                    {
                        strSql = string.Format("update sales set sales_is_add_express=1,sales_add_express_date='{0}'" +
                            ",sales_express_number='{1}',sales_express_pici_date='{2}',sales_express_company='顺丰' where " +
                            "sales_oderinfo_user='{3}' and sales_orderinfo_address='{4}' and " +
                            "sales_orderinfo_phone='{5}' and sales_is_add_express=0 and sales_pre_express_date<#{6}#", DateTime.Now.ToString(ForSetting.datetimefmt), SqlText(express_number[u_repeat]), express_date[u_repeat],
                            SqlText(user_name), SqlText(user_addr), SqlText(user_phone),
                            GetTomorrow());
                        if (!ForDbHelper.ExecSqlCmd(strSql))
                        {
                            MessageBox.Show("更新合并打印数据库时失败！错误为：" + ForDbHelper.DB_ERROR);
                            return;
                        }
                        // Marks the shared number used so a later pool query will not return it
                        // again.
                        strSql = string.Format("update local_express set local_express_is_used=1,local_express_used_date='{0}' where local_express_number='{1}' and local_express_company='顺丰'", DateTime.Now.ToString(ForSetting.datetimefmt), SqlText(express_number[u_repeat]));

                        // If this update fails the orders already carry the number, but the pool
                        // row stays unused.
                        if (!ForDbHelper.ExecSqlCmd(strSql))
                        {
                            MessageBox.Show("更新合并运单表数据库时失败，错误为：" + ForDbHelper.DB_ERROR);
                            return;
                        }
                        u_repeat++;
                    }
                    else
                    {
                        //开始对订单正确分配
                        string order_id;
                        // Splits an oversized group into chunks of the limit. With a limit of 3
                        // and 7 orders, kk goes 0, 3, 6 and three numbers are used for chunks of
                        // 3, 3 and 1.
                        int u_order;
                        u_order = 0;
                        DataSet user_orders;
                        // Reloads the same group filter as the merge query, but per order, so each
                        // order can be updated by its sales_guid.
                        strSql = String.Format("select * from sales where sales_oderinfo_user='{0}' and sales_orderinfo_address='{1}' and sales_orderinfo_phone='{2}' and sales_is_add_express=0  and sales_pre_express_date<#{3}#", SqlText(user_name), SqlText(user_addr), SqlText(user_phone), GetTomorrow());
                        user_orders = ForDbHelper.getDataSet(strSql);
                        if (user_orders != null && user_orders.Tables[0].Rows.Count > 0)
                        {

                            u_order = user_orders.Tables[0].Rows.Count;
                            List<string> orders = new List<string>(u_order);
                            for (int n = 0; n < u_order; n++)
                            {
                                orders.Add(user_orders.Tables[0].Rows[n]["sales_guid"].ToString());
                            }

                            int kk = 0;
                            while (kk < u_order)
                            {
                                // Checked before each chunk, so a large group can end up only
                                // partly assigned when the pool runs out.
                                if (u_repeat >= u_expresscount)
                                {
                                    return;
                                }
                                for (int j = 0; j < UnionToPrintOrderCount; j++)
                                {

                                    // orders[0] is always the next order because each handled
                                    // order is removed from the front of the list.
                                    strSql = string.Format("update sales set sales_is_add_express=1" +
                                        ",sales_add_express_date='{0}',sales_express_number='{1}',sales_express_pici_date='{2}',sales_express_company='顺丰' where sales_guid='{3}'",
                                        DateTime.Now.ToString(ForSetting.datetimefmt), SqlText(express_number[u_repeat]), express_date[u_repeat],
                                        SqlText(orders[0]));
                                    if (!ForDbHelper.ExecSqlCmd(strSql))
                                    {
                                        MessageBox.Show("更新合并打印数据库时失败！错误为：" + ForDbHelper.DB_ERROR);
                                        return;
                                    }
                                    // This update repeats for every order in the chunk on the same
                                    // number, which simply marks it used again.
                                    strSql = string.Format("update local_express set local_express_is_used=1,local_express_used_date='{0}' where local_express_number='{1}' and local_express_company='顺丰'", DateTime.Now.ToString(ForSetting.datetimefmt), SqlText(express_number[u_repeat]));

                                    if (!ForDbHelper.ExecSqlCmd(strSql))
                                    {
                                        MessageBox.Show("更新合并运单表数据库时失败，错误为：" + ForDbHelper.DB_ERROR);
                                        return;
                                    }
                                    orders.RemoveAt(0);
                                    if (orders.Count <= 0)
                                    {
                                        // Ends the last, short chunk early once no orders remain.
                                        break;
                                    }

                                }
                                // Each chunk uses one pool number, then kk jumps by the full
                                // limit.
                                u_repeat++;
                                kk += UnionToPrintOrderCount;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Assigns one pool number to each unassigned SF order due before the GetTomorrow bound.
        /// Orders merged by FitRepeatSf already have sales_is_add_express=1 and are skipped. The
        /// order count is capped at the free numbers, then the oldest free numbers are paired in
        /// order with the first orders.
        /// </summary>
        void New_FitSf()
        {
            System.Windows.Forms.MessageBox.Show("您好，为了保证能够批量打印快递单。\r\n对于不是预约今天需要发货的订单，系统不为其分配单号！", "友情提醒", MessageBoxButtons.OK, MessageBoxIcon.Information);

            string[] express_number = null;
            string[] express_date = null;
            int u_expresscount = 0;
            int u_repeat = 0;


            // 先测试分配的运单数量
            string strSql = string.Format("select * from sales where sales_is_add_express=0 and sales_express_company='{0}' and sales_pre_express_date<#{1}#", ForSetting.sf_express_name, GetTomorrow());
            DataSet sds = ForDbHelper.getDataSet(strSql);
            if (sds != null && sds.Tables[0].Rows.Count > 0)
            {
                // u_repeat starts as the number of orders waiting for a number.
                u_repeat = sds.Tables[0].Rows.Count;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("目前没有需要分配顺丰快递单号的订单，谢谢！");
                return;
            }

            // 从这来看需要分配的运单数量
            strSql = string.Format("select * from local_express where local_express_is_used = {0} and local_express_company = '{1}'", 0, ForSetting.sf_express_name);
            DataSet mds = ForDbHelper.getDataSet(strSql);
            // If no free numbers are found, the count stays uncapped and the top query below
            // returns nothing, which leads to the add-numbers message.
            if (mds != null && mds.Tables[0].Rows.Count > 0)
            {
                // Caps the order count at the free SF numbers. Orders beyond the cap stay
                // unassigned for a later run.
                if (u_repeat >= mds.Tables[0].Rows.Count)
                {
                    u_repeat = mds.Tables[0].Rows.Count;
                }
            }

            // The orders chosen are the first u_repeat rows in the query's return order.
            string[] aduGuid = new string[u_repeat];
            for (int i = 0; i < u_repeat; i++)
            {
                aduGuid[i] = sds.Tables[0].Rows[i]["sales_guid"].ToString();
            }
            // 表示需要分配快递单号
            strSql = string.Format("select top {0} * from local_express where local_express_is_used=0 and local_express_company = '{1}' order by local_express_date,local_express_number", u_repeat, ForSetting.sf_express_name);
            // Takes the u_repeat oldest free numbers, ordered by pool date and then number.
            sds = ForDbHelper.getDataSet(strSql);
            if (sds != null && sds.Tables[0].Rows.Count > 0)
            {
                u_expresscount = sds.Tables[0].Rows.Count;
                // If fewer numbers come back than orders chosen, nothing is assigned and the
                // shortfall is reported.
                if (u_expresscount < u_repeat)
                {
                    string info = String.Format("需要分配运单号的新订单数量为：{0}，目前空白单号为：{1}\r\n所以还缺空白运单号数量为：{2}，请先添加新的空白快递单号，然后分配，谢谢！",
                          u_repeat, u_expresscount, u_repeat - u_expresscount);

                    System.Windows.Forms.MessageBox.Show(info, "请添加新单号", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(String.Format("请先添加新的顺丰运单号，需要新的空白快递单号数量为：{0}", u_repeat),
                    "请添加新单号", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;

            }

            express_number = new string[u_repeat];
            express_date = new string[u_repeat];



            for (int j = 0; j < u_repeat; j++)
            {
                express_number[j] = sds.Tables[0].Rows[j]["local_express_number"].ToString();
                // The pool date is copied as stored text, without the reformatting FitRepeatSf
                // applies.
                express_date[j] = sds.Tables[0].Rows[j]["local_express_date"].ToString();
            }
            // The k-th chosen order receives the k-th fetched number.
            for (int k = 0; k < u_repeat; k++)
            {


                // 更新销售订单单号字段
                strSql = string.Format("update sales set sales_is_add_express=1,sales_add_express_date='{0}',sales_express_number='{1}',sales_express_pici_date='{2}' where sales_guid='{3}'",
                DateTime.Now.ToString(ForSetting.datetimefmt), SqlText(express_number[k]), SqlText(express_date[k]), SqlText(aduGuid[k]));
                // A failed binding stops the loop; pairs written before it stay assigned.
                if (!ForDbHelper.ExecSqlCmd(strSql))
                {
                    MessageBox.Show("请联系苏州瑞信，顺丰运单号和订单绑定时发生错误，信息：" + ForDbHelper.DB_ERROR);
                    return;
                }
                // 更新快递单号是否使用字段
                strSql = string.Format("update local_express set local_express_is_used=1,local_express_used_date='{0}' where local_express_number='{1}' and local_express_company='顺丰'", DateTime.Now.ToString(ForSetting.datetimefmt), SqlText(express_number[k]));
                // The result of marking the number used is not checked, unlike the order update
                // above it.
                ForDbHelper.ExecSqlCmd(strSql);
            }

        }


    }
}
