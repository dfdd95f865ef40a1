/*
 * Holds the program's shared settings in static fields and provides helpers around them: DES
 * encryption of strings and of a counter, SMTP mail sending, CSV quoting, MD5 hex digests, ASCII
 * format checks and a small OleDb data-access layer. The static fields are set once and read from
 * anywhere. The database helpers are instance methods that share one OleDbConnection, which the
 * constructor builds from db_constr, so db_constr must be assigned before an instance is created.
 * Each database method opens that connection only if it is closed, and closes it again before
 * returning, so no call leaves it open for the next one.
 */
using System;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.IO;
using System.Net.Mail;

namespace dranevan
{
    class ForSetting
    {
        public static string CurVersion = "V19.03";
        public static string datefmt = "yyyy-MM-dd";
        /// <summary>
        /// A 24-hour pattern used for every timestamp the shown code writes: the scan and return
        /// dates inserted here and the print date set when a waybill page is drawn. As text it
        /// sorts in time order.
        /// </summary>
        public static string datetimefmt = "yyyy-MM-dd HH:mm:ss";
        /// <summary>
        /// The same fields with the separators removed, giving a 14-digit stamp that contains no
        /// characters that are invalid in file names.
        /// </summary>
        public static string datetimefilename = "yyyyMMddHHmmss";
        public static string sf_express_name = "顺丰";
        public static string yt_express_name = "圆通";
        public static string st_express_name = "申通";
        public static bool isLoginOK = false;
        public static string companyinfo_allowsf = "0";
        public static string companyinfo_name;
        public static string companyinfo_contact;
        public static string companyinfo_address;
        public static string companyinfo_phone;
        public static string companyinfo_sf_monthcode;
        public static string companyinfo_sf_custid;
        public static string companyinfo_sf_monthpwd;
        public static string companyinfo_sfexpress_people;
        public static string companyinfo_sf_remark;
        public static string companyinfo_j_province;
        public static string companyinfo_j_city;
        public static string companyinfo_yjd_code;
        public static string expressone;
        //以下为行列分隔符
        public static string col_seprater="_$%_"; 
        public static string rd_seprater="_(&_";
        public static string sep_remark = "_%(&_";
        //发送邮件和短信所需的变量
        public static string sms_col_seprater = "_()_";
        public static string sms_rd_seprater = "_&#_";
        public static string upload_express_col_seprater = "_*(_";
        public static string upload_express_rd_seprater = "_&$_";

        /// <summary>
        /// This is the key for GenDESCSmsCount and DecodeDESCSmsCount. Its UTF-16 bytes become both
        /// the DES key and the IV, so it must encode to exactly 8 bytes, which means 4 ordinary
        /// characters.
        /// </summary>
        public static string encryptKey = "XXXX";
        public static string ip_address = "192.168.0.101";
        public static string pc_name = "pc-user";
        public static string is_allowkefu_login = "0";
        public static string email_from_smtp_host = "smtp.163.com";
        public static string email_from_name = "sender";
        public static string email_from_name_pwd = "<password>";
        public static string email_from_mail = "sender@mail.example";
        public static string email_to_mail = "receiver@mail.example";
        public static string right = "";
        public static string action_result;

        public static string server_name = "";

        /// <summary>
        /// Each instance owns this connection, and every database method of that instance uses it.
        /// It stays null if the constructor fails.
        /// </summary>
        public OleDbConnection conn = null;

        public static int db_src_kind = -1;

        public static string db_constr = "";

