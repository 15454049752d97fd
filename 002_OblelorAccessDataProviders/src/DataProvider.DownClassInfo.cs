/*
 * Reads and changes download classes and download show records through DbHelper, taking the
 * command text and parameter names from a resource string table. Each class row is turned into a
 * DownClassInfo by SetDataReader.SetDownClassInfo. A single-ID lookup returns null when no row is
 * read, and list lookups return an empty list when there are none. Deleting a class by ID first
 * deletes each of its show records through DelDownShowInfoByID. It then lowers the parent's sub
 * count, saves the parent with UpdateDownClassInfo, and finally runs its own command keyed by the
 * class ID. The comma-separated variant repeats that whole sequence once per listed ID.
 */
#pragma warning disable
using Oblelor.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Runtime.CompilerServices;
namespace Oblelor.AccessDataProviders
{
    public partial class DataProvider
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DelDownClassInfoByID(int classID)
        {
            // Every show record returned for this class goes to DelDownShowInfoByID, one at a
            // time, before the class or its parent is touched.
            List<DownShowInfo> showInfos = GetDownShowInfosByClassID(classID);
            foreach (var info in showInfos)
            {
                DelDownShowInfoByID(info.ID);
            }
            DownClassInfo classInfo = GetDownClassInfoByID(classID);
            // The parent ID comes from the class just read. If no row has that ID,
            // GetDownClassInfoByID returns null and the parent update below is skipped.
            DownClassInfo parentInfo = GetDownClassInfoByID(GetDownClassParentId(classInfo));
            if (parentInfo != null)
            {
                // The parent's sub count drops by one (for example, 4 becomes 3) and is written
                // back before the class's own command runs.
                SetDownClassSubCount(parentInfo, GetDownClassSubCount(parentInfo) - 1);
                UpdateDownClassInfo(parentInfo);
            }
            // This last command takes classID as its only parameter, bound as an integer.
            var sql = (string)InternString(ResolveEncodedString(ResourceStrings2.ResourceStrings.DOehxFLVV(174236), 1631018334));
            var parameters = new DbParameter[]{
                (DbParameter)MakeInParam(InternString(ResolveEncodedString(ResourceStrings2.ResourceStrings.DOehxFLVV(174168), 1390302464)), (DbType)OleDbType.Integer, classID)
            };
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DelDownClassInfoByIds(string ids)
        {
            // Splitting "7,9" gives two parts, so DelDownClassInfoByID(7) and then
            // DelDownClassInfoByID(9) each run a full delete with its own parent update. Empty
            // parts such as the middle of "3,,5" are kept and still go through ParseInt.
            string[] idParts = ids.Split(',');
            for (int i = 0; i < idParts.Length; i++)
            {
                string idPart = idParts[i];
                DelDownClassInfoByID(ParseInt(idPart));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DownClassInfo GetDownClassInfoByID(int classID)
        {
            DownClassInfo classInfo = null;
            string sql = (string)InternString(ResolveEncodedString(ResourceStrings2.ResourceStrings.DOehxFLVV(174732), 1105805888));
            var parameters = new DbParameter[]{
                (DbParameter)MakeInParam(InternString(ResolveEncodedString(ResourceStrings2.ResourceStrings.DOehxFLVV(174664), 858852512)), (DbType)OleDbType.Integer, classID)
            };
            using (var dr = DbHelper.ExecuteReader(CommandType.Text, sql, parameters))
            {
                // Only the first row, if ReadRecord reports one, is mapped. With no row, classInfo
                // stays null.
                if (ReadRecord(dr))
                {
                    classInfo = SetDataReader.SetDownClassInfo(dr);
                }
            }
            return classInfo;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<DownClassInfo> GetDownClassInfoByParentID(int parentID)
        {
            var result = new List<DownClassInfo>();
            // Here the text and the parameter name come directly from
            // Codec.StringDecoder.DecodeString and string.Intern, and DbHelper.MakeInParam builds
            // the parameter.
            string sql = string.Intern(Codec.StringDecoder.DecodeString(ResourceStrings2.ResourceStrings.DOehxFLVV(176252), 467336483));
            var parameters = new DbParameter[]{
                DbHelper.MakeInParam(string.Intern(Codec.StringDecoder.DecodeString(ResourceStrings2.ResourceStrings.DOehxFLVV(176176), 787455405)), (DbType)OleDbType.Integer, parentID)
            };
            using (var dr = DbHelper.ExecuteReader(CommandType.Text, sql, parameters))
            {
                // Each row read is added in reader order. No rows gives an empty list, never null.
                while (dr.Read())
                {
                    result.Add(SetDataReader.SetDownClassInfo(dr));
                }
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<DownClassInfo> GetDownClassInfos()
        {
            var result = new List<DownClassInfo>();
            string sql = string.Intern(Codec.StringDecoder.DecodeString(ResourceStrings2.ResourceStrings.DOehxFLVV(177864), 1225106428));
            // This query takes no parameters, and every row it returns is mapped.
            using (var dr = DbHelper.ExecuteReader(CommandType.Text, sql))
            {
                while (dr.Read())
                {
                    result.Add(SetDataReader.SetDownClassInfo(dr));
                }
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<DownClassInfo> GetDownClassInfosByIds(string ids)
        {
            var result = new List<DownClassInfo>();
            // The text from ToSafeIdList is placed into the command text by string.Format instead
            // of being bound as a parameter.
            string sql = string.Format(string.Intern(Codec.StringDecoder.DecodeString(ResourceStrings2.ResourceStrings.DOehxFLVV(179276), 2031181332)), ToSafeIdList(ids));
            using (var dr = DbHelper.ExecuteReader(CommandType.Text, sql))
            {
                while (dr.Read())
                {
                    result.Add(SetDataReader.SetDownClassInfo(dr));
                }
            }
            return result;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddDownShowInfo(DownShowInfo info)
        {
            string sql = (string)InternString(ResolveEncodedString(ResourceStrings2.ResourceStrings.DOehxFLVV(180872), 1404027642));
            // The array holds ten values in a fixed order, and that order must match the command
            // text. Inserting or reordering entries shifts which value fills which placeholder.
            var parameters = new DbParameter[10];
            parameters[0] = (DbParameter)MakeInParam(InternString(ResolveEncodedString(ResourceStrings2.ResourceStrings.DOehxFLVV(183700), 2064047436)), (DbType)OleDbType.VarWChar, info.Title);
            parameters[1] = (DbParameter)MakeInParam(InternString(ResolveEncodedString(ResourceStrings2.ResourceStrings.DOehxFLVV(183632), 1184404786)), (DbType)OleDbType.Integer, info.ClassID);
            parameters[2] = (DbParameter)MakeInParam(InternString(ResolveEncodedString(ResourceStrings2.ResourceStrings.DOehxFLVV(183436), 2004625094)), (DbType)OleDbType.Integer, info.OrderID);
            parameters[3] = (DbParameter)MakeInParam(InternString(ResolveEncodedString(ResourceStrings2.ResourceStrings.DOehxFLVV(183504), 1948847275)), (DbType)OleDbType.VarWChar, info.Photo);
            parameters[4] = (DbParameter)MakeInParam(InternString(ResolveEncodedString(ResourceStrings2.ResourceStrings.DOehxFLVV(183556), 740483986)), (DbType)OleDbType.VarWChar, info.RealName);
            // RecommendType is cast to int and stored as an integer.
            parameters[5] = (DbParameter)MakeInParam(InternString(ResolveEncodedString(ResourceStrings2.ResourceStrings.DOehxFLVV(183136), 1235204848)), (DbType)OleDbType.Integer, (int)info.RecommendType);
            parameters[6] = (DbParameter)MakeInParam(InternString(ResolveEncodedString(ResourceStrings2.ResourceStrings.DOehxFLVV(183252), 1159854586)), (DbType)OleDbType.Integer, info.DownCount);
            parameters[7] = (DbParameter)MakeInParam(InternString(ResolveEncodedString(ResourceStrings2.ResourceStrings.DOehxFLVV(183336), 1603601721)), (DbType)OleDbType.VarWChar, info.Description);
            parameters[8] = (DbParameter)MakeInParam(InternString(ResolveEncodedString(ResourceStrings2.ResourceStrings.DOehxFLVV(182788), 101829685)), (DbType)OleDbType.VarWChar, info.DownContent);
            DateTime uploadDate = info.UploadDate;
            // The upload date is formatted to a string with a format from the string table. That
            // string, not the DateTime itself, is the value passed under the DBTimeStamp type.
            parameters[9] = (DbParameter)MakeInParam(InternString(ResolveEncodedString(ResourceStrings2.ResourceStrings.DOehxFLVV(182888), 1627598513)), (DbType)OleDbType.DBTimeStamp, uploadDate.ToString((string)InternString(ResolveEncodedString(ResourceStrings2.ResourceStrings.DOehxFLVV(182980), 2115269149))));
            // The insert runs as a plain text command with no result read back.
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
        }
    }
}
#pragma warning restore
