using System;

namespace SellaFen.Data
{
    /// <summary>
    /// A sign-in that found the account not registered, or registered under outdated terms.
    /// </summary>
    public class UserAccountException : Exception
    {
        public enum ERROR_CODE
        {
            NOT_REGISTERED,
            OUTDATED_TERMS
        }

        public ERROR_CODE ErrorCode { get; }

        public UserAccountException(ERROR_CODE errorCode) : base(errorCode.ToString())
        {
            ErrorCode = errorCode;
        }
    }
}
