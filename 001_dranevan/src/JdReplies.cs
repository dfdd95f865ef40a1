/*
 * Plain data classes with no logic. SmsRd and ForSetting1 hold a message record and process-wide
 * settings. The rest model replies from several JD service calls: range check, waybill code fetch,
 * waybill send, and the virtual coupon get, appoint, deliver, rollback and invalidate calls. Each
 * reply is three levels deep: an outer wrapper with one property, a response object with a string
 * code, and a nested result object. Callers must check each level for null before reading down the
 * chain.
 */
using System.Collections.Generic;

namespace dranevan
{
	/// <summary>
	/// Pairs a guid string with an sms string as public fields, with no constructor or checks.
	/// </summary>
	internal class SmsRd
	{
		public string guid;

		public string sms;
	}

	/// <summary>
	/// All members are static and not readonly, so every part of the program shares one copy, and
	/// an assignment anywhere changes the value for all later readers.
	/// </summary>
	internal class ForSetting1
	{
		public static string sf_express_name = "顺丰";

		public static string yt_express_name = "圆通";

		public static bool bFlag = false;

		public static string LoginPwd = "<LOGIN_PASSWORD>";

		/// <summary>
		/// Each separator is a multi-character token, so splitting on it needs the string overload
		/// of Split rather than a char. A value that itself contains the token would be cut at that
		/// point.
		/// </summary>
		public static string col_seprater = "_$%_";

		public static string rd_seprater = "_(&_";

		public static string sms_col_seprater = "_()_";

		public static string sms_rd_seprater = "_&#_";

		public static string encryptKey = "<ENCRYPT_KEY>";

		public static string CurVersion = "V8.82";

		public static string ip_address = "192.168.0.101";

		public static string pc_name = "workstation01";

		public static string is_allowkefu_login = "0";

		public static string email_from_smtp_host = "smtp.163.com";

		public static string email_from_name = "mailer01";

		public static string email_from_name_pwd = "<EMAIL_PASSWORD>";

		public static string email_from_mail = "mailer01@mail.example";

		public static string email_to_mail = "support@vendor.example";

		/// <summary>
		/// Starts at -1 and db_constr starts empty. Nothing in this file assigns either, so they
		/// keep these values until other code sets them.
		/// </summary>
		public static int db_src_kind = -1;

		public static string db_constr = "";
	}
	#region 调用京东配送线路查询

	#region 调用应答

	/// <summary>
	/// The outer code is a string, compared as text, while resultInfo.code is an int, so the two
	/// levels report status in different types.
	/// </summary>
	public class Jingdong_etms_range_check_responce
	{
		/// <summary>
		/// 000表示成功，非0表示失败
		/// </summary>
		public string code { get; set; }

		public ResultInfo resultInfo { get; set; }
	}

	public class ResultInfo
	{
		public string message { get; set; }

		public int code { get; set; }
	}

	public class etms_range_check_responce
	{
		public Jingdong_etms_range_check_responce jingdong_etms_range_check_responce { get; set; }
	}

	#endregion

	#endregion

	#region 调用京东获取快递单

	#region 调用应答
	/// <summary>
	/// Adds deliveryIdList to the message and code pair that ResultInfo has, so the two result
	/// types cannot be swapped for each other.
	/// </summary>
	public class Express_ResultInfo
	{
		public string message { get; set; }

		public int code { get; set; }


		public List<string> deliveryIdList { get; set; }
	}

	public class Jingdong_etms_waybillcode_get_responce
	{
		/// <summary>
		/// 000表示成功，非0表示失败
		/// </summary>
		public string code { get; set; }

		public Express_ResultInfo resultInfo { get; set; }
	}

	public class GotJdExpress
	{
		public Jingdong_etms_waybillcode_get_responce jingdong_etms_waybillcode_get_responce { get; set; }
	}

	#endregion

	#endregion

	#region 调用京东快递单确认获取运单号

	#region 调用应答

	public class RealSend_ResultInfo
	{
		/// <summary>
		/// 描述信息(详细描述失败原因)
		/// </summary>
		public string message { get; set; }

		/// <summary>
		/// 快递单号
		/// </summary>
		public string deliveryId { get; set; }

		/// <summary>
		/// jd返回码:0000为正确,非0000失败
		/// </summary>
		public int code { get; set; }

		/// <summary>
		/// 商家订单号
		/// </summary>
		public string orderId { get; set; }

	}

