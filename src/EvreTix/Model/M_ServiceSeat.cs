/*
 * Holds only the seat ID read from a ZL_ServiceSeat row.
 */
using System;

namespace EvreTix.Model
{
    public class M_ServiceSeat
    {
        public int S_ID { get; set; }
    }
}
