/*
 * Turns the current row of an IDataReader into a FilesInfo or a UserMsgInfo object. Each method
 * looks up columns by name, checks for DBNull before casting, and leaves a property unassigned
 * when its column is NULL, except for some text columns, which get string.Empty instead. The
 * caller must already have moved the reader onto a row; neither method advances or closes it.
 */
using System;
using System.Text;
using System.Data;
using System.ComponentModel;
using System.Web;
using System.Runtime.CompilerServices;


namespace Oblelor.Common
{
    public partial class SetDataReader
    {

        /// <summary>
        /// The (int) and (DateTime) casts below are unboxing conversions, so each column's provider
        /// type must match exactly; for example, a bigint FileSize arriving as a boxed long throws
        /// InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        public static FilesInfo SetFilesInfo(IDataReader dr)
        {
            FilesInfo info = new FilesInfo();
            // Unlike Description or FileName, BaseURL has no else branch, so a NULL here keeps
            // whatever value a new FilesInfo starts with.
            if (dr["BaseURL"] != System.DBNull.Value)
            {
                info.BaseURL = (string)dr["BaseURL"];
            }

            if (dr["ObjectType"] != System.DBNull.Value)
            {
                info.ObjectType = (int)dr["ObjectType"];
            }
            if (dr["FilesId"] != System.DBNull.Value)
            {
                info.FilesId = (int)dr["FilesId"];
            }
            if (dr["FileType"] != System.DBNull.Value)
            {
                info.FileType = (int)dr["FileType"];
            }
            if (dr["Description"] != System.DBNull.Value)
            {
                info.Description = (string)dr["Description"];
            }
            else
            {
                info.Description = string.Empty;
            }
            if (dr["FileName"] != System.DBNull.Value)
            {
                info.FileName = (string)dr["FileName"];
            }
            else
            {
                info.FileName = string.Empty;
            }
            if (dr["FilePath"] != System.DBNull.Value)
            {
                info.FilePath = (string)dr["FilePath"];
            }
            else
            {
                info.FilePath = string.Empty;
            }
            if (dr["FriEndlyFileName"] != System.DBNull.Value)
            {
                info.FriEndlyFileName = (string)dr["FriEndlyFileName"];
            }
            else
            {
                info.FriEndlyFileName = string.Empty;
            }
            // FileExt also has no empty-string fallback, so callers may see its initial value
            // rather than string.Empty.
            if (dr["FileExt"] != System.DBNull.Value)
            {
                info.FileExt = (string)dr["FileExt"];
            }
            if (dr["FileSize"] != System.DBNull.Value)
            {
                info.FileSize = (int)dr["FileSize"];
            }
            // A NULL EditDate leaves the property at its initial value rather than signalling that
            // it is missing.
            if (dr["EditDate"] != System.DBNull.Value)
            {
                info.EditDate = (DateTime)dr["EditDate"];
            }
            return info;
        }

        /// <summary>
        /// Maps a message row. A NULL HtmlContent, Subject or MessageContent still yields
        /// string.Empty, so these three properties are non-null after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        public static UserMsgInfo SetUserMsgInfo(IDataReader dr)
        {
            UserMsgInfo info = new UserMsgInfo();

            if (dr["CMPMsgPID"] != System.DBNull.Value)
            {
                info.CMPMsgPID = (int)dr["CMPMsgPID"];
            }
            if (dr["MsgId"] != System.DBNull.Value)
            {
                info.MsgId = (int)dr["MsgId"];
            }

            if (dr["GuestType"] != System.DBNull.Value)
            {
                // The boxed value is unboxed straight to GuestType, so the column's integer type
                // must match the enum's underlying type, and numbers not defined in the enum pass
                // through unchecked.
                info.GuestType = (GuestType)dr["GuestType"];
            }
            if (dr["HtmlContent"] != System.DBNull.Value)
            {
                info.HtmlContent = (string)dr["HtmlContent"];
            }
            else
            {
                info.HtmlContent = string.Empty;
            }
            if (dr["Subject"] != System.DBNull.Value)
            {
                info.Subject = (string)dr["Subject"];
            }
            else
            {
                info.Subject = string.Empty;
            }
            if (dr["CreattingTime"] != System.DBNull.Value)
            {
                info.CreattingTime = (DateTime)dr["CreattingTime"];
            }
            if (dr["MessageContent"] != System.DBNull.Value)
            {

                // The bytes are read as UTF-16 little-endian text first, and only then are HTML
                // entities decoded, so "&amp;lt;" stored this way comes back as "&lt;". A
                // non-binary column fails the byte[] cast.
                info.MessageContent = HttpUtility.HtmlDecode(System.Text.Encoding.Unicode.GetString((byte[])dr["MessageContent"])).ToString();

            }
            else
            {
                // A NULL MessageContent skips the UTF-16 and HTML decoding and yields
                // string.Empty.
                info.MessageContent = string.Empty;


            }


            return info;
        }
    }
}
