/*
 * Holds one member's account record as a plain data object. Each property reads and writes its own
 * private field with no checks or conversion, so whatever a caller assigns, including null or
 * empty strings, comes back unchanged.
 */
using System;

namespace Oblelor.Common
{
    /// <summary>
    /// 成员信息
    /// </summary>
    public class MembershipInfo
    {
        /// <summary>
        /// Until assigned, the id is 0, the strings are null and the creation date is
        /// DateTime.MinValue, so a new instance looks the same as one explicitly set to those
        /// values.
        /// </summary>
        private int _UserId;
        private string _UserName;
        private string _Password;
        private string _Email;
        private string _PasswordQuestion;
        private string _PasswordAnswer;
        private DateTime _CreateDate;

        public int UserId
        {
            set
            {
                this._UserId = value;
            }
            get
            {
                return this._UserId;
            }
        }

        public string UserName
        {
            set
            {
                this._UserName = value;
            }
            get
            {
                return this._UserName;
            }
        }

        public string Password
        {
            set
            {
                this._Password = value;
            }
            get
            {
                return this._Password;
            }
        }

        public string Email
        {
            set
            {
                this._Email = value;
            }
            get
            {
                return this._Email;
            }
        }

        public string PasswordQuestion
        {
            set
            {
                this._PasswordQuestion = value;
            }
            get
            {
                return this._PasswordQuestion;
            }
        }

        /// <summary>
        /// Nothing ties this answer to PasswordQuestion; the two are independent fields that
        /// callers must keep consistent.
        /// </summary>
        public string PasswordAnswer
        {
            set
            {
                this._PasswordAnswer = value;
            }
            get
            {
                return this._PasswordAnswer;
            }
        }

        public DateTime CreateDate
        {
            set
            {
                this._CreateDate = value;
            }
            get
            {
                return this._CreateDate;
            }
        }
    }
}
