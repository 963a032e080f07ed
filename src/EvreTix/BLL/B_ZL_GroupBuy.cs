/*
 * Reads a product's group-buy price tiers from ZL_GroupBuy.
 */
using System;
using System.Data;
using EvreTix.Common;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    public class B_ZL_GroupBuy
    {
        /// <summary>
        /// 商品的团购价格阶梯（人数、价格），按人数从少到多
        /// </summary>
        public DataTable GetGroupBuyByShopID(int productId)
        {
            return Sql.Query("SELECT number, price FROM ZL_GroupBuy WHERE ShopID=@p0 ORDER BY number", productId);
        }
        /// <summary>
        /// 已售份数达到的最高阶梯价格，未达到任何阶梯时为0
        /// </summary>
        public double GetCurrentPrice(int productId, int sold)
        {
            // Example: with tiers of 10 at 90 and 50 at 80, 30 sold gives 90. With 5 sold no row
            // matches, Execute returns null, and CDouble turns that into 0.
            return DataConverter.CDouble(Sql.Execute("SELECT price FROM ZL_GroupBuy WHERE ShopID=@p0 AND number<=@p1 ORDER BY number DESC LIMIT 1", productId, sold));
        }
    }
}
