/*
 * Inserts an M_QrCode into ZL_QrCode, writing every property and returning the new row ID.
 */
using System;
using EvreTix.Model;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    public class B_QrCode
    {
        public int GetInsert(M_QrCode model)
        {
            return Sql.Insert("ZL_QrCode", model, null);
        }
    }
}
