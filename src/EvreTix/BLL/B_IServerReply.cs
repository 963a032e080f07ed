/*
 * Lists a member's questions that have replies in a given read state.
 */
using System;
using System.Data;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    public class B_IServerReply
    {
        /// <summary>
        /// 会员的问题中有该阅读状态回复的（0：未读）
        /// </summary>
        public DataTable GetReadMess(int readState, int userId)
        {
            // DISTINCT keeps a question with several matching replies to one row.
            return Sql.Query("SELECT DISTINCT q.QuestionId AS questionid, q.Title AS title FROM ZL_IServer q JOIN ZL_IServerReply r ON r.QuestionId=q.QuestionId WHERE r.ReadState=@p0 AND q.UserId=@p1", readState, userId);
        }
    }
}
