/*
 * Member record from ZL_User, filled by GetModel and used to check the login cookie.
 */
using System;

namespace EvreTix.Model
{
    public class M_UserInfo
    {
        /// <summary>
        /// Numeric codes for Status, which is itself stored as a plain int.
        /// </summary>
        public enum UserStatus
        {
            Normal = 0,
            RegNew = 1,
            NormalDisabled = 2
        }
        public int UserID { get; set; }
        public string UserName { get; set; }
        public string UserPwd { get; set; }
        public string Email { get; set; }
        public int Status { get; set; }
        public string CheckNum { get; set; }
        public string seturl { get; set; }
        public string PayPassWord { get; set; }
        public DateTime LastLoginTimes { get; set; }
        /// <summary>
        /// 查无此用户时返回的空记录
        /// </summary>
        public bool IsNull
        {
            // GetModel leaves UserID at 0 when no row matches, and this property detects that.
            get { return UserID <= 0; }
        }
    }
}
