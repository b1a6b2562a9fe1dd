/*
 * Reads rows of the Questions table by a comma-separated id list such as the basket holds, by
 * class and optional knowledge point, or one question by id for its type.
 */
using System;
using System.Data;
using EvreTix.Common;
using EvreTix.Model;

namespace EvreTix.BLL
{
    //试题
    public class B_Questions
    {
        //试题篮中的试题,ids为"id,id,",没有时为null
        public DataTable SelectSession(string ids)
        {
            string filter = "";
            // Turns "3,7," into ",'3','7'"; each id goes through CLng, so a non-numeric id becomes
            // '0'.
            foreach (string id in ids.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                filter += ",'" + DataConverter.CLng(id) + "'";
            }
            if (filter == "")
            {
                return null;
            }
            DataTable dt = DataHelper.Select("Questions", "p_id IN (" + filter.Substring(1) + ")");
            // Null also when no id matched, so callers test for null, not for an empty table.
            return dt.Rows.Count > 0 ? dt : null;
        }

        //栏目的试题,p_Knowledge不为0时只取该知识点的
        public DataTable GetSelectByCid(int p_Class, int p_Knowledge)
        {
            string filter = "p_Class = '" + p_Class + "'";
            if (p_Knowledge > 0)
            {
                filter += " AND p_Knowledge = '" + p_Knowledge + "'";
            }
            return DataHelper.Select("Questions", filter);
        }

        public M_Questions GetSelect(int p_id)
        {
            M_Questions model = new M_Questions();
            // Reuses SelectSession with a single id; on no match p_id and p_Type stay 0.
            DataTable dt = SelectSession(p_id.ToString());
            if (dt != null)
            {
                model.p_id = p_id;
                model.p_Type = DataConverter.CLng(dt.Rows[0]["p_Type"]);
            }
            return model;
        }
    }
}
