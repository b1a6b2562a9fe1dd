using System;
using System.Data;
using EvreTix.Common;
using EvreTix.Model;

namespace EvreTix.BLL
{
    //题型
    public class B_Questions_Type
    {
        public M_Questions_Type GetSelectById(int T_Id)
        {
            M_Questions_Type model = new M_Questions_Type();
            DataTable dt = DataHelper.Select("Questions_Type", "T_Id = '" + T_Id + "'");
            if (dt.Rows.Count > 0)
            {
                model.T_Name = dt.Rows[0]["T_Name"].ToString();
            }
            return model;
        }
    }
}
