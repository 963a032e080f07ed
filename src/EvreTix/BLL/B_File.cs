/*
 * Inserts an M_File into ZL_File, writing every property because no key is skipped.
 */
using System;
using EvreTix.Model.User;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    public class B_File
    {
        public int AddFile(M_File model)
        {
            return Sql.Insert("ZL_File", model, null);
        }
    }
}
