/*
 * Loads the ZL_ServiceSeat row whose S_AdminID equals the given administrator ID, or an empty
 * model.
 */
using System;
using EvreTix.Model;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    public class B_ServiceSeat
    {
        public M_ServiceSeat GetSelectByaid(int adminId)
        {
            return Sql.GetModel<M_ServiceSeat>(Sql.Sel("ZL_ServiceSeat", "S_AdminID", adminId));
        }
    }
}
