using System;
using System.Data;
using EvreTix.Common;
using EvreTix.Model;

namespace EvreTix.BLL
{
    //试卷
    public class B_Papers_System
    {
        public M_Papers_System GetSelect(int p_id)
        {
            M_Papers_System model = new M_Papers_System();
            DataTable dt = DataHelper.Select("Papers_System", "p_id = '" + p_id + "'");
            if (dt.Rows.Count > 0)
            {
                model.p_name = dt.Rows[0]["p_name"].ToString();
            }
            return model;
        }
    }
}
