using System;

namespace dranevan
{
    /// <summary>
    /// 运单号的“下一单号”规则。待打印列表用它把连续的单号归成一个打印组，列表里有空白单号
    /// （未分配、或移除后的 ' '），所以不是单号的输入不抛异常，返回 ""（没有下一单号）。
    /// </summary>
    class sf_express
    {
        /// <summary>
        /// 顺丰单号 12 位：前 11 位是流水号，末位是 ForDbHelper.CalcCrcCode 的校验位。
        /// 下一单号：流水号加 1（补足 11 位），再算校验位。
        /// </summary>
        public static string Gen_Next_Sf_ExpressNumber(string code)
        {
            if (code == null || code.Length != 12 || !ForSetting.VerifyNumber(code))
            {
                return "";
            }
            long serial = long.Parse(code.Substring(0, 11)) + 1;
            return ForDbHelper.CalcCrcCode(serial.ToString("D11"));
        }

        /// <summary>
        /// 自定义快递：与 UpDataToJD.Gen_Next_Define_ExpressNumber 同一规则，单号加 1，不足 12 位左补 0。
        /// </summary>
        public static string Gen_Next_St_ExpressNumber(string code)
        {
            if (code == null || !ForSetting.VerifyNumber(code))
            {
                return "";
            }
            string str = (double.Parse(code) + 1.0).ToString();
            if (str.Length < 12)
            {
                return new string('0', 12 - str.Length) + str;
            }
            return str;
        }
    }
}
