/*
 * Fields read from a ZL_CommonModel row, matched to columns by name.
 */
using System;

namespace EvreTix.Model
{
    public class M_CommonData
    {
        public int GeneralID { get; set; }
        public string Title { get; set; }
    }
}
