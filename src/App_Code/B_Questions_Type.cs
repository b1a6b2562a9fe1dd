/*
 * Looks up a question type's display name by id; the name is null when no row in Questions_Type
 * matches.
 */
using System;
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
            model.T_Name = DataHelper.Value("Questions_Type", "T_Id = '" + T_Id + "'", "T_Name");
            return model;
        }
    }
}
