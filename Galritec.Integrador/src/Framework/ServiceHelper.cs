/*
 * Wraps the Service Control Manager calls of advapi32. Each public method opens the local manager,
 * then opens or creates the service, and closes every handle it got in finally blocks, the inner
 * handle before the outer one. Each API failure is read with GetLastWin32Error right after the
 * call, which the SetLastError flag on the imports makes valid, and is thrown as a Win32Exception.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Galritec.Integrador.Framework
{
    /// <summary>
    /// Installs a Windows service and changes its logon account through the Service Control
    /// Manager (advapi32). A failed call throws a Win32Exception with the system's reason.
    /// </summary>
    public static class ServiceHelper
    {
        private const int SERVICE_WIN32_OWN_PROCESS = 0x00000010;
        /// <summary>
        /// Passed for the type, start and error-control arguments of ChangeServiceConfig to leave
        /// those settings as they are.
        /// </summary>
        private const uint SERVICE_NO_CHANGE = 0xFFFFFFFF;

        [DllImport("advapi32.dll", EntryPoint = "OpenSCManagerW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr OpenSCManager(string machineName, string databaseName, ScmAccessRights desiredAccess);

        [DllImport("advapi32.dll", EntryPoint = "OpenServiceW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr OpenService(IntPtr scManager, string serviceName, ServiceAccessRights desiredAccess);

        [DllImport("advapi32.dll", EntryPoint = "CreateServiceW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr CreateService(IntPtr scManager, string serviceName, string displayName, ServiceAccessRights desiredAccess,
            int serviceType, ServiceBootFlag startType, ServiceError errorControl, string binaryPathName, string loadOrderGroup,
            IntPtr tagId, string dependencies, string serviceStartName, string password);

        [DllImport("advapi32.dll", EntryPoint = "ChangeServiceConfigW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool ChangeServiceConfig(IntPtr service, uint serviceType, uint startType, uint errorControl, string binaryPathName,
            string loadOrderGroup, IntPtr tagId, string dependencies, string serviceStartName, string password, string displayName);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool CloseServiceHandle(IntPtr handle);

        /// <summary>
        /// Creates the service, started automatically with Windows, running fileName.
        /// </summary>
        public static void InstallService(string serviceName, string displayName, string fileName)
        {
            // Null machine and database names address the local machine's active service database.
            // AllAccess covers the create right that CreateService needs.
            IntPtr scManager = OpenSCManager(null, null, ScmAccessRights.AllAccess);
            if (scManager == IntPtr.Zero)
                throw new Win32Exception(Marshal.GetLastWin32Error());
            try
            {
                // A null start name makes the service run as LocalSystem, and no load order group,
                // tag or dependencies are set. If a service with the same name already exists, the
                // call fails and throws.
                IntPtr service = CreateService(scManager, serviceName, displayName, ServiceAccessRights.AllAccess, SERVICE_WIN32_OWN_PROCESS,
                    ServiceBootFlag.AutoStart, ServiceError.Normal, fileName, null, IntPtr.Zero, null, null, null);
                if (service == IntPtr.Zero)
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                // Only the new handle is closed; the service stays registered with the manager.
                CloseServiceHandle(service);
            }
            finally
            {
                CloseServiceHandle(scManager);
            }
        }

        /// <summary>
        /// Makes the service log on as account (".\user" or "DOMAIN\user") with password.
        /// </summary>
        public static void ChangeServiceAccountInfo(string serviceName, string account, string password)
        {
            // Connect is enough to open an existing service; the rights needed to change it are
            // requested on the service handle.
            IntPtr scManager = OpenSCManager(null, null, ScmAccessRights.Connect);
            if (scManager == IntPtr.Zero)
                throw new Win32Exception(Marshal.GetLastWin32Error());
            try
            {
                IntPtr service = OpenService(scManager, serviceName, ServiceAccessRights.QueryConfig | ServiceAccessRights.ChangeConfig);
                if (service == IntPtr.Zero)
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                try
                {
                    // Only the logon account and password change. The type fields get
                    // SERVICE_NO_CHANGE, and the null strings leave the path, group, dependencies
                    // and display name as they are.
                    if (!ChangeServiceConfig(service, SERVICE_NO_CHANGE, SERVICE_NO_CHANGE, SERVICE_NO_CHANGE, null, null, IntPtr.Zero, null, account, password, null))
                        throw new Win32Exception(Marshal.GetLastWin32Error());
                }
                finally
                {
                    CloseServiceHandle(service);
                }
            }
            finally
            {
                CloseServiceHandle(scManager);
            }
        }
    }
}
