/*
 * Looks up a paper's name by id in the Papers_System table; the name is null when no row matches.
 */
using System;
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
            model.p_name = DataHelper.Value("Papers_System", "p_id = '" + p_id + "'", "p_name");
            return model;
        }
    }
}
