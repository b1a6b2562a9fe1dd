/*
 * Reads question classes: the children of a parent class id, where 0 gives the top-level ones, and
 * a class's name by id.
 */
using System;
using System.Data;
using EvreTix.Common;
using EvreTix.Model;

namespace EvreTix.BLL
{
    //试题栏目
    public class B_Questions_Class
    {
        //子栏目,0为顶级栏目
        public DataTable GetSelectByC_ClassId(int C_ClassId)
        {
            return DataHelper.Select("Questions_Class", "C_ClassId = '" + C_ClassId + "'");
        }

        public M_Questions_Class GetSelect(int C_Id)
        {
            M_Questions_Class model = new M_Questions_Class();
            // C_ClassName is null when no row has that id.
            model.C_ClassName = DataHelper.Value("Questions_Class", "C_Id = '" + C_Id + "'", "C_ClassName");
            return model;
        }
    }
}
