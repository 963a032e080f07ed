/*
 * Loads one ZL_CommonModel row by GeneralID, or an empty model when none matches.
 */
using System;
using EvreTix.Model;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    public class B_Content
    {
        public M_CommonData GetCommonData(int generalId)
        {
            return Sql.GetModel<M_CommonData>(Sql.Sel("ZL_CommonModel", "GeneralID", generalId));
        }
    }
}
