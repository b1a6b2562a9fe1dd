/*
 * Writes a number as Chinese numerals, for example 1 as 一 and 10 as 十.
 */
using System;

namespace EvreTix.Common
{
    //数字转中文数字,type为"1"时用一二三
    public class GetChineseNum
    {
        private static string[] digits = { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九" };

        private int num;

        public GetChineseNum(string num, string type)
        {
            this.num = DataConverter.CLng(num);
        }

        public string GetChinNum()
        {
            if (num < 10)
            {
                return digits[num];
            }
            // The tens digit is written only from 20: 12 gives 十二, 25 gives 二十五, 30 gives 三十.
            return (num >= 20 ? digits[num / 10] : "") + "十" + (num % 10 > 0 ? digits[num % 10] : "");
        }
    }
}
