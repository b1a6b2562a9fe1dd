/*
 * Makes a file name from the current time to the second followed by a random number from 1000 to
 * 9999.
 */
using System;

namespace EvreTix.Common
{
    public class DataSecurity
    {
        private static Random rnd = new Random();

        //随机文件名
        public static string MakeFileRndName()
        {
            lock (rnd)
            {
                return DateTime.Now.ToString("yyyyMMddHHmmss") + rnd.Next(1000, 10000).ToString();
            }
        }
    }
}
