/*
 * Row inserted into ZL_QrCode; every property becomes a column, and an unset CreateTime is written
 * as DateTime.MinValue.
 */
using System;

namespace EvreTix.Model
{
    public class M_QrCode
    {
        public string ImageUrl { get; set; }
        public DateTime CreateTime { get; set; }
        public string CodeType { get; set; }
        public string CodeLevel { get; set; }
        public string CodeVersion { get; set; }
        public string CodeContents { get; set; }
        public int Type { get; set; }
    }
}
