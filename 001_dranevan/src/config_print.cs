/*
 * Holds printing settings in static string properties, so every form reads and writes one shared
 * copy for the life of the process. One group has the sf_ prefix and the other the deliver_
 * prefix, and no defaults are set, so each value stays null until it is assigned.
 */
using System.Windows.Forms;
using dranevan.Model;
namespace dranevan
{
    class config_print
    {
        public static string sf_month_cardnumber { get; set; }
        public static string sf_customer_id { get; set; }
        public static string sf_verify_code { get; set; }
        public static string sf_recv_persion { get; set; }
        public static string sf_print_remark { get; set; }
        public static string sf_send_province { get; set; }
        public static string sf_send_city { get; set; }
        public static string sf_send_zipcode { get; set; }
        public static string deliver_company_name { get; set; }
        public static string deliver_person { get; set; }
        public static string deliver_phone { get; set; }
        public static string deliver_address { get; set; }
        public static string deliver_other_expressname { get; set; }
    }
}
