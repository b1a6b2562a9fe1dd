/*
 * Turns any value into an int through its string form; null, empty or non-numeric input gives 0.
 */
using System;

namespace EvreTix.Common
{
    public class DataConverter
    {
        //转为整数,空值或非数字为0
        public static int CLng(object input)
        {
            int result;
            if (int.TryParse(Convert.ToString(input), out result))
            {
                return result;
            }
            return 0;
        }
    }
}
