/*
 * Inserts one product by running the stored query PInfoProductShowInfo_Insert with twelve
 * parameters taken from a ProductShowInfo.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.Common;
using System.Web;
using System.Web.Security;
using Oblelor.Common;

namespace Oblelor.AccessDataProviders
{
    public partial class DataProvider
    {
        /// <summary>
        /// 添加产品
        /// </summary>
        public void AddProductShowInfo(ProductShowInfo info)
        {
            string str = "PInfoProductShowInfo_Insert";
            // OleDb binds parameters by position, not by name. So the order of this array must
            // match the order in which the stored query declares its parameters. What a column
            // receives is decided by the property placed in each slot, not by that slot's
            // parameter name.
            DbParameter[] paramArray = new DbParameter[12];
            paramArray[0] = DbHelper.MakeInParam("@Name", (DbType) OleDbType.VarWChar, info.Title);
            paramArray[1] = DbHelper.MakeInParam("@Number", DbType.Boolean, (object) info.ClassID);
            paramArray[2] = DbHelper.MakeInParam("@TypeID", DbType.Boolean, (object) info.OrderID);
            paramArray[3] = DbHelper.MakeInParam("@Date", DbType.Date, (object) info.Price);
            paramArray[4] = DbHelper.MakeInParam("@LookSum", (DbType) OleDbType.VarWChar, info.Photo);
            // The three type enums are cast to int so that their numeric values are stored.
            paramArray[5] = DbHelper.MakeInParam("@OrderSum", DbType.Boolean, (object) (int) info.RecommendType);
            paramArray[6] = DbHelper.MakeInParam("@IsRemind", DbType.Boolean, (object) (int) info.GoodType);
            paramArray[7] = DbHelper.MakeInParam("@IsPass", DbType.Boolean, (object) (int) info.NewType);
            paramArray[8] = DbHelper.MakeInParam("@Remark", (DbType) OleDbType.VarWChar, info.Description);
            paramArray[9] = DbHelper.MakeInParam("@IsCommend", DbType.Boolean, (object) info.ClickSum);
            paramArray[10] = DbHelper.MakeInParam("@Verify", (DbType) OleDbType.VarWChar, info.ProductContent);
            // AddTime is sent as a DateTime value.
            paramArray[11] = DbHelper.MakeInParam("@VerifyPas", (DbType) OleDbType.DBTimeStamp, (object) info.AddTime);
            DbParameter[] parameterValue = paramArray;
            // The procedure runs as a non-query, and the new row's ID is not read back to the
            // caller.
            DbHelper.ExecuteNonQuery(CommandType.StoredProcedure, str, parameterValue);
        }
    }
}
