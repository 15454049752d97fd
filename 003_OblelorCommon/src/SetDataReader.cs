/*
 * Builds a new UserInfo from the row an IDataReader is currently positioned on, reading each
 * column by name. Columns holding DBNull are either skipped or replaced with a default.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;

namespace Oblelor.Common
{
    /// <summary>
    /// SetDataReader
    /// </summary>
    public class SetDataReader
    {
        #region 用户信息
        /// <summary>
        /// The attribute stops the JIT from inlining this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static UserInfo SetUserInfo(IDataReader dr)
        {
            UserInfo userModel = new UserInfo();
            // These casts unbox directly, so the column value must already be exactly the target
            // type. For example, a column returned as Int64 makes the Int32 cast throw
            // InvalidCastException.
            if (dr["UserID"] != DBNull.Value) { userModel.UserID = (Int32)dr["UserID"]; }
            if (dr["Age"] != DBNull.Value) { userModel.Age = (Int32)dr["Age"]; }
            if (dr["Sex"] != DBNull.Value) { userModel.Sex = (GenderType)dr["Sex"]; }
            if (dr["IsValiMail"] != DBNull.Value) { userModel.IsValiMail = (Boolean)dr["IsValiMail"]; }
            if (dr["IsValiPhone"] != DBNull.Value) { userModel.IsValiPhone = (Boolean)dr["IsValiPhone"]; }
            // On DBNull these first six fields are not assigned, so they keep whatever value
            // UserInfo gives them at construction.
            if (dr["LoginName"] != DBNull.Value) { userModel.LoginName = dr["LoginName"].ToString(); }

            // From here on, a DBNull text column becomes string.Empty, so callers get an empty
            // string rather than null for these fields.
            if (dr["JobState"] != DBNull.Value) { userModel.JobState = dr["JobState"].ToString(); } else { userModel.JobState = string.Empty; }
            if (dr["UserFace"] != DBNull.Value) { userModel.UserFace = dr["UserFace"].ToString(); } else { userModel.UserFace = string.Empty; }
            if (dr["NickName"] != DBNull.Value) { userModel.NickName = dr["NickName"].ToString(); } else { userModel.NickName = string.Empty; }
            // Birthday is explicitly set to null on DBNull, so it is the one nullable value in the
            // mapping.
            if (dr["Birthday"] != DBNull.Value) { userModel.Birthday = (DateTime)dr["Birthday"]; } else { userModel.Birthday = null; }
            if (dr["QQMicroblog"] != DBNull.Value) { userModel.QQMicroblog = dr["QQMicroblog"].ToString(); } else { userModel.QQMicroblog = string.Empty; }
            if (dr["ContactMail"] != DBNull.Value) { userModel.ContactMail = dr["ContactMail"].ToString(); } else { userModel.ContactMail = string.Empty; }
            if (dr["Introduction"] != DBNull.Value) { userModel.Introduction = dr["Introduction"].ToString(); } else { userModel.Introduction = string.Empty; }

            if (dr["HomePhone"] != DBNull.Value) { userModel.HomePhone = dr["HomePhone"].ToString(); } else { userModel.HomePhone = string.Empty; }
            if (dr["CompanyPhone"] != DBNull.Value) { userModel.CompanyPhone = dr["CompanyPhone"].ToString(); } else { userModel.CompanyPhone = string.Empty; }
            if (dr["ZipCode"] != DBNull.Value) { userModel.ZipCode = dr["ZipCode"].ToString(); } else { userModel.ZipCode = string.Empty; }
            if (dr["MailAddress"] != DBNull.Value) { userModel.MailAddress = dr["MailAddress"].ToString(); } else { userModel.MailAddress = string.Empty; }
            if (dr["RealName"] != DBNull.Value) { userModel.RealName = dr["RealName"].ToString(); } else { userModel.RealName = string.Empty; }

            // The reader is neither advanced nor closed here; the caller keeps control of it.
            return userModel;
        }
        #endregion
    }
}
