/*
 * Writes product display records in the ProductShowInfo table through parameterized SQL passed to
 * DbHelper.ExecuteNonQuery. One method rewrites every editable column of a single row keyed by
 * ProductID. Four others change one flag or class column on many rows at once and stamp those rows
 * with the database's now(). Two methods delete rows. The bulk updates take a comma-separated id
 * string that GetSafeIdList reduces to integers before it is spliced into an IN clause, because
 * the id list is not passed as a parameter.
 */
using Oblelor.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.Common;
using System.Runtime.CompilerServices;

namespace Oblelor.AccessDataProviders
{
	public partial class DataProvider
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateProductShowInfo(ProductShowInfo info)
        {
            string strOleDb = null;
            strOleDb = "UPDATE ProductShowInfo SET Title=@Title,ClassID=@ClassID,OrderID=@OrderID,BuyPrice=@BuyPrice,Photo=@Photo,IsRecommend=@IsRecommend,IsGoood=@IsGoood,IsNew=@IsNew,Description=@Description,ClickSum=@ClickSum,Content=@Content,LastUpdateTime=@LastUpdateTime WHERE ProductID=@ProductID";
            // OLE DB binds parameters by position, not by name, so the thirteen entries must stay
            // in the same order as their placeholders in the SQL above; reordering either side
            // would put values in the wrong columns.
            DbParameter[] paramArray = new DbParameter[13];
            paramArray[0] = (DbParameter)MakeInParam("@Title", OleDbType.VarWChar, info.Title);
            paramArray[1] = (DbParameter)MakeInParam("@ClassID", OleDbType.Integer, info.ClassID);
            paramArray[2] = (DbParameter)MakeInParam("@OrderID", OleDbType.Integer, info.OrderID);
            // The BuyPrice column is filled from the Price property.
            paramArray[3] = (DbParameter)MakeInParam("@BuyPrice", OleDbType.Double, info.Price);
            paramArray[4] = (DbParameter)MakeInParam("@Photo", OleDbType.VarWChar, info.Photo);
            // Enums are stored as their integer values, as they are for the next two flags.
            paramArray[5] = (DbParameter)MakeInParam("@IsRecommend", OleDbType.Integer, (int)info.RecommendType);
            paramArray[6] = (DbParameter)MakeInParam("@IsGoood", OleDbType.Integer, (int)info.GoodType);
            paramArray[7] = (DbParameter)MakeInParam("@IsNew", OleDbType.Integer, (int)info.NewType);
            paramArray[8] = (DbParameter)MakeInParam("@Description", OleDbType.VarWChar, info.Description);
            paramArray[9] = (DbParameter)MakeInParam("@ClickSum", OleDbType.Integer, info.ClickSum);
            paramArray[10] = (DbParameter)MakeInParam("@Content", OleDbType.VarWChar, info.ProductContent);
            // The timestamp is sent as text, formatted with a pattern string that is resolved at
            // runtime, rather than as a DateTime value.
            paramArray[11] = (DbParameter)MakeInParam("@LastUpdateTime", OleDbType.DBTimeStamp, info.AddTime.ToString((string)InternString(ResolveEncodedString(ResourceStrings2.ResourceStrings.DOehxFLVV(147612), 1409889228))));
            // ProductID comes last because its placeholder sits in the WHERE clause, after all the
            // SET placeholders.
            paramArray[12] = (DbParameter)MakeInParam("@ProductID", OleDbType.Integer, info.ID);
            DbParameter[] cmdParms = paramArray;
            DbHelper.ExecuteNonQuery(CommandType.Text, strOleDb, cmdParms);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int UpdateProductShowInfoClassID(int classID, string ids)
        {
            // Only the class id is a parameter. The id list is concatenated into the SQL after
            // GetSafeIdList has rebuilt it from parsed integers.
            string strOleDb = "UPDATE ProductShowInfo SET ClassID=@ClassID,LastUpdateTime=now() " + "WHERE ProductID in (" + GetSafeIdList(ids) + ")";
            DbParameter[] cmdParms = new DbParameter[] { (DbParameter)MakeInParam("@ClassID", OleDbType.Integer, classID) };
            // Returns whatever count DbHelper.ExecuteNonQuery reports.
            return DbHelper.ExecuteNonQuery(CommandType.Text, strOleDb, cmdParms);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int UpdateProductShowInfoGoodType(GoodType type, string ids)
        {
            string strOleDb = "UPDATE ProductShowInfo SET IsGoood=@IsGoood,LastUpdateTime=now() " + "WHERE ProductID in (" + GetSafeIdList(ids) + ")";
            DbParameter[] cmdParms = new DbParameter[] { (DbParameter)MakeInParam("@IsGoood", OleDbType.Integer, (int)type) };
            return DbHelper.ExecuteNonQuery(CommandType.Text, strOleDb, cmdParms);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int UpdateProductShowInfoRecommendType(RecommendType type, string ids)
        {
            string strOleDb = "UPDATE ProductShowInfo SET IsRecommend=@IsRecommend,LastUpdateTime=now() " + "WHERE ProductID in (" + GetSafeIdList(ids) + ")";
            DbParameter[] cmdParms = new DbParameter[]
            {
                (DbParameter)MakeInParam("@IsRecommend", OleDbType.Integer, (int)type)
            };
            return DbHelper.ExecuteNonQuery(CommandType.Text, strOleDb, cmdParms);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int UpdateProductShowInfoNewType(NewType type, string ids)
        {
            string strOleDb = "UPDATE ProductShowInfo SET IsNew=@IsNew,LastUpdateTime=now() " + "WHERE ProductID in (" + GetSafeIdList(ids) + ")";
            DbParameter[] cmdParms = new DbParameter[]
            {
                (DbParameter)MakeInParam("@IsNew", OleDbType.Integer, (int)type)
            };
            return DbHelper.ExecuteNonQuery(CommandType.Text, strOleDb, cmdParms);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DelProductShowInfoByID(int id)
        {
            string strOleDb = "DELETE FROM ProductShowInfo WHERE ProductID=@ProductID";
            DbParameter[] cmdParms = new DbParameter[]
            {
                (DbParameter)MakeInParam("@ProductID", OleDbType.Integer, id)
            };
            DbHelper.ExecuteNonQuery(CommandType.Text, strOleDb, cmdParms);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DelProductShowInfoByIds(string ids)
        {
            // Each id is deleted with its own statement through DelProductShowInfoByID, so "4,9"
            // runs two DELETE commands.
            string[] idList = ids.Split(new char[] { ',' });
            for (int i = 0; i < idList.Length; i++)
            {
                string idText = idList[i];
                this.DelProductShowInfoByID(ParseInt(idText));
            }
        }

        /// <summary>
        /// Splits on commas, trims each piece, and keeps only the pieces int.TryParse accepts,
        /// re-rendered with ToString; for " 3, x,7" it returns "3,7", and for null or empty input
        /// it returns an empty string.
        /// </summary>
        private static string GetSafeIdList(string ids)
        {
            List<string> list = new List<string>();
            if (!string.IsNullOrEmpty(ids))
            {
                foreach (string part in ids.Split(','))
                {
                    int value;
                    if (int.TryParse(part.Trim(), out value))
                    {
                        list.Add(value.ToString());
                    }
                }
            }
            return string.Join(",", list);
        }
    }
}
