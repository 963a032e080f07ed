/*
 * Lists ZL_OrderInfo rows whose AddTime falls on the day given as text.
 */
using System;
using System.Data;
using EvreTix.Common;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    public class B_OrderList
    {
        /// <summary>
        /// 指定日期内下的订单
        /// </summary>
        public DataTable GetOrderBytime(string date)
        {
            DateTime day = DataConverter.CDate(date).Date;
            // The range runs from midnight up to, but not including, the next midnight; text that
            // CDate cannot read becomes DateTime.MinValue's day.
            return Sql.Query("SELECT * FROM ZL_OrderInfo WHERE AddTime>=@p0 AND AddTime<@p1", day, day.AddDays(1));
        }
    }
}
