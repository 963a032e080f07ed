/*
 * Inserts an order into ZL_OrderInfo, leaving out the id property, and returns the new ID.
 */
using System;
using EvreTix.Model;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    public class B_UserOrderList
    {
        public int Add(M_UserOrderList model)
        {
            return Sql.Insert("ZL_OrderInfo", model, "id");
        }
    }
}