        public static int which_kind_of_express = 0;
        public static string PrintDir = "./订单打印历史记录/";
        /// <summary>
        /// Static initializers run once, when ForSetting is first touched, so these start at that
        /// moment or one day before it.
        /// </summary>
        public static DateTime last_download_dt = DateTime.Now;
        public static DateTime last_query_dt = DateTime.Now.AddDays(-1);
        public static DateTime JD_PRINT_last_query_dt = DateTime.Now.AddDays(-1);
        public static DateTime SEND_LATER_last_query_dt = DateTime.Now.AddDays(-1);
        public static DateTime CALC_SEND_last_query_dt = DateTime.Now.AddDays(-1);
        public static DateTime SMS_last_query_dt = DateTime.Now.AddDays(-1);
        public static DateTime UnSend_fromDate;
        public static DateTime UnSend_toDate;
        /// <summary>
        /// The constructor only builds the connection object from db_constr and does not open it. A
        /// failure, such as a malformed connection string, is only written to the console and
        /// leaves conn null.
        /// </summary>
        public ForSetting()
        {
            try
            {
                conn = new OleDbConnection(ForSetting.db_constr);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// Encrypts the UTF-16 bytes of sdata with DES, using the UTF-16 bytes of key as both key
        /// and IV, and returns the raw cipher bytes. Because of this the key must be 4 characters
        /// (8 bytes). Any other length, a null argument or any other failure returns null instead
        /// of throwing. The output is padded to whole 8-byte blocks and always gains at least one
        /// byte: 6 plaintext bytes become 8, and 8 become 16.
        /// </summary>
        public static byte[] EncodeString(string key, string sdata)
        {
            try
            {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                byte[] desKey = Encoding.Unicode.GetBytes(key);
                byte[] PlainText = Encoding.Unicode.GetBytes(sdata);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(desKey, desKey), CryptoStreamMode.Write);
                cs.Write(PlainText, 0, PlainText.Length);
                // FlushFinalBlock writes the padded last block, so reading ms before this call
                // would miss the final 8 bytes.
                cs.FlushFinalBlock();
                return ms.ToArray();
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Reverses EncodeString when given the same key and returns the text. It returns an empty
        /// string when decryption fails, for example on a wrong key, data whose length is not a
        /// multiple of 8, or bad padding. A caller cannot tell that failure apart from encrypted
        /// empty text.
        /// </summary>
        public static string DecodeByte(string key, byte[] data)
        {
            try
            {

                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                byte[] desKey = Encoding.Unicode.GetBytes(key);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(desKey, desKey), CryptoStreamMode.Write);
                cs.Write(data, 0, data.Length);
                cs.FlushFinalBlock();
                return Encoding.Unicode.GetString(ms.ToArray());
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Encrypts the decimal text of sms_count under encryptKey and returns it as Base64, so it
        /// can be stored as text. For 100, the text "100" is 6 UTF-16 bytes, which are padded to
        /// one 8-byte block and shown as 12 Base64 characters. Unlike EncodeString, this method
        /// catches no errors.
        /// </summary>
        public static string GenDESCSmsCount(int sms_count)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            byte[] desKey = Encoding.Unicode.GetBytes(ForSetting.encryptKey);

            byte[] PlainText = Encoding.Unicode.GetBytes(sms_count.ToString());
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(desKey, desKey), CryptoStreamMode.Write);
            cs.Write(PlainText, 0, PlainText.Length);
            cs.FlushFinalBlock();
            return Convert.ToBase64String(ms.ToArray());
        }

        /// <summary>
        /// Reverses GenDESCSmsCount. Invalid Base64, a wrong key or bad padding throws
        /// FormatException or CryptographicException to the caller. So does decrypted text that
        /// int.Parse rejects. No default value is ever returned.
        /// </summary>
        public static int DecodeDESCSmsCount(string companyinfo_sms)
        {

            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            byte[] desKey = Encoding.Unicode.GetBytes(ForSetting.encryptKey);

            byte[] CipherText = Convert.FromBase64String(companyinfo_sms);
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(desKey, desKey), CryptoStreamMode.Write);
            cs.Write(CipherText, 0, CipherText.Length);
            cs.FlushFinalBlock();
            return int.Parse(Encoding.Unicode.GetString(ms.ToArray()));
        }

        /// <summary>
        /// Sends one message to a single recipient through the given SMTP host, logging in with
        /// from_name and from_name_pwd rather than from_mail. It returns false only when Send
        /// throws. A malformed from_mail or to_mail throws while the message is built, before the
        /// try, so that error reaches the caller. The client and the message are disposed in either
        /// case.
        /// </summary>
        public static bool sendMail(string from_smtp_host, string from_name, string from_name_pwd, string from_mail, string from_title, string to_mail, string strbody)
        {

            MailAddress mailFrom = new MailAddress(from_mail, from_name);
            MailMessage mailToSend = new MailMessage();

            mailToSend.Subject = from_title;
            mailToSend.From = mailFrom;

            mailToSend.To.Add(to_mail);

            mailToSend.Body = strbody;
            mailToSend.BodyEncoding = Encoding.UTF8;
            mailToSend.Priority = MailPriority.Normal;
            mailToSend.DeliveryNotificationOptions = DeliveryNotificationOptions.OnSuccess;

            SmtpClient client = new SmtpClient();
            client.Host = from_smtp_host;
            // Default credentials are switched off so that the explicit NetworkCredential set
            // below is the one used.
            client.UseDefaultCredentials = false;
            client.Credentials = new System.Net.NetworkCredential(from_name, from_name_pwd);
            client.DeliveryMethod = SmtpDeliveryMethod.Network;
            try
            {
                client.Send(mailToSend);
            }
            catch (Exception) {
                return false;
            }
            finally
            {
                client.Dispose();
                mailToSend.Dispose();
            }
            return true;
        }

        /// <summary>
        /// One value of a CSV export: in double quotes, with its own double quotes written twice,
        /// so a comma or quote in the value keeps the columns in place.
        /// </summary>
        public static string CsvText(string value)
        {
            // Example: ab"c becomes "ab""c". A null value throws, so a missing value must be
            // passed as an empty string.
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of input and returns the 16-byte digest as 32 lowercase hex
        /// characters, two per byte via x2. Equal inputs always give equal strings, so results can
        /// be compared as text.
        /// </summary>
        public static string GetMd5Hash(string input)
        {
            MD5 md5Hash = MD5.Create();
            byte[] data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(input));
            StringBuilder sBuilder = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                sBuilder.Append(data[i].ToString("x2"));
            }
            return sBuilder.ToString();
        }

