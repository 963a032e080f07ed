/*
 * Reads and inserts ZL_BookRead rows through Sql; a lookup needs Gid, UserId and IsAudit all to
 * match, and gives an empty model if none does.
 */
using System;
using EvreTix.Model;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    public class B_BookRead
    {
        public M_BookRead GetSelectByGidAndUserid(int gid, int userId, int isAudit)
        {
            return Sql.GetModel<M_BookRead>(Sql.Query("SELECT * FROM ZL_BookRead WHERE Gid=@p0 AND UserId=@p1 AND IsAudit=@p2", gid, userId, isAudit));
        }
        public int GetInsert(M_BookRead model)
        {
            return Sql.Insert("ZL_BookRead", model, "Id");
        }
    }
}
