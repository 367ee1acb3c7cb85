/*
 * Gives a Windows account a user right such as the service logon right. The account name is turned
 * into its binary SID, and an LSA policy handle is opened on the local machine. The right, held as
 * a counted UTF-16 string in unmanaged memory, is then added to the account. SetRight reports the
 * outcome as a Windows error code instead of throwing, except when the account name cannot be
 * translated.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace Galritec.Integrador.Framework
{
    /// <summary>
    /// Grants an account a user right (e.g. SeServiceLogonRight) through the Local Security
    /// Authority (advapi32).
    /// </summary>
    public static class LsaUtility
    {
        private const int POLICY_CREATE_ACCOUNT = 0x00000010;
        private const int POLICY_LOOKUP_NAMES = 0x00000800;

        /// <summary>
        /// A counted UTF-16 string: Length and MaximumLength are byte counts, not character counts.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct LSA_UNICODE_STRING
        {
            public ushort Length;
            public ushort MaximumLength;
            public IntPtr Buffer;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct LSA_OBJECT_ATTRIBUTES
        {
            public int Length;
            public IntPtr RootDirectory;
            public IntPtr ObjectName;
            public int Attributes;
            public IntPtr SecurityDescriptor;
            public IntPtr SecurityQualityOfService;
        }

        [DllImport("advapi32.dll")]
        private static extern uint LsaOpenPolicy(IntPtr systemName, ref LSA_OBJECT_ATTRIBUTES objectAttributes, int desiredAccess, out IntPtr policyHandle);

        [DllImport("advapi32.dll")]
        private static extern uint LsaAddAccountRights(IntPtr policyHandle, byte[] accountSid, LSA_UNICODE_STRING[] userRights, int countOfRights);

        [DllImport("advapi32.dll")]
        private static extern uint LsaClose(IntPtr policyHandle);

        [DllImport("advapi32.dll")]
        private static extern int LsaNtStatusToWinError(uint status);

        /// <summary>
        /// Returns the Windows error code of the grant: 0 when the account has the right.
        /// </summary>
        public static long SetRight(string accountName, string privilegeName)
        {
            var sid = (SecurityIdentifier)new NTAccount(accountName).Translate(typeof(SecurityIdentifier));
            var sidBytes = new byte[sid.BinaryLength];
            sid.GetBinaryForm(sidBytes, 0);

            // Only Length is set and every other member stays zero. The zero system name opens the
            // policy of the local machine.
            var attributes = new LSA_OBJECT_ATTRIBUTES { Length = Marshal.SizeOf(typeof(LSA_OBJECT_ATTRIBUTES)) };
            uint status = LsaOpenPolicy(IntPtr.Zero, ref attributes, POLICY_CREATE_ACCOUNT | POLICY_LOOKUP_NAMES, out IntPtr policy);
            // When the open fails no handle exists, so the method returns before anything needs
            // closing.
            if (status != 0)
                return LsaNtStatusToWinError(status);

            // Each char is 2 bytes: for "SeServiceLogonRight" (19 chars), Length is 38 and
            // MaximumLength is 40, which leaves room for the terminator that StringToHGlobalUni
            // writes.
            var right = new LSA_UNICODE_STRING
            {
                Buffer = Marshal.StringToHGlobalUni(privilegeName),
                Length = (ushort)(privilegeName.Length * System.Text.UnicodeEncoding.CharSize),
                MaximumLength = (ushort)((privilegeName.Length + 1) * System.Text.UnicodeEncoding.CharSize)
            };
            try
            {
                status = LsaAddAccountRights(policy, sidBytes, new[] { right }, 1);
                return LsaNtStatusToWinError(status);
            }
            finally
            {
                Marshal.FreeHGlobal(right.Buffer);
                LsaClose(policy);
            }
        }
    }
}
