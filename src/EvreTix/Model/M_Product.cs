/*
 * Fields read from a ZL_Commodities row by B_Product, matched by property name.
 */
using System;

namespace EvreTix.Model
{
    public class M_Product
    {
        public int ID { get; set; }
        public double LinPrice { get; set; }
        public int Sold { get; set; }
    }
}
