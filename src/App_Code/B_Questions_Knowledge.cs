/*
 * Reads knowledge points from Questions_Knowledge, either all of one class as id and name models
 * or a single name by id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EvreTix.Common;
using EvreTix.Model;

namespace EvreTix.BLL
{
    //知识点
    public class B_Questions_Knowledge
    {
        //栏目的知识点
        public List<M_Questions_Knowledge> GetSelectByCid(int K_ClassId)
        {
            List<M_Questions_Knowledge> list = new List<M_Questions_Knowledge>();
            // Each matching row becomes a model; no match gives an empty list rather than null.
            foreach (DataRow dr in DataHelper.Select("Questions_Knowledge", "K_ClassId = '" + K_ClassId + "'").Rows)
            {
                M_Questions_Knowledge model = new M_Questions_Knowledge();
                model.K_id = DataConverter.CLng(dr["K_id"]);
                model.K_name = dr["K_name"].ToString();
                list.Add(model);
            }
            return list;
        }

        public M_Questions_Knowledge GetSelectById(int K_id)
        {
            M_Questions_Knowledge model = new M_Questions_Knowledge();
            // Only K_name is filled; K_id stays 0, and the name is null when no row matches.
            model.K_name = DataHelper.Value("Questions_Knowledge", "K_id = '" + K_id + "'", "K_name");
            return model;
        }
    }
}
