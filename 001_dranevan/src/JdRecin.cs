/*
 * Calls JD's routerjson API. Each public method places its business fields in a dictionary and
 * passes them, with the API method name, to Call. Call builds the system parameters, signs them,
 * posts them form-encoded to the configured address and deserializes the JSON reply into the
 * requested type. The request text comes back through cmd. A missing reply, a null reply or any
 * exception yields a fresh instance, so callers must check its root property instead of catching
 * errors.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace dranevan
{
    /// <summary>
    /// 京东开放平台接口（routerjson）。每个方法发一次调用：系统参数 app_key、access_token、timestamp、v、method，
    /// 业务参数以 JSON 放在 360buy_param_json，按京东的方式签名：
    /// sign = MD5(app_secret + 按参数名排序的 参数名参数值... + app_secret) 的大写十六进制。
    /// 调用方自己算的 sign 京东不认，这里按 app_secret 重新签名。
    /// 发出的请求放进 cmd，应答读进 JdReplies.cs 里的类；没有应答或应答不是该方法的（如 error_response）时，
    /// 返回对象的根属性为 null。接口地址取设置 dranevan_jd_api。
    /// </summary>
    public static class JdRecin
    {
        /// <summary>
        /// 预约信息上传
        /// </summary>
        public static jd_yuyue jd_yuyue_upload(string access_token, string app_key, string app_secret, string yuyuehao, string dealerId,
                                               string dealerName, string finishedDate, string operateType, string logistics, string shipDate,
                                               string consigneeName, string consigneePhone, string timestamp, string sign, ref string cmd)
        {
            // Keys become JSON property names exactly as spelled, so they must match the field
            // names the API expects.
            Dictionary<string, string> param = new Dictionary<string, string>();
            param["yuyuehao"] = yuyuehao;
            param["dealerId"] = dealerId;
            param["dealerName"] = dealerName;
            param["finishedDate"] = finishedDate;
            param["operateType"] = operateType;
            param["logistics"] = logistics;
            param["shipDate"] = shipDate;
            param["consigneeName"] = consigneeName;
            param["consigneePhone"] = consigneePhone;
            // The caller's timestamp is sent as given, and it is also part of the signed string.
            return Call<jd_yuyue>("jingdong.virtual.crabCoupon.appoint", access_token, app_key, app_secret, timestamp, param, ref cmd);
        }

        /// <summary>
        /// 发货信息上传
        /// </summary>
        public static jd_yuyue_fahuo jd_yuyuefahuo_upload(string access_token, string app_key, string app_secret, string yuyuehao,
                                                          string dealerName, string dealerId, string logisticsCode, string logisticsNo,
                                                          string logistics, string unOrderType, string shipDate, string consigneeName,
                                                          string consigneePhone, string unDriverCount, string timestamp, string sign, ref string cmd)
        {
            // Key spellings are sent as is and must match the API's field names.
            Dictionary<string, string> param = new Dictionary<string, string>();
            param["yuyuehao"] = yuyuehao;
            param["dealerName"] = dealerName;
            param["dealerId"] = dealerId;
            param["logisticsCode"] = logisticsCode;
            param["logisticsNo"] = logisticsNo;
            param["logistics"] = logistics;
            param["unOrderType"] = unOrderType;
            param["shipDate"] = shipDate;
            param["consigneeName"] = consigneeName;
            param["consigneePhone"] = consigneePhone;
            param["unDriverCount"] = unDriverCount;
            return Call<jd_yuyue_fahuo>("jingdong.virtual.crabCoupon.deliverycoupon", access_token, app_key, app_secret, timestamp, param, ref cmd);
        }

        /// <summary>
        /// 作废运单（回滚发货，可再次发货）
        /// </summary>
        public static JD_ZfKuaiDi jd_ZF_KuaiDI(string access_token, string app_key, string app_secret, string merchantId, string merchantName,
                                               string unDriverContractCode, string requestDate, string timestamp, string sign, ref string cmd)
        {
            // The same unDriverContractCode is used here and in jd_ZfCard, so both calls name the
            // contract in the same way.
            Dictionary<string, string> param = new Dictionary<string, string>();
            param["merchantId"] = merchantId;
            param["merchantName"] = merchantName;
            param["unDriverContractCode"] = unDriverContractCode;
            param["requestDate"] = requestDate;
            return Call<JD_ZfKuaiDi>("jingdong.virtual.crabCoupon.rollback", access_token, app_key, app_secret, timestamp, param, ref cmd);
        }

        /// <summary>
        /// 作废卡券（退款）
        /// </summary>
        public static JD_ZF_Card jd_ZfCard(string access_token, string app_key, string app_secret, string merchantId, string merchantName,
                                           string unDriverContractCode, string requestDate, string timestamp, string reason, string sign, ref string cmd)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param["merchantId"] = merchantId;
            param["merchantName"] = merchantName;
            param["unDriverContractCode"] = unDriverContractCode;
            param["requestDate"] = requestDate;
            param["reason"] = reason;
            return Call<JD_ZF_Card>("jingdong.virtual.crabCoupon.invalid", access_token, app_key, app_secret, timestamp, param, ref cmd);
        }

        /// <summary>
        /// 把卡号和运单号发给京东（发卡）。调用方不传时间戳，取当前时间。
        /// </summary>
        public static jd_faka Jd_Fk(ref string token_id, string appKey, string access_token, string appSecret, string shangjiaId,
                                    string dianpuName, string dianpuType, string saleType, string cardNum, string expressName,
                                    string expressCode, string outOrderNo, string outTradeNo, string sign, string remark,
                                    string shopName, string mobile)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param["shangjiaId"] = shangjiaId;
            param["dianpuName"] = dianpuName;
            param["dianpuType"] = dianpuType;
            param["saleType"] = saleType;
            param["cardNum"] = cardNum;
            param["expressName"] = expressName;
            param["expressCode"] = expressCode;
            param["outOrderNo"] = outOrderNo;
            param["outTradeNo"] = outTradeNo;
            param["remark"] = remark;
            param["shopName"] = shopName;
            param["mobile"] = mobile;
            // The request text is built but not returned to Jd_Fk's caller.
            string cmd = "";
            // The timestamp is the current local time formatted with ForSetting.datetimefmt.
            return Call<jd_faka>("jingdong.virtual.crabCoupon.getcoupon", access_token, appKey, appSecret,
                                 DateTime.Now.ToString(ForSetting.datetimefmt), param, ref cmd);
        }

        /// <summary>
        /// Signs and posts one API call and deserializes the reply into T. T needs a parameterless
        /// constructor so that an empty instance can stand in for every failure.
        /// </summary>
        private static T Call<T>(string method, string access_token, string app_key, string app_secret, string timestamp,
                                 Dictionary<string, string> param, ref string cmd) where T : new()
        {
            // Ordinal sorting compares character codes, so the order is 360buy_param_json (a digit
            // sorts before letters), access_token, app_key, method, timestamp, v. This same order
            // is used for both the signature and the body.
            SortedDictionary<string, string> sys = new SortedDictionary<string, string>(StringComparer.Ordinal);
            sys["360buy_param_json"] = JsonConvert.SerializeObject(param);
            sys["access_token"] = access_token;
            sys["app_key"] = app_key;
            sys["method"] = method;
            sys["timestamp"] = timestamp;
            sys["v"] = "2.0";

            // The signature covers the raw, unescaped values: app_secret +
            // "360buy_param_json{...}access_token..." + "v2.0" + app_secret.
            StringBuilder signStr = new StringBuilder(app_secret);
            StringBuilder body = new StringBuilder();
            foreach (KeyValuePair<string, string> kv in sys)
            {
                signStr.Append(kv.Key).Append(kv.Value);
                // The body carries escaped values, and a null value is sent as an empty string.
                // Every pair ends with '&', so sign can be appended directly.
                body.Append(kv.Key).Append('=').Append(Uri.EscapeDataString(kv.Value ?? "")).Append('&');
            }
            signStr.Append(app_secret);
            // The sign is added outside the sorted set and is not part of the string it signs. It
            // is the uppercase hex of the MD5.
            body.Append("sign=").Append(ForSetting.GetMd5Hash(signStr.ToString()).ToUpper());

            string url = Properties.Settings.Default.dranevan_jd_api;
            // cmd is set before the request is sent, so it holds the full URL with the body as its
            // query even when the call fails.
            cmd = url + "?" + body.ToString();
            try
            {
                using (WebClient wc = new WebClient())
                {
                    wc.Encoding = Encoding.UTF8;
                    wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded;charset=UTF-8";
                    // A POST with the form body; the same body is what appears in cmd.
                    string reply = wc.UploadString(url, body.ToString());
                    T ret = JsonConvert.DeserializeObject<T>(reply);
                    // A JSON "null" deserializes to null and is replaced by an empty T. A reply
                    // with a different root, such as error_response, leaves T's root property
                    // null.
                    return ret == null ? new T() : ret;
                }
            }
            catch (Exception)
            {
                // Network errors, HTTP error statuses and malformed JSON all end here with an
                // empty T; the exception detail is dropped.
                return new T();
            }
        }
    }
}
