/*
 * Shows the group-buy pricing of the product named by the shopid query value: labels for its
 * retail price, sold count and current price, and a two-row table of price tiers with a marker
 * image placed along the tier the sold count falls in. An unknown product instead registers a
 * script calling ReturnResult('0').
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using System.Web.UI;
using EvreTix.Common;
using EvreTix.Model;
using EvreTix.BLL;
using System.Web.UI.HtmlControls;

public partial class User_ViewColonePrice : System.Web.UI.Page
{
    B_ZL_GroupBuy Groupbuy = new B_ZL_GroupBuy();
    B_Product bproduct = new B_Product();

    protected void Page_Load(object sender, EventArgs e)
    {

        int productID = DataConverter.CLng(Request.QueryString["shopid"]);
        M_Product model = bproduct.GetproductByid(productID);
        if (model != null && model.ID > 0)
        {
            lblOl.Text = model.LinPrice.ToString("0.00");
            lblNum.Text = model.Sold.ToString();
            // 当前份数价格
            double price = Groupbuy.GetCurrentPrice(model.ID, model.Sold);
            // A price of zero or less falls back to the retail price with a retail-price label.
            if (price > 0)
            {
                lblPrice.Text = price.ToString("0.00");
            }
            else
            {
                lblPrice.Text = model.LinPrice.ToString("0.00") + "(零售价)";
            }
            DataTable dt = Groupbuy.GetGroupBuyByShopID(productID);
            view.InnerHtml = "<div><table width='80%' ><tr>";
            string priceRow = "<td  id='id0'>价格:</td>";
            string numberRow = "<td >人数:</td>";
            if (dt != null)
            {
                int i = 1;
                foreach (DataRow dr in dt.Rows)
                {
                    // i counts rows from 1, so with three rows the colours are #C80, #C60 and
                    // #C40.
                    priceRow += "<td id='id1'  style='position:relative;background-color:#C" + 2 * (dt.Rows.Count - i + 2) + "0;height:25px;' align='center' >￥"
                          + DataConverter.CDouble(dr["price"]).ToString("0.00") + "元";
                    numberRow += "<td align='center' style='position:relative;height:25px;' ><span style='float:left'>" + dr["number"] + "人</span>";
                    // dt.Rows[i] is the row after the current one; the marker is drawn only when
                    // Sold is nonzero and lies between the two rows' numbers, so the last row
                    // never gets one.
                    if (model.Sold != 0 && model.Sold >= DataConverter.CLng(dr["number"]) && dt.Rows.Count > i && model.Sold <= DataConverter.CLng(dt.Rows[i]["number"]))
                    {
                        //结果为进度比例，如33.0%,则值为0.33
                        double progress = (DataConverter.CDouble(model.Sold) - DataConverter.CDouble(dr["number"])) / (DataConverter.CDouble(dt.Rows[i]["number"]) - DataConverter.CDouble(dr["number"]));
                        // With numbers 10 and 20 and Sold 15, progress is 0.5, so the marker sits
                        // at left:50%.
                        priceRow += "<img  src='/App_Themes/AdminDefaultTheme/images/Current.png' style='position:absolute;top:21px; left:" + progress * 100 + "%;'>";
                    }
                    priceRow += "</td>";
                    numberRow += "</td>";
                    i++;
                }

            }
            view.InnerHtml += priceRow + "</tr><tr>" + numberRow + " </tr></table></div>";
        }
        else
        {
            ClientScript.RegisterClientScriptBlock(this.GetType(), "script", "<script>ReturnResult('0')</script>");
        }
    }
}
