/*
 * Loads one ZL_Commodities row by ID, or an empty model if none matches.
 */
using System;
using EvreTix.Model;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    public class B_Product
    {
        public M_Product GetproductByid(int id)
        {
            return Sql.GetModel<M_Product>(Sql.Sel("ZL_Commodities", "ID", id));
        }
    }
}
