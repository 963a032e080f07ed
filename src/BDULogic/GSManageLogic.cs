/*
 * Writes the seturl column of one ZL_User row, found by UserID, through Sql.
 */
using System;
using EvreTix.SQLDAL;

namespace BDULogic
{
    public class GSManageLogic
    {
        public static void UpdateSeturl(int userId, string seturl)
        {
            Sql.Execute("UPDATE ZL_User SET seturl=@p0 WHERE UserID=@p1", seturl, userId);
        }
    }
}
