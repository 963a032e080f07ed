/*
 * Row inserted into ZL_File by B_File; because no key is skipped, every property, State and UserID
 * included, is written.
 */
using System;

namespace EvreTix.Model.User
{
    public class M_File
    {
        public string ExtractionCode { get; set; }
        public string DownUrl { get; set; }
        public int State { get; set; }
        public int UserID { get; set; }
        public string FileName { get; set; }
        public string FileMD5 { get; set; }
    }
}
