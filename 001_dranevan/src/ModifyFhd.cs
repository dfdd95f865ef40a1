/*
 * Lets an operator pick an existing shipping point (a zentelix_jxs row with jxs_type=1), edit its
 * account, contact, daily limit, pickup person and pay code, and change which provinces it ships
 * to and which are free of the fuel surcharge. On load the form fills the list and both zone
 * pickers. Clicking a row copies its columns into the edit boxes and reloads the province, city
 * and zone lists for that account. Saving validates every field, sends all values to the mfc web
 * service, and only when that call returns true rewrites zentelix_jxs, noplanezone and
 * tm_base_filter_city, then reloads the list and pickers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace dranevan
{
    public partial class ModifyFhd : Form
    {
        public ModifyFhd()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every text value placed in a quoted SQL literal on this form goes through here. Null
        /// becomes an empty string and each apostrophe is doubled, so a'b becomes a''b and the
        /// quotes around the literal still match.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        private void lvFh_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Builds one list row whose twelve cells follow the column order set in the designer. The
        /// click handler reads them back by position, so cell 8 is the province, 9 the city, 10 the
        /// pickup person and 11 the pay code; changing the order here means changing those indexes
        /// too.
        /// </summary>
        private void realFillFhd(string index, string jxs_id, string jxs_pwd, string jxs_companyname,
            string jxs_phone, string jxs_address,
            string jxs_name, string jxs_max_send_packages,
            string jxs_belong_province,string jxs_belong_city,string jxs_sf_peopele,string jxs_payzone)
        {
            ListViewItem item_jxs = new ListViewItem(new string[12]{index,jxs_id,jxs_pwd,jxs_companyname,
                jxs_phone,jxs_address,jxs_name,jxs_max_send_packages,jxs_belong_province,jxs_belong_city,
                jxs_sf_peopele,jxs_payzone
            });
            // Inserting at position 0 puts each new row on top, so the list shows the query
            // results in reverse. With three rows the top one reads 3 and the bottom one reads 1.
            lvFhd.Items.Insert(0, item_jxs);
        }
        /// <summary>
        /// Reloads the list from every zentelix_jxs row with jxs_type=1. The row number in the
        /// first cell is the position in the result, starting at 1, not a database key.
        /// </summary>
        private void FilllvFhd()
        {
            string sql = string.Format("select * from zentelix_jxs where jxs_type=1");
            DataSet ds = ForDbHelper.getDataSet(sql);
            // The list is cleared only inside this branch. If the query fails or returns no rows,
            // the rows already shown stay in place.
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                lvFhd.Items.Clear();
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    realFillFhd((i + 1).ToString(),ds.Tables[0].Rows[i]["jxs_id"].ToString(),
                        ds.Tables[0].Rows[i]["jxs_pwd"].ToString(),
                        ds.Tables[0].Rows[i]["jxs_companyname"].ToString(),
                        ds.Tables[0].Rows[i]["jxs_phone"].ToString(),ds.Tables[0].Rows[i]["jxs_address"].ToString(),
                        ds.Tables[0].Rows[i]["jxs_name"].ToString(),ds.Tables[0].Rows[i]["jxs_max_send_packages"].ToString(),
                        ds.Tables[0].Rows[i]["jxs_belong_province"].ToString(), ds.Tables[0].Rows[i]["jxs_belong_city"].ToString(),
                        ds.Tables[0].Rows[i]["jxs_sf_peopele"].ToString(), ds.Tables[0].Rows[i]["jxs_payzone"].ToString());
                }
            }
        }
        /// <summary>
        /// 填充燃油附加费地区
        /// </summary>
        private void fillNoOilFeeProvince()
        {
            // Offers every known province, minus those already stored in noplanezone for any
            // shipping point. If the first query returns nothing, the combo box is left empty and
            // the second query never runs.
            this.cbNoNeedOilZone.Items.Clear();
            string sql = string.Format("select distinct PROVINCE from tm_base_filter_city");
            DataSet ds = ForDbHelper.getDataSet(sql);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    this.cbNoNeedOilZone.Items.Add(ds.Tables[0].Rows[i]["PROVINCE"].ToString());
                }
                sql = string.Format("select * from noplanezone");
                DataSet set = ForDbHelper.getDataSet(sql);
                if (set != null && set.Tables[0].Rows.Count > 0)
                {
                    for (int j = 0; j < set.Tables[0].Rows.Count; j++)
                    {
                        // Items.Remove takes out an item equal to the given string and does
                        // nothing when no such item exists, so noplanezone provinces missing from
                        // tm_base_filter_city are simply skipped.
                        this.cbNoNeedOilZone.Items.Remove(set.Tables[0].Rows[j]["noplane_province"].ToString());
                    }
                }
                // The check is needed because removal can empty the list, and setting
                // SelectedIndex to 0 on an empty list would throw.
                if (cbNoNeedOilZone.Items.Count > 0)
                {
                    cbNoNeedOilZone.SelectedIndex = 0;
                }
            }
        }
        /// <summary>
        /// 填充发货区域
        /// </summary>
        private void fillFhZoneProvince()
        {
            this.cbFhZone.Items.Clear();
            // Only provinces with is_add_jxs=0 are offered, which are the ones btnModify_Click has
            // not yet assigned to any shipping point. Provinces the selected point already owns
            // appear in lbFhZone instead.
            string sql = string.Format("select distinct PROVINCE from tm_base_filter_city where is_add_jxs=0");
            DataSet ds = ForDbHelper.getDataSet(sql);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    this.cbFhZone.Items.Add(ds.Tables[0].Rows[i]["PROVINCE"].ToString());
                }
                cbFhZone.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Order only matters in that all three fills run before the user can click a row. Each one
        /// queries the database again, so they also reflect changes made by other forms.
        /// </summary>
        private void ModifyFhd_Load(object sender, EventArgs e)
        {
            FilllvFhd();
            fillFhZoneProvince();
            fillNoOilFeeProvince();
        }

        /// <summary>
        /// Prepares the province, city and zone controls for one shipping point. It takes its
        /// province and city from the list row and its account id from txtFhdId.
        /// </summary>
        private void fillProvinceCity(string ori_province,string ori_city,string jxsid)
        {
            this.cbProvince.Items.Clear();
            lbFhZone.Items.Clear();
            lbNoOilFeeZone.Items.Clear();
            string sql = string.Format("select distinct PROVINCE from tm_base_filter_city");
            DataSet ds = ForDbHelper.getDataSet(sql);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    this.cbProvince.Items.Add(ds.Tables[0].Rows[i]["PROVINCE"].ToString());
                }
            }
            // Removes every province that any row of zentelix_jxs, of any type, already uses as
            // its home province. This keeps one shipping point per home province in the picker.
            sql = string.Format("select * from zentelix_jxs");
            ds = ForDbHelper.getDataSet(sql);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    this.cbProvince.Items.Remove(ds.Tables[0].Rows[i]["jxs_belong_province"].ToString());
                }
            }
            // The point's own province was removed by the loop above, so it is added back at the
            // end and selected. Setting SelectedItem raises cbProvince_SelectedIndexChanged, which
            // calls fillCity and refills cbCity with that province's cities before the next lines
            // run.
            this.cbProvince.Items.Add(ori_province);
            this.cbProvince.SelectedItem = ori_province;


            // This runs after fillCity has already filled cbCity, so the stored city is appended
            // to that list. Setting Text on a DropDownList combo box then selects the first item
            // whose text matches it.
            this.cbCity.Items.Add(ori_city);
            this.cbCity.Text = ori_city;
            //读取发货区域
            sql = string.Format("select distinct PROVINCE from tm_base_filter_city where is_add_jxs=1 and which_jxs='{0}'", EscapeSql(jxsid));
            // The shipping zones of this point are the provinces marked with is_add_jxs=1 and
            // which_jxs equal to its account id. btnModify_Click writes them in the same way.
            ds = ForDbHelper.getDataSet(sql);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    lbFhZone.Items.Add(ds.Tables[0].Rows[i]["PROVINCE"].ToString());
                }
            }
            //读取无需燃油附加费地区
            sql = string.Format("select * from noplanezone where belong_jxs='{0}'", EscapeSql(jxsid));
            ds = ForDbHelper.getDataSet(sql);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    lbNoOilFeeZone.Items.Add(ds.Tables[0].Rows[i]["noplane_province"].ToString());
                }
            }
        }
        /// <summary>
        /// Fills the edit boxes from the clicked row by cell position. txtFhdId is read-only, so
        /// the account id picked here is the key btnModify_Click uses in its update; changing the
        /// id would need a different flow.
        /// </summary>
        private void lvFhd_Click(object sender, EventArgs e)
        {
            txtFhdId.Text = lvFhd.SelectedItems[0].SubItems[1].Text.ToString();
            txtFhdPwd.Text = lvFhd.SelectedItems[0].SubItems[2].Text.ToString();
            txt_companyinfo_name.Text = lvFhd.SelectedItems[0].SubItems[3].Text.ToString();
            txt_companyinfo_phone.Text = lvFhd.SelectedItems[0].SubItems[4].Text.ToString();
            txt_companyinfo_address.Text = lvFhd.SelectedItems[0].SubItems[5].Text.ToString();
            txt_companyinfo_contact.Text = lvFhd.SelectedItems[0].SubItems[6].Text.ToString();
            txtMaxSendPackages.Text= lvFhd.SelectedItems[0].SubItems[7].Text.ToString();
            txtSfPeople.Text = lvFhd.SelectedItems[0].SubItems[10].Text.ToString();
            txtPayZone.Text = lvFhd.SelectedItems[0].SubItems[11].Text.ToString();
            // fillProvinceCity is called last because it reads txtFhdId.Text, which has been set a
            // few lines above.
            fillProvinceCity(lvFhd.SelectedItems[0].SubItems[8].Text.ToString(), lvFhd.SelectedItems[0].SubItems[9].Text.ToString(),this.txtFhdId.Text);
        }

        /// <summary>
        /// Removes a no-surcharge province only from the on-screen list. noplanezone is changed
        /// only when btnModify_Click saves. The question defaults to No through Button2, so
        /// pressing Enter keeps the item.
        /// </summary>
        private void lbNoOilFeeZone_DoubleClick(object sender, EventArgs e)
        {
            if (this.lbNoOilFeeZone.SelectedItem != null)
            {
                DialogResult result = MessageBox.Show("您要移除：" + this.lbNoOilFeeZone.SelectedItem.ToString(),
                   "移除确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                   MessageBoxDefaultButton.Button2);
                if (result == DialogResult.Yes)
                {
                    this.lbNoOilFeeZone.Items.Remove(this.lbNoOilFeeZone.SelectedItem.ToString());
                }
            }
        }

        /// <summary>
        /// Same as the no-surcharge list. The removed province stays assigned in
        /// tm_base_filter_city until a save resets and reassigns this point's zones.
        /// </summary>
        private void lbFhZone_DoubleClick(object sender, EventArgs e)
        {
            if (this.lbFhZone.SelectedItem != null)
            {
                DialogResult result = MessageBox.Show("您要移除：" + this.lbFhZone.SelectedItem.ToString(),
                   "移除确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                   MessageBoxDefaultButton.Button2);
                if (result == DialogResult.Yes)
                {
                    this.lbFhZone.Items.Remove(this.lbFhZone.SelectedItem.ToString());
                }
            }
        }
        /// <summary>
        /// Returns true only when the web service call itself returns true. Any exception,
        /// including a network failure, is shown in a message box and turns into false, so the
        /// caller cannot tell an exception from a refusal.
        /// </summary>
        private bool ModifyNet(string jxsid, string jxs_pwd, string belong_companyid, string companyname,
            string company_contact, string phone, string fjr_address,
            ListBox lbNoOilFee, ListBox lbFhZone,string sf_people,string payzone)
        {
            try
            {
                string noOilFeeZone = "";
                // Each list is joined with a comma after every item, trailing one included. Items
                // A and B give "A,B," and an empty list gives an empty string.
                for (int i = 0; i < lbNoOilFee.Items.Count; i++)
                {
                    noOilFeeZone += lbNoOilFee.Items[i] + ",";
                }
                string fhZone = "";
                for (int i = 0; i < lbFhZone.Items.Count; i++)
                {
                    fhZone += lbFhZone.Items[i] + ",";
                }

                // The random prefix is the first 5 to 9 hex digits of a new GUID in "N" format.
                // Random.Next(5, 10) excludes 10, and 32 digits are always available, so Substring
                // cannot overrun.
                Random rd = new Random();

                // Creates a new service proxy on every call and keeps no state between saves.
                dranevan.zentelix.mfc ws_zentelix = new dranevan.zentelix.mfc();

                // The fields are joined with ForSetting.col_seprater in a fixed order, encoded
                // with ForSetting.EncodeString, and passed to V55 as one string. The receiver
                // splits them by position, so adding, removing or reordering a field shifts every
                // field after it. No field is checked for the separator text.
                return ws_zentelix.V55(ForSetting.EncodeString("p@7w",
                    System.Guid.NewGuid().ToString("N").Substring(0, rd.Next(5, 10))
                    + ForSetting.col_seprater + "demo_user" + ForSetting.col_seprater
                    + "YOUR_SERVICE_PASSWORD"
                    + ForSetting.col_seprater + jxsid + ForSetting.col_seprater + jxs_pwd
                    + ForSetting.col_seprater + belong_companyid + ForSetting.col_seprater
                    + companyname + ForSetting.col_seprater
                    + phone + ForSetting.col_seprater + ForSetting.is_allowkefu_login
                    + ForSetting.col_seprater + company_contact + ForSetting.col_seprater + fjr_address+ForSetting.col_seprater+
                    noOilFeeZone+ForSetting.col_seprater+fhZone+ForSetting.col_seprater+sf_people+ForSetting.col_seprater+payzone+
                    ""));
            }
            catch (Exception e1)
            {
                MessageBox.Show("错误详情：" + e1.Message);
            }
            return false;
        }

        /// <summary>
        /// Validation runs in screen order and stops at the first failure with its own message.
        /// Only after every check and a confirmation does anything leave the form.
        /// </summary>
        private void btnModify_Click(object sender, EventArgs e)
        {
            string jxs_id = this.txtFhdId.Text.Trim();
            if (jxs_id == "" || jxs_id.Length < 5 || jxs_id.Length > 20)
            {
                MessageBox.Show("请输入发货点帐号名或者帐号名长度小于5或者长度大于20");
                return;
            }
            if (!ForSetting.VerifyString(jxs_id))
            {
                MessageBox.Show("发货点帐号名只能由数字和字母组成");
                return;
            }
            // The account id may not equal the administrator's login name, which is also sent to
            // the service as the owning company id.
            if (jxs_id == config_login.admin_login_name)
            {
                MessageBox.Show("发货点名不可与管理员账户相同");
                return;
            }

            string jxs_pwd = this.txtFhdPwd.Text.Trim();
            if (jxs_pwd == "" || jxs_pwd.Length < 5 || jxs_pwd.Length > 20)
            {
                MessageBox.Show("请输入发货点密码或者密码长度小于5或者长度大于20");
                return;
            }
            if (!ForSetting.VerifyString(jxs_pwd))
            {
                MessageBox.Show("发货点密码只能由数字和字母组成");
                return;
            }

            string companyname = this.txt_companyinfo_name.Text.Trim();
            if (companyname == "" || companyname.Length < 5 || companyname.Length > 50)
            {
                MessageBox.Show("请输入公司名或者帐号名长度小于5或者长度大于50");
                return;
            }
            string company_contact = this.txt_companyinfo_contact.Text.Trim();
            if (company_contact == "" || company_contact.Length < 2 || company_contact.Length > 10)
            {
                MessageBox.Show("请输入联系人名或者联系人名长度不对");
                return;
            }
            string phone = this.txt_companyinfo_phone.Text.Trim();
            if (phone == "" || phone.Length < 8 || phone.Length > 20)
            {
                MessageBox.Show("请输入电话号码或者号码长度不对");
                return;
            }
            if (!ForSetting.VerifyNumber(phone))
            {
                MessageBox.Show("电话号码只能是数字");
                return;
            }

            string address = this.txt_companyinfo_address.Text.Trim();
            if (address == "" || address.Length < 5 || address.Length > 100)
            {
                MessageBox.Show("请输入发件人地址或者地址长度不合法");
                return;
            }
            string maxSendPackages = this.txtMaxSendPackages.Text.Trim();
            try
            {
                // The parse only checks the value. A valid unsigned integer such as 12 passes,
                // while -1, 12a or an empty box throw and stop the save. The trimmed text, not the
                // parsed number, is what gets stored.
                uint.Parse(maxSendPackages);
            }
            catch (Exception e1)
            {
                MessageBox.Show("每天最大发货量，填写错误：" + e1.Message);
                return;
            }
            // At least one shipping province is required. The no-surcharge list may be empty.
            if (this.lbFhZone.Items.Count<=0)
            {
                MessageBox.Show("您没有配置发货区域，无法添加该经销商！");
                return;
            }

            string sf_people = this.txtSfPeople.Text.Trim();
            if (sf_people == "" || sf_people.Length < 2 || sf_people.Length > 10)
            {
                MessageBox.Show("请输入正确对应发货点的顺丰收件人");
                return;
            }
            string paycode = this.txtPayZone.Text.Trim();
            if (paycode == "" || paycode.Length < 2 || paycode.Length > 50)
            {
                MessageBox.Show("请输入正确的付款地区编码");
                return;
            }

            DialogResult result = MessageBox.Show("您确定要修改信息吗？",
                "修改确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2);
            if (result == DialogResult.No)
            {
                return;
            }
            // The remote save runs first, and local tables are written only when it returns true.
            // If a later local step fails, the method returns at that point and leaves the earlier
            // steps in place.
            if (ModifyNet(jxs_id, jxs_pwd, config_login.admin_login_name,
                companyname,
                 company_contact,
                phone, address
                ,lbNoOilFeeZone, lbFhZone,sf_people,paycode
                ))
            {
                // jxs_add_date is rewritten with the current time on each save, jxs_type is forced
                // to 1, and the province and city come from the combo boxes rather than the list
                // row.
                string sql = "update zentelix_jxs set jxs_companyname='{0}', jxs_phone='{1}', jxs_add_date='{2}', jxs_address='{3}', jxs_name='{4}', jxs_type={5}, jxs_max_send_packages='{6}', jxs_belong_province='{7}', jxs_belong_city='{8}',jxs_pwd='{9}',jxs_sf_peopele='{10}', jxs_payzone='{11}' where  jxs_id='{12}'";
                sql = string.Format(sql,
                     EscapeSql(companyname),
                   EscapeSql(phone)
                    , DateTime.Now.ToString(ForSetting.datetimefmt)
                    , EscapeSql(address),
                    EscapeSql(company_contact)
                    ,1,
                    EscapeSql(maxSendPackages)
                    ,EscapeSql(this.cbProvince.SelectedItem.ToString()),
                    EscapeSql(this.cbCity.SelectedItem.ToString())
                    ,EscapeSql(jxs_pwd),EscapeSql(sf_people),EscapeSql(paycode),EscapeSql(jxs_id)
                    );
                if (!ForDbHelper.ExecSqlCmd(sql))
                {
                    MessageBox.Show("写入本地数据库失败，错误原因(146292150)：" + ForDbHelper.DB_ERROR);
                    return;
                }
                // The point's no-surcharge provinces are replaced by deleting all of its rows and
                // inserting one row per list item. If an insert fails partway, only the rows
                // inserted before it remain.
                sql = string.Format("delete from noplanezone where belong_jxs='{0}'",EscapeSql(jxs_id));
                if (ForDbHelper.ExecSqlCmd(sql))
                {
                    for (int i = 0; i < this.lbNoOilFeeZone.Items.Count; i++)
                    {
                        sql = string.Format("insert into noplanezone(noplane_province,belong_jxs,add_date) values('{0}','{1}','{2}')",
                            EscapeSql(lbNoOilFeeZone.Items[i].ToString()), EscapeSql(jxs_id), System.DateTime.Now.ToString(ForSetting.datetimefmt)
                            );
                        if (!ForDbHelper.ExecSqlCmd(sql))
                        {
                            MessageBox.Show("错误发生(146301657)," + ForDbHelper.DB_ERROR);
                            return;
                        }
                    }
                }
                else
                {
                    MessageBox.Show("错误发生(146301655)，" + ForDbHelper.DB_ERROR);
                    return;
                }
                //先将发货点在发货区域设定中设定为未生效
                sql = string.Format("update tm_base_filter_city set is_add_jxs=0,which_jxs='' where which_jxs='{0}'",
                EscapeSql(jxs_id));
                if (ForDbHelper.ExecSqlCmd(sql))
                {
                    for (int i = 0; i < this.lbFhZone.Items.Count; i++)
                    {
                        // The claim matches on PROVINCE alone, so every city row of that province
                        // is marked as belonging to this point.
                        sql = string.Format("update tm_base_filter_city set which_jxs='{0}',append_jxs_date='{1}',is_add_jxs=1 where PROVINCE='{2}'",
                            EscapeSql(jxs_id), DateTime.Now.ToString(ForSetting.datetimefmt), EscapeSql(lbFhZone.Items[i].ToString()));
                        if (!ForDbHelper.ExecSqlCmd(sql))
                        {
                            MessageBox.Show("错误发生(146301704)，" + ForDbHelper.DB_ERROR);
                            return;
                        }
                    }
                    MessageBox.Show("您好，修改成功！");
                    // The three reloads run only after a fully successful save, so the list and
                    // both pickers show the new assignments.
                    FilllvFhd();
                    fillFhZoneProvince();
                    fillNoOilFeeProvince();
                }
                else
                {
                    MessageBox.Show("错误发生(14630702)，" + ForDbHelper.DB_ERROR);
                    return;
                }
            }
            else
            {
                MessageBox.Show("发货点修改失败，请检查网络是否畅通！");
            }
        }

        /// <summary>
        /// Adds the selected province to the shipping list unless the same text is already listed.
        /// Nothing is written to the database until btnModify_Click runs.
        /// </summary>
        private void btnAddFhZone_Click(object sender, EventArgs e)
        {
            if (cbFhZone.SelectedItem == null)
            {
                return;
            }
            for (int i = 0; i < lbFhZone.Items.Count; i++)
            {
                if (lbFhZone.Items[i].ToString() == cbFhZone.SelectedItem.ToString())
                {
                    MessageBox.Show("您好，该区域已添加！");
                    return;
                }
            }
            lbFhZone.Items.Add(cbFhZone.SelectedItem.ToString());
        }

        /// <summary>
        /// Same duplicate check for the no-surcharge list. cbNoNeedOilZone has already left out
        /// provinces stored in noplanezone for any point.
        /// </summary>
        private void btnAddZone_Click(object sender, EventArgs e)
        {
            if (cbNoNeedOilZone.SelectedItem == null)
            {
                return;
            }
            for (int i = 0; i < lbNoOilFeeZone.Items.Count; i++)
            {
                if (lbNoOilFeeZone.Items[i].ToString() == cbNoNeedOilZone.SelectedItem.ToString())
                {
                    MessageBox.Show("您好，该区域已添加！");
                    return;
                }
            }
            lbNoOilFeeZone.Items.Add(cbNoNeedOilZone.SelectedItem.ToString());
        }

        /// <summary>
        /// Lists every CITY_NAME row stored for the province and selects the first one. When there
        /// are no rows, cbCity stays empty and nothing is selected.
        /// </summary>
        private void fillCity(string province)
        {
            this.cbCity.Items.Clear();
            string sql = string.Format("select * from tm_base_filter_city where PROVINCE='{0}'", EscapeSql(province));
            DataSet ds = ForDbHelper.getDataSet(sql);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    this.cbCity.Items.Add(ds.Tables[0].Rows[i]["CITY_NAME"].ToString());
                }
                cbCity.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Also runs when fillProvinceCity sets SelectedItem, which is how cbCity gets filled for
        /// the clicked row.
        /// </summary>
        private void cbProvince_SelectedIndexChanged(object sender, EventArgs e)
        {
            fillCity(this.cbProvince.SelectedItem.ToString());
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