        public static string GetUploadExpressHeader(string name)
        {
            // A fixed suffix is appended before hashing, so the result differs from
            // GetMd5Hash(name) and can only be reproduced by code that uses the same suffix.
            return GetMd5Hash(name + "SALT_PLACEHOLDER");
        }
        /// <summary>
        /// 检查是否为字母数字
        /// </summary>
        public static bool VerifyString(string strcode)
        {
            // The anchors and the + require at least one character and allow only ASCII letters
            // and digits: "ab12" passes, "" and "ab-1" fail, and null throws.
            System.Text.RegularExpressions.Regex isNumberOrChar = new System.Text.RegularExpressions.Regex(@"^[A-Za-z0-9]+$");
            return isNumberOrChar.IsMatch(strcode);
        }


        /// <summary>
        /// 数字验证
        /// </summary>
        /// <param name="strcode"></param>
        /// <returns></returns>
        public static bool VerifyNumber(string strcode)
        {
            // Accepts only ASCII digits, at least one: "007" passes, while "", "-1" and "1.5"
            // fail. This checks the format only, so a long digit string can still overflow
            // int.Parse.
            System.Text.RegularExpressions.Regex isNumber = new System.Text.RegularExpressions.Regex(@"^[0-9]+$");
            return isNumber.IsMatch(strcode);
        }

        /// <summary>
        /// 将字符串转换为UTF8编码的字节数组
        /// </summary>
        public static byte[] ResultToUTF8Array(string strContent)
        {
            // Null passes through as null instead of throwing, so saveFchGuid can give a missing
            // result straight to its parameter.
            if (strContent == null)
            {
                return null;
            }
            return Encoding.UTF8.GetBytes(strContent);
        }

