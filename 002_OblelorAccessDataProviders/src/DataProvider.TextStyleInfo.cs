/*
 * Adds, updates and deletes rows in the TextStyle table. Parameter names and SQL text for the add
 * and the update are fetched from the resource string table through ResolveText. The small
 * accessors cast an untyped object to TextStyleInfo to supply each parameter value. Deleting by a
 * list parses the ids and calls the single-id delete once for each.
 */
namespace Oblelor.AccessDataProviders
{
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Data.OleDb;
    using System.Runtime.CompilerServices;
    using Oblelor.Common;

    public partial class DataProvider
    {
        /// <summary>
        /// Looks up the entry at index, decodes it with key and interns the result. Every call
        /// looks the entry up again, because nothing is cached here.
        /// </summary>
        private static string ResolveText(int index, int key)
        {
            return (string)InternString(ResolveEncodedString(ResourceStrings2.ResourceStrings.DOehxFLVV(index), key));
        }

        /// <summary>
        /// Each accessor casts its argument, so an object that is not a TextStyleInfo throws
        /// InvalidCastException and a null argument throws NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static string GetTextStyleName(object info) { return ((TextStyleInfo)info).StyleName; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static string GetTextStyleNormalSize(object info) { return ((TextStyleInfo)info).NormalSize; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static bool GetNormalWeight(object info) { return ((TextStyleInfo)info).NormalWeight; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static string GetNormalColor(object info) { return ((TextStyleInfo)info).NormalColor; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static string GetLinkSize(object info) { return ((TextStyleInfo)info).LinkSize; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static bool GetLinkWeight(object info) { return ((TextStyleInfo)info).LinkWeight; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static string GetLinkColor(object info) { return ((TextStyleInfo)info).LinkColor; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static string GetVisitedSize(object info) { return ((TextStyleInfo)info).VisitedSize; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static bool GetVisitedWeight(object info) { return ((TextStyleInfo)info).VisitedWeight; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static string GetVisitedColor(object info) { return ((TextStyleInfo)info).VisitedColor; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static string GetHoverSize(object info) { return ((TextStyleInfo)info).HoverSize; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static bool GetHoverWeight(object info) { return ((TextStyleInfo)info).HoverWeight; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static string GetHoverColor(object info) { return ((TextStyleInfo)info).HoverColor; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static string GetActiveSize(object info) { return ((TextStyleInfo)info).ActiveSize; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static bool GetActiveWeight(object info) { return ((TextStyleInfo)info).ActiveWeight; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static string GetActiveColor(object info) { return ((TextStyleInfo)info).ActiveColor; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static int GetTextStyleId(object info) { return ((TextStyleInfo)info).StyleID; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int AddTextStyleInfo(TextStyleInfo info)
        {
            // OLE DB binds parameters by position, not by name, so this array must stay in the
            // same order as the placeholders in the insert text.
            DbParameter[] commandParameters = new DbParameter[] { DbHelper.MakeInParam(ResolveText(46068, 196999408), (DbType)OleDbType.VarWChar, GetTextStyleName(info)), DbHelper.MakeInParam(ResolveText(46152, 1866342579), (DbType)OleDbType.VarWChar, GetTextStyleNormalSize(info)), DbHelper.MakeInParam(ResolveText(45784, 1797984822), DbType.Int32, GetNormalWeight(info)), DbHelper.MakeInParam(ResolveText(45892, 960222706), (DbType)OleDbType.VarWChar, GetNormalColor(info)), DbHelper.MakeInParam(ResolveText(45992, 1611172285), (DbType)OleDbType.VarWChar, GetLinkSize(info)), DbHelper.MakeInParam(ResolveText(45608, 1641906328), DbType.Int32, GetLinkWeight(info)), DbHelper.MakeInParam(ResolveText(45700, 2136562812), (DbType)OleDbType.VarWChar, GetLinkColor(info)), DbHelper.MakeInParam(ResolveText(45392, 1861457616), (DbType)OleDbType.VarWChar, GetVisitedSize(info)), DbHelper.MakeInParam(ResolveText(45492, 971811805), DbType.Int32, GetVisitedWeight(info)), DbHelper.MakeInParam(ResolveText(45100, 561490976), (DbType)OleDbType.VarWChar, GetVisitedColor(info)), DbHelper.MakeInParam(ResolveText(45208, 576939463), (DbType)OleDbType.VarWChar, GetHoverSize(info)), DbHelper.MakeInParam(ResolveText(45292, 1208892765), DbType.Int32, GetHoverWeight(info)), DbHelper.MakeInParam(ResolveText(45008, 1766956574), (DbType)OleDbType.VarWChar, GetHoverColor(info)), DbHelper.MakeInParam(ResolveText(44808, 1338372154), (DbType)OleDbType.VarWChar, GetActiveSize(info)), DbHelper.MakeInParam(ResolveText(44900, 1966030518), DbType.Int32, GetActiveWeight(info)), DbHelper.MakeInParam(ResolveText(44708, 981995339), (DbType)OleDbType.VarWChar, GetActiveColor(info)) };
            // The insert text also comes from the string table, and its sixteen placeholders must
            // match the parameters above in number and order.
            string cmdText = ResolveText(41336, 2075103678);
            // This is set by ExecuteNonQuery through the out argument, and that value is what the
            // method returns.
            int newId = 0;
            DbHelper.ExecuteNonQuery(out newId, CommandType.Text, cmdText, commandParameters);
            return newId;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DelTextStyleInfoByID(int styleID)
        {
            // The style id is the only parameter.
            DbParameter[] commandParameters = new DbParameter[] { DbHelper.MakeInParam("@StyleID", DbType.Boolean, styleID) };
            string cmdText = "DELETE FROM TextStyle WHERE  StyleID=@StyleID";
            // The affected row count is not read, so a missing id is not reported.
            DbHelper.ExecuteNonQuery(CommandType.Text, cmdText, commandParameters);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DelTextStyleInfoByIds(string ids)
        {
            // An empty string, or a stray or trailing comma, gives an empty entry that int.Parse
            // rejects. A null list throws here.
            string[] idList = ids.Split(new char[] { ',' });
            // There is no transaction, so if a later id fails to parse, the styles already deleted
            // stay deleted.
            for (int i = 0; i < idList.Length; i++)
            {
                // Each entry becomes its own delete command, run one after another.
                string idText = idList[i];
                // int.Parse allows spaces around a number, so "1, 2" works. A duplicate id just
                // runs a second delete that matches nothing.
                this.DelTextStyleInfoByID(int.Parse(idText));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateTextStyleInfo(TextStyleInfo info)
        {
            // Parameters bind by position here too. The style id comes last because it fills the
            // WHERE placeholder after the sixteen SET values.
            DbParameter[] commandParameters = new DbParameter[] { DbHelper.MakeInParam(ResolveText(51156, 1458897738), (DbType)OleDbType.VarWChar, GetTextStyleName(info)), DbHelper.MakeInParam(ResolveText(51240, 52571278), (DbType)OleDbType.VarWChar, GetTextStyleNormalSize(info)), DbHelper.MakeInParam(ResolveText(51048, 201463847), DbType.Int32, GetNormalWeight(info)), DbHelper.MakeInParam(ResolveText(50872, 338922180), (DbType)OleDbType.VarWChar, GetNormalColor(info)), DbHelper.MakeInParam(ResolveText(50972, 1224540895), (DbType)OleDbType.VarWChar, GetLinkSize(info)), DbHelper.MakeInParam(ResolveText(50780, 496288969), DbType.Int32, GetLinkWeight(info)), DbHelper.MakeInParam(ResolveText(50596, 306595917), (DbType)OleDbType.VarWChar, GetLinkColor(info)), DbHelper.MakeInParam(ResolveText(50680, 1993005081), (DbType)OleDbType.VarWChar, GetVisitedSize(info)), DbHelper.MakeInParam(ResolveText(50372, 306540886), DbType.Int32, GetVisitedWeight(info)), DbHelper.MakeInParam(ResolveText(50488, 1589308267), (DbType)OleDbType.VarWChar, GetVisitedColor(info)), DbHelper.MakeInParam(ResolveText(50288, 953366025), (DbType)OleDbType.VarWChar, GetHoverSize(info)), DbHelper.MakeInParam(ResolveText(50188, 1545573586), DbType.Int32, GetHoverWeight(info)), DbHelper.MakeInParam(ResolveText(50004, 282237113), (DbType)OleDbType.VarWChar, GetHoverColor(info)), DbHelper.MakeInParam(ResolveText(50096, 1015570620), (DbType)OleDbType.VarWChar, GetActiveSize(info)), DbHelper.MakeInParam(ResolveText(49796, 1118912947), DbType.Int32, GetActiveWeight(info)), DbHelper.MakeInParam(ResolveText(49904, 2141461007), (DbType)OleDbType.VarWChar, GetActiveColor(info)), DbHelper.MakeInParam(ResolveText(49728, 55979395), DbType.Boolean, GetTextStyleId(info)) };
            // The update text comes from the string table and needs seventeen placeholders in the
            // order of the array above.
            string cmdText = ResolveText(46244, 289373587);
            // As with the delete, no check shows whether any row was updated.
            DbHelper.ExecuteNonQuery(CommandType.Text, cmdText, commandParameters);
        }
    }
}
