/*
 * Administrator record that GetAdminLogin fills from ZL_Manager; AdminId stays 0 on the empty
 * record.
 */
using System;

namespace EvreTix.Model
{
    public class M_AdminInfo
    {
        public int AdminId { get; set; }
        public string AdminName { get; set; }
        public string AdminPassword { get; set; }
    }
}