        //============== 将字节流转换为utf8编码得字符串
        public string UTF8ArrayToString(byte[] arrayContent)
        {
            // Mirrors ResultToUTF8Array: a null input gives a null output.
            if (arrayContent == null)
            {
                return null;
            }
            return Encoding.UTF8.GetString(arrayContent);

        }

        /// <summary>
        /// Inserts one fchguid row with the result text stored as UTF-8 bytes, the upload flag set
        /// to 0 and the scan time set to now. It returns false on any exception or when
        /// ExecuteNonQuery reports -1, and true otherwise. The connection is closed in finally
        /// whether or not the insert worked.
        /// </summary>
        public bool saveFchGuid(string guid, string strResult, string producttype, string jxs, int score, int count)
        {
            try
            {
                string sqlcmd1 = "insert into fchguid(fchguid_guid,fchguid_data,fchguid_isupload,fchguid_scan_date,fchguid_producttype,fchguid_jxs,fchguid_score,fchguid_count) values(@fchguid_guid,@fchguid_data,@fchguid_isupload,@fchguid_scan_date,@fchguid_producttype,@fchguid_jxs,@fchguid_score,@fchguid_count)";
                // OleDb binds parameters by their position, not by the @ names, so the order in
                // which they are added below must match the order of the names in VALUES.
                System.Data.OleDb.OleDbParameter[] myPar;
                myPar = new System.Data.OleDb.OleDbParameter[8];

                myPar[0] = new System.Data.OleDb.OleDbParameter("@fchguid_guid", System.Data.OleDb.OleDbType.VarChar);
                myPar[0].Value = guid;

                myPar[1] = new System.Data.OleDb.OleDbParameter("@fchguid_data", System.Data.OleDb.OleDbType.Binary);
                myPar[1].Value = ResultToUTF8Array(strResult);

                myPar[2] = new System.Data.OleDb.OleDbParameter("@fchguid_isupload", System.Data.OleDb.OleDbType.Integer);
                myPar[2].Value = 0;
                myPar[3] = new System.Data.OleDb.OleDbParameter("@fchguid_scan_date", System.Data.OleDb.OleDbType.Date);
                // The date is passed as text in datetimefmt, and the provider converts it for the
                // Date column.
                myPar[3].Value = System.DateTime.Now.ToString(datetimefmt);
                myPar[4] = new System.Data.OleDb.OleDbParameter("@fchguid_producttype", System.Data.OleDb.OleDbType.VarChar);
                myPar[4].Value = producttype;
                myPar[5] = new System.Data.OleDb.OleDbParameter("@fchguid_jxs", System.Data.OleDb.OleDbType.VarChar);
                myPar[5].Value = jxs;
                myPar[6] = new System.Data.OleDb.OleDbParameter("@fchguid_score", System.Data.OleDb.OleDbType.Integer);
                myPar[6].Value = score;

                myPar[7] = new System.Data.OleDb.OleDbParameter("@fchguid_count", System.Data.OleDb.OleDbType.Integer);
                myPar[7].Value = count;

                OleDbCommand cmd = new OleDbCommand(sqlcmd1, conn);

                cmd.Parameters.Add(myPar[0]);
                cmd.Parameters.Add(myPar[1]);
                cmd.Parameters.Add(myPar[2]);
                cmd.Parameters.Add(myPar[3]);
                cmd.Parameters.Add(myPar[4]);
                cmd.Parameters.Add(myPar[5]);
                cmd.Parameters.Add(myPar[6]);
                cmd.Parameters.Add(myPar[7]);

                // The connection is opened only if it is closed, so one already open is reused;
                // finally closes it in either case.
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                int iRet = cmd.ExecuteNonQuery();
                if (iRet == -1)
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (conn.State != ConnectionState.Closed)
                {
                    conn.Close();
                }
            }


            return true;
        }