	public class RealSend_Jingdong_etms_waybill_send_responce
	{
		/// <summary>
		/// 000表示成功，非0表示失败
		/// </summary>
		public string code { get; set; }

		public RealSend_ResultInfo resultInfo { get; set; }
	}

	public class RealSend
	{
		public RealSend_Jingdong_etms_waybill_send_responce jingdong_etms_waybill_send_responce { get; set; }
	}
	#endregion

	#endregion


	#region

	#region 调用应答---类型：jd.vc.coupon.getCoupon

	/// <summary>
	/// 返回值
	/// </summary>
	public class GetCoupon_result
	{
		/// <summary>
		/// rtnMsg, success and rtnCode use camel case here and in the delivery and rollback
		/// results.
		/// </summary>
		public string rtnMsg { get; set; }
		public bool success { get; set; }
		public string rtnCode { get; set; }
	}


	public class Jingdong_virtual_crabCoupon_getcoupon_responce
	{
		public string code { get; set; }
		public GetCoupon_result getCoupon_result { get; set; }
	}

	public class jd_faka
	{
		public Jingdong_virtual_crabCoupon_getcoupon_responce jingdong_virtual_crabCoupon_getcoupon_responce { get; set; }
	}
	#endregion



	#endregion

	#region

	#region 虚拟主子订单预约 (jd.vc.coupon.appoint) 调用应答1

	/// <summary>
	/// 返回值
	/// </summary>
	public class AppointCoupon_result
	{
		/// <summary>
		/// The appoint and invalid results spell their fields rtn_msg and rtn_code with
		/// underscores. One shared result type would need renamed members for one of the two
		/// groups.
		/// </summary>
		public string rtn_msg { get; set; }
		public bool success { get; set; }
		public string rtn_code { get; set; }
	}


	public class Jingdong_virtual_crabCoupon_appoint_responce
	{
		public string code { get; set; }
		public AppointCoupon_result appointCoupon_result { get; set; }
	}

	public class jd_yuyue
	{
		public Jingdong_virtual_crabCoupon_appoint_responce jingdong_virtual_crabCoupon_appoint_responce { get; set; }
	}
	#endregion
	#endregion


	#region

	#region 虚拟主子订单确认发货 调用应答

	/// <summary>
	/// 返回值
	/// </summary>
	public class DeliveryCoupon_result
	{
		public string rtnMsg { get; set; }
		public bool success { get; set; }
		public string rtnCode { get; set; }
	}


	public class Jingdong_virtual_crabCoupon_deliverycoupon_responce
	{
		public string code { get; set; }
		public DeliveryCoupon_result deliveryCoupon_result { get; set; }
	}

	/// <summary>
	/// Like every wrapper in this file, it has a single property whose name is its type's name
	/// starting with a lower-case letter.
	/// </summary>
	public class jd_yuyue_fahuo
	{
		public Jingdong_virtual_crabCoupon_deliverycoupon_responce jingdong_virtual_crabCoupon_deliverycoupon_responce { get; set; }
	}
	#endregion

	#region 虚拟主子订单回滚发货（二次发货） 调用应答

	/// <summary>
	/// 返回值
	/// </summary>
	public class RollbackCoupon_result
	{
		public string rtnMsg { get; set; }
		public bool success { get; set; }
		public string rtnCode { get; set; }
	}


	public class Jingdong_virtual_crabCoupon_rollback_responce
	{
		public string code { get; set; }
		public RollbackCoupon_result rollbackCoupon_result { get; set; }
	}

	/// <summary>
	/// Holds the rollback reply, which has the same three-level shape and rtnMsg naming as the
	/// delivery reply above.
	/// </summary>
	public class JD_ZfKuaiDi
	{
		public Jingdong_virtual_crabCoupon_rollback_responce jingdong_virtual_crabCoupon_rollback_responce { get; set; }
	}
	#endregion


	#region 虚拟主子订单作废（不在需要，请作废）

	/// <summary>
	/// 返回值
	/// </summary>
	public class InvalidCoupon_result
	{
		public string rtn_msg { get; set; }
		public bool success { get; set; }
		public string rtn_code { get; set; }
	}


	public class Jingdong_virtual_crabCoupon_invalid_responce
	{
		public string code { get; set; }
		public InvalidCoupon_result invalidCoupon_result { get; set; }
	}


	public class JD_ZF_Card
	{
		public Jingdong_virtual_crabCoupon_invalid_responce jingdong_virtual_crabCoupon_invalid_responce { get; set; }
	}
	#endregion

	#endregion

}
