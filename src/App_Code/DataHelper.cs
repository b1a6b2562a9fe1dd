/*
 * Holds the question data, read once from an XML file when the class is first used, and answers
 * filtered queries on its tables under a lock.
 */
using System;
using System.Data;
using System.Web;

namespace EvreTix.Common
{
    //试题数据:App_Data/Questions.xml,读入一次
    public class DataHelper
    {
        private static DataSet ds = Load();

        private static DataSet Load()
        {
            DataSet data = new DataSet();
            data.ReadXml(HttpRuntime.AppDomainAppPath + "App_Data/Questions.xml");
            return data;
        }

        //按条件取表中的行
        public static DataTable Select(string table, string filter)
        {
            lock (ds)
            {
                // Clone copies only the schema and matching rows are imported, so callers get
                // their own table to keep after the lock is released.
                DataTable dt = ds.Tables[table].Clone();
                foreach (DataRow dr in ds.Tables[table].Select(filter))
                {
                    dt.ImportRow(dr);
                }
                return dt;
            }
        }

        //第一行某列的值,没有行时为null
        public static string Value(string table, string filter, string column)
        {
            DataTable dt = Select(table, filter);
            // Only the first matching row counts.
            return dt.Rows.Count > 0 ? dt.Rows[0][column].ToString() : null;
        }
    }
}
