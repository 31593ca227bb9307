/*
 * Carries one user's account data: identity and activation codes, mobile validation, password and
 * remember settings, remaining and total picture and video counts, dates such as expiry and server
 * time, and an attached ApiResult.
 */
using System;

namespace YiDesktop.Entity
{
  public  class User
    {
        public long Id { get; set; }
        public string UserName { get; set; }
        public string IdentityCode { get; set; }
        public string ActivateCode { get; set; }
        /// <summary>
        /// Flags such as IsActive, IsRegistered and RememberPassword are held as strings, not
        /// booleans.
        /// </summary>
        public string IsActive { get; set; }
        public DateTime ExpireDate { get; set; }
        public string MobileNo { get; set; }
        public string ValidateCode { get; set; }
        public DateTime LastValidateTime { get; set; }
        public string IsRegistered { get; set; }
        public string Password { get; set; }
        public DateTime EntryTime { get; set; }
        public string RememberPassword { get; set; }
        public DateTime RememberExpire { get; set; }
        public DateTime LastActivateDate { get; set; }
        public int LeftPicTimes { get; set; }
        public int LeftVideoTimes { get; set; }
        public int TotalPicTimes { get; set; }
        public int TotalVideoTimes { get; set; }
        public string RecordType { get; set; }
        public string EraseResult { get; set; }
        public DateTime LastCountDate { get; set; }
        public DateTime ServerTime { get; set; }
        /// <summary>
        /// Holds an ApiResult with its code, message and data alongside the user fields.
        /// </summary>
        public ApiResult ApiResult { get; set; }
    }
}
