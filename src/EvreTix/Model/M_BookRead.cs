/*
 * A ZL_BookRead row, mapped by property name; GetInsert leaves Id out of the insert.
 */
using System;

namespace EvreTix.Model
{
    public class M_BookRead
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public DateTime EffectTime { get; set; }
        public string EndTime { get; set; }
        public int Gid { get; set; }
        public int IsAudit { get; set; }
        public int UserId { get; set; }
    }
}
