/*
 * Plain data class for a password recovery record: strings and one DateTime expiry.
 */
using System;

namespace GarbeRix.BOJ
{
    public class clsPasswordrecoverytable
    {
        public string PasswordRecoveryID { get; set; }
        public string UserID { get; set; }
        public string RecoveryCode { get; set; }
        /// <summary>
        /// Nothing here compares it with the current time; it reads DateTime.MinValue when unset.
        /// </summary>
        public DateTime RecoveryCodeExpiryDateTime { get; set; }
        public string RecoveryStatus { get; set; }
        public string OldPassword { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
