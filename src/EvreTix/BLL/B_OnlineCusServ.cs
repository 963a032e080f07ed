/*
 * Queries ZL_OnlineCusServ for one seat's rows with Status 0, matching S_ID against the string
 * passed in.
 */
using System;
using System.Data;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    public class B_OnlineCusServ
    {
        /// <summary>
        /// 该客服席位等待中的会话
        /// </summary>
        public DataTable GetCharList(string seatId)
        {
            return Sql.Query("SELECT * FROM ZL_OnlineCusServ WHERE S_ID=@p0 AND Status=0", seatId);
        }
    }
}
