/*
 * Stores, changes and deletes rows of the PageInfo table through parameterized OLE DB SQL, as one
 * part of the partial DataProvider class. Adding a page first reads the highest OrderID, so the
 * new row goes to the end of the order. The insert then runs through DbHelper, and the integer it
 * hands back through its out parameter is returned. Updating writes every column for the row that
 * matches PageID. Bulk deletion splits a comma-separated string and calls the single-row delete
 * once for each piece.
 */
using System;
using System.Data.Common;
using System.Data;
using System.Data.OleDb;
using Oblelor.Common;

namespace Oblelor.AccessDataProviders
{
    public partial class DataProvider
    {
        #region PageInfo

        #region AddPageInfo
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int AddPageInfo(PageInfo info)
        {
            // Starts at 1 for the case where Max(OrderID) gives no usable value, which is what an
            // empty table returns as DBNull.
            int orderId = 1;
            object maxOrderId = ExecuteScalarCommand(CommandType.Text, "Select Max(OrderID) From PageInfo");
            if (maxOrderId != null && maxOrderId != DBNull.Value)
            {
                // For example, if the largest stored OrderID is 7, the new row gets 8. A result
                // that is not numeric falls back to 1 rather than throwing.
                orderId = IsNumericValue(maxOrderId) ? ToInt32Value(maxOrderId) + 1 : 1;
            }

            // The brackets around Name and Type make the SQL read these column names as
            // identifiers and not as keywords.
            string cmdText = "Insert into PageInfo(OrderID,DefaultType,[Name],HeadID,FootID,SeoType,Title,Keyword,Description,[Type],TargetType,Url,Content) "
                    + "Values(@OrderID,@DefaultType,@Name,@HeadID,@FootID,@SeoType,@Title,@Keyword,@Description,@Type,@TargetType,@Url,@Content)";
            // OLE DB binds parameters by position, not by name, so this array must list the values
            // in the same order as the placeholders in the Values clause.
            DbParameter[] parms = new DbParameter[]
                    {
                        (DbParameter)MakeInParam("@OrderID", (DbType)OleDbType.Integer, orderId),
                        (DbParameter)MakeInParam("@DefaultType", (DbType)OleDbType.Integer, (int)info.DefaultType),
                        (DbParameter)MakeInParam("@Name", (DbType)OleDbType.VarWChar, info.PageName),
                        (DbParameter)MakeInParam("@HeadID", (DbType)OleDbType.Integer, info.PageHeadID),
                        (DbParameter)MakeInParam("@FootID", (DbType)OleDbType.Integer, info.PageFootID),
                        (DbParameter)MakeInParam("@SeoType", (DbType)OleDbType.Boolean, info.SeoType),
                        (DbParameter)MakeInParam("@Title", (DbType)OleDbType.VarWChar, info.PageTitle),
                        (DbParameter)MakeInParam("@Keyword", (DbType)OleDbType.VarWChar, info.PageKeyword),
                        (DbParameter)MakeInParam("@Description", (DbType)OleDbType.VarWChar, info.PageDescription),
                        (DbParameter)MakeInParam("@Type", (DbType)OleDbType.Integer, (int)info.PageType),
                        (DbParameter)MakeInParam("@TargetType", (DbType)OleDbType.Integer, (int)info.TargetType),
                        (DbParameter)MakeInParam("@Url", (DbType)OleDbType.VarWChar, info.PageUrl),
                        (DbParameter)MakeInParam("@Content", (DbType)OleDbType.VarWChar, info.PageContent)
                    };

            int pageID;
            // The value that comes back through the out parameter is what the caller receives as
            // the page ID.
            DbHelper.ExecuteNonQuery(out pageID, CommandType.Text, cmdText, parms);
            return pageID;
        }
        #endregion

        #region UpdatePageInfo
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdatePageInfo(PageInfo info)
        {
            // Every column is overwritten from the info object, OrderID included, so any field
            // left unset on info replaces the value already stored.
            string cmdText = "Update PageInfo Set OrderID=@OrderID,DefaultType=@DefaultType,[Name]=@Name,HeadID=@HeadID,FootID=@FootID,SeoType=@SeoType,"
                    + "Title=@Title,Keyword=@Keyword,Description=@Description,[Type]=@Type,TargetType=@TargetType,Url=@Url,Content=@Content Where PageID=@PageID";
            // @PageID comes last because its placeholder is the last one in the statement, after
            // all the Set placeholders, and the binding is positional.
            DbParameter[] parms = new DbParameter[]
                    {
                        (DbParameter)MakeInParam("@OrderID", (DbType)OleDbType.Integer, info.OrderID),
                        (DbParameter)MakeInParam("@DefaultType", (DbType)OleDbType.Integer, (int)info.DefaultType),
                        (DbParameter)MakeInParam("@Name", (DbType)OleDbType.VarWChar, info.PageName),
                        (DbParameter)MakeInParam("@HeadID", (DbType)OleDbType.Integer, info.PageHeadID),
                        (DbParameter)MakeInParam("@FootID", (DbType)OleDbType.Integer, info.PageFootID),
                        (DbParameter)MakeInParam("@SeoType", (DbType)OleDbType.Boolean, info.SeoType),
                        (DbParameter)MakeInParam("@Title", (DbType)OleDbType.VarWChar, info.PageTitle),
                        (DbParameter)MakeInParam("@Keyword", (DbType)OleDbType.VarWChar, info.PageKeyword),
                        (DbParameter)MakeInParam("@Description", (DbType)OleDbType.VarWChar, info.PageDescription),
                        (DbParameter)MakeInParam("@Type", (DbType)OleDbType.Integer, (int)info.PageType),
                        (DbParameter)MakeInParam("@TargetType", (DbType)OleDbType.Integer, (int)info.TargetType),
                        (DbParameter)MakeInParam("@Url", (DbType)OleDbType.VarWChar, info.PageUrl),
                        (DbParameter)MakeInParam("@Content", (DbType)OleDbType.VarWChar, info.PageContent),
                        (DbParameter)MakeInParam("@PageID", (DbType)OleDbType.Integer, info.PageID)
                    };

            DbHelper.ExecuteNonQuery(CommandType.Text, cmdText, parms);
        }
        #endregion

        #region DelPageInfoByID
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DelPageInfoByID(int pageID)
        {
            string cmdText = "Delete From PageInfo Where PageID=@PageID";
            DbParameter[] parms = new DbParameter[]
            {
                (DbParameter)MakeInParam("@PageID", (DbType)OleDbType.Integer, pageID)
            };
            DbHelper.ExecuteNonQuery(CommandType.Text, cmdText, parms);
        }
        #endregion

        #region DelPageInfoByIds
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DelPageInfoByIds(string ids)
        {
            // The pieces are not trimmed and empty pieces are not removed before they reach
            // ParseInt. For example, "4,9" runs two separate deletes, for 4 and then 9. A null ids
            // throws at Split.
            string[] idsStr = ids.Split(',');
            foreach (var id in idsStr)
            {
                // Each ID runs as its own command, so a list of n IDs costs n round trips to the
                // database.
                DelPageInfoByID(ParseInt(id));
            }
        }
        #endregion

        #endregion
    }
}
