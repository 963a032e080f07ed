/*
 * Member profile stored in ZL_UserBase and read by UserId through B_User. AddBase writes every
 * property, UserId included, and UpdateBase finds the row to change by UserId.
 */
using System;

namespace EvreTix.Model
{
    public class M_Uinfo
    {
        public int UserId { get; set; }
        public string Address { get; set; }
        public string BirthDay { get; set; }
        public int FaceHeight { get; set; }
        public int FaceWidth { get; set; }
        public string UserFace { get; set; }
        public string Fax { get; set; }
        public string HomePage { get; set; }
        public string ICQ { get; set; }
        public string HomePhone { get; set; }
        /// <summary>
        /// GetUserBaseIDByUserID reads this field alone; it is null when no profile row exists.
        /// </summary>
        public string IDCard { get; set; }
        public string Mobile { get; set; }
        public string MSN { get; set; }
        public string OfficePhone { get; set; }
        public int Privating { get; set; }
        public string PHS { get; set; }
        public string QQ { get; set; }
        public string Sign { get; set; }
        public string TrueName { get; set; }
        public string UC { get; set; }
        /// <summary>
        /// Filled through Convert.ChangeType, so the column value must convert to a boolean.
        /// </summary>
        public bool UserSex { get; set; }
        public string Yahoo { get; set; }
        public string ZipCode { get; set; }
        public string HoneyName { get; set; }
        public string CardType { get; set; }
        public string Position { get; set; }
        public string CompanyName { get; set; }
        public string Email { get; set; }
    }
}