        /// <summary>
        /// Follows the same pattern as saveFchGuid for the tuihuoguid table. It inserts one row of
        /// guid, current time and count, uses the same positional binding and close-in-finally, and
        /// returns false on any error or a -1 result.
        /// </summary>
        public bool saveTuihuoGuid(string guid,int count)
        {
            try
            {
                string sqlcmd1 = "insert into tuihuoguid(tuihuoguid_guid,tuihuoguid_date,tuihuoguid_count) values(@tuihuoguid_guid,@tuihuoguid_date,@tuihuoguid_count)";
                System.Data.OleDb.OleDbParameter[] myPar;
                myPar = new System.Data.OleDb.OleDbParameter[3];

                myPar[0] = new System.Data.OleDb.OleDbParameter("@tuihuoguid_guid", System.Data.OleDb.OleDbType.VarChar);
                myPar[0].Value = guid;

                myPar[1] = new System.Data.OleDb.OleDbParameter("@tuihuoguid_date", System.Data.OleDb.OleDbType.Date);
                myPar[1].Value = System.DateTime.Now.ToString(datetimefmt);
                myPar[2] = new System.Data.OleDb.OleDbParameter("@tuihuoguid_count", System.Data.OleDb.OleDbType.Integer);
                myPar[2].Value = count;

                OleDbCommand cmd = new OleDbCommand(sqlcmd1, conn);

                cmd.Parameters.Add(myPar[0]);
                cmd.Parameters.Add(myPar[1]);
                cmd.Parameters.Add(myPar[2]);

                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                int iRet = cmd.ExecuteNonQuery();
                if (iRet == -1)
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (conn.State != ConnectionState.Closed)
                {
                    conn.Close();
                }
            }


            return true;
        }

        /// <summary>
        /// Runs sqlcmd exactly as given and returns everything it selects in a new DataSet. Unlike
        /// the insert methods it catches nothing, so a failed Open or Fill throws to the caller.
        /// </summary>
        public System.Data.DataSet getDateSet(string sqlcmd)
        {
            System.Data.OleDb.OleDbDataAdapter sqlDataAdapter = new System.Data.OleDb.OleDbDataAdapter();
            // Open happens before the try, so if it fails the finally that closes the connection
            // is never reached.
            if (conn.State == System.Data.ConnectionState.Closed)
            {
                conn.Open();
            }
            System.Data.OleDb.OleDbCommand cmdSel = new System.Data.OleDb.OleDbCommand(sqlcmd, conn);
            cmdSel.CommandType = System.Data.CommandType.Text;

            sqlDataAdapter.SelectCommand = cmdSel;

            DataSet ds = new System.Data.DataSet();
            try
            {
                sqlDataAdapter.Fill(ds);
            }
            finally
            {
                conn.Close();
            }
            return ds;
        }

        /// <summary>
        /// Executes any non-query SQL text exactly as passed, with no parameters. On an exception
        /// it returns false and writes the message to retError. On success or a -1 result, retError
        /// keeps whatever value the caller passed in, so a caller that reads it must clear it
        /// first.
        /// </summary>
        public bool insertData(string sqlcmd, ref string retError)
        {
            try
            {
                System.Data.OleDb.OleDbCommand sqlCmd = new System.Data.OleDb.OleDbCommand(sqlcmd, conn);
                if (conn.State == System.Data.ConnectionState.Closed)
                {
                    conn.Open();
                }
                int iRet = sqlCmd.ExecuteNonQuery();
                if (iRet == -1)
                {
                    return false;
                }
            }
            catch (Exception err)
            {
                retError = err.Message;
                return false;
            }
            finally
            {
                if (conn.State != ConnectionState.Closed)
                {
                    conn.Close();
                }
            }
            return true;

        }
    }
}
