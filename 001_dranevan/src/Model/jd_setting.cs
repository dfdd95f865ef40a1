/*
 * A plain settings holder. Every value, including counts, weight and volume, is a string that the
 * reader must convert, and nothing is validated here.
 */
namespace dranevan.Model
{
    /// <summary>
    /// 京东接口设置，由 ForDbHelper.get_jd_setting 从 zentelix_jd_express_limit_count 读出，每个值都是字符串。
    /// </summary>
    public class jd_setting
    {
        public string jd_express_count;
        public string app_key;
        public string access_token;
        public string customerCode;
        public string sign;
        public string goodsType;
        public string wareHouseCode;
        public string salePlat;
        public string senderName;
        public string senderAddress;
        public string packageCount;
        public string weight;
        public string vloumn;
        public string app_secret;
    }
}
