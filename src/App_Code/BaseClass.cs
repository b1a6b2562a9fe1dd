/*
 * String helpers that take the first or last n characters, returning the whole string when it is
 * no longer than n.
 */
using System;

namespace EvreTix.Common
{
    public class BaseClass
    {
        //左边n个字符
        public static string Left(string str, int n)
        {
            return str.Length > n ? str.Substring(0, n) : str;
        }

        //右边n个字符
        public static string Right(string str, int n)
        {
            return str.Length > n ? str.Substring(str.Length - n) : str;
        }
    }
}
