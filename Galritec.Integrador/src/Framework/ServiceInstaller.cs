using System;
using System.Runtime.InteropServices;

namespace Galritec.Integrador.Framework
{
    /// <summary>The <c>ScmAccessRights</c> enumeration defines the ways we can access the Service Control Manager (SCM).</summary>
    [Flags]
    public enum ScmAccessRights
    {
        /// <summary>Required to connect to the SCM.</summary>
        Connect = 0x0001,

        /// <summary>Required to call the <see cref="CreateService"/> function to create a service
        /// object and add it to the database.</summary>
        CreateService = 0x0002,

        /// <summary>Required to call the EnumServicesStatus or
        /// EnumServicesStatusEx function to list the services that are in the database.
        /// </summary>
        EnumerateService = 0x0004,

        /// <summary>Required to call the LockServiceDatabase function to acquire a
        /// lock on the database.</summary>
        Lock = 0x0008,

        /// <summary>Required to call the QueryServiceLockStatus function to retrieve
        /// the lock status information for the database.</summary>
        QueryLockStatus = 0x0010,

        /// <summary>Required to call the NotifyBootConfigStatus function.</summary>
        ModifyBootConfig = 0x0020,

        /// <summary>Standard rights required for all access.</summary>
        StandardRightsRequired = 0xF0000,

        /// <summary>Includes <c>STANDARD_RIGHTS_REQUIRED</c> in addition to all access rights in
        /// this table.</summary>
        AllAccess = (StandardRightsRequired |
                     Connect |
                     CreateService |
                     EnumerateService |
                     Lock |
                     QueryLockStatus |
                     ModifyBootConfig),
    }

    /// <summary>The service object access rights.</summary>
    [Flags]
    public enum ServiceAccessRights
    {
        /// <summary>Required to call the QueryServiceConfig and
        /// QueryServiceConfig2 functions to query the service configuration.</summary>
        QueryConfig = 0x00001,

        /// <summary>Required to call the ChangeServiceConfig or
        /// ChangeServiceConfig2 function to change the service configuration. Because this
        /// grants the caller the right to change the executable file that the system runs, it
        /// should be granted only to administrators.</summary>
        ChangeConfig = 0x00002,

        /// <summary>Required to call the QueryServiceStatusEx function to ask the
        /// service control manager about the status of the service.</summary>
        QueryStatus = 0x00004,

        /// <summary>Required to call the EnumDependentServices function to enumerate
        /// all the services dependent on the service.</summary>
        EnumerateDependants = 0x00008,

        /// <summary>Required to call the StartService function to start the service.
        /// </summary>
        Start = 0x00010,

        /// <summary>Required to call the ControlService function to stop the service.
        /// </summary>
        Stop = 0x00020,

        /// <summary>Required to call the ControlService function to pause or continue
        /// the service.</summary>
        PauseContinue = 0x00040,

        /// <summary>Required to call the ControlService function to ask the service
        /// to report its status immediately.</summary>
        Interrogate = 0x00080,

        /// <summary>Required to call the ControlService function to specify a
        /// user-defined control code.</summary>
        UserDefinedControl = 0x00100,

        /// <summary>Required to call the DeleteService function to delete the
        /// service.</summary>
        Delete = 0x10000,

        /// <summary>Standard rights required for all access.</summary>
        StandardRightsRequired = 0xF0000,

        /// <summary>Includes <c>STANDARD_RIGHTS_REQUIRED</c> in addition to all access rights in
        /// this table.</summary>
        AllAccess = (StandardRightsRequired |
                     QueryConfig |
                     ChangeConfig |
                     QueryStatus |
                     EnumerateDependants |
                     Start |
                     Stop |
                     PauseContinue |
                     Interrogate |
                     UserDefinedControl),
    }

    /// <summary>A single status code.</summary>
    public enum ServiceState
    {
        /// <summary>Service object information is currently unreadable using WMI.</summary>
        Unknown = -1, // The state cannot be (has not been) retrieved.

        /// <summary>Service object information is not present using WMI.</summary>
        NotFound = 0, // The service is not known on the host server.

        /// <summary>Service object is stopped, available to start.</summary>
        /// <remarks>
        /// This is not precisely the same as the Windows Management Instrumentation (WMI) stopped
        /// state, as a WMI Stopped service could still be in the process of stopping.  In this
        /// managed code, it means that the service is completely stopped and available to start.
        /// </remarks>
        Stopped = 1,

        /// <summary>Service object is being started; not yet available.</summary>
        StartPending = 2,

        /// <summary>Service object is being stopped; not yet available.</summary>
        StopPending = 3,

        /// <summary>Service object is running; available.</summary>
        Running = 4,

        /// <summary>Service object's operation is about to continue; not yet available.</summary>
        ContinuePending = 5,

        /// <summary>Service object's operation is about to pause; not yet available.</summary>
        PausePending = 6,

        /// <summary>Service is available, but paused (not operating) at this time.</summary>
        Paused = 7
    }

    /// <summary>Controls that can be sent to a service.</summary>
    public enum ServiceControl
    {
        /// <summary>Stop the service from operating.</summary>
        Stop = 1,

        /// <summary>Pause the service.</summary>
        Pause = 2,

        /// <summary>Instructs the service to continue operations.</summary>
        Continue = 3,

        /// <summary>Instructs the service to update its service status information to the service control manager.</summary>
        Interrogate = 4,
        /// <summary>
        /// Further control codes, continuing the numbering of the documented ones above.
        /// </summary>
        Shutdown = 5,
        ParamChange = 6,
        NetBindAdd = 7,
        NetBindRemove = 8,
        NetBindEnable = 9,
        NetBindDisable = 10
    }

    /// <summary>A set of service boot flag values.</summary>
    public enum ServiceBootFlag
    {
        /// <summary>Started by the system loader.</summary>
        Start = 0x00000000,

        /// <summary>Started by the IoInitSystem function.</summary>
        SystemStart = 0x00000001,

        /// <summary>Started by the service control manager during system startup.</summary>
        AutoStart = 0x00000002,

        /// <summary>Started by the service control manager when a process calls the StartService
        /// function.</summary>
        DemandStart = 0x00000003,

        /// <summary>A service that cannot be started.</summary>
        Disabled = 0x00000004
    }

    /// <summary>A set of service error control values.</summary>
    public enum ServiceError
    {
        /// <summary>The startup program logs the error in the event log, if possible. If the
        /// last-known-good configuration is being started, the startup operation fails. Otherwise,
        /// the system is restarted with the last-known-good configuration.</summary>
        Ignore = 0x00000000,

        /// <summary>The startup program logs the error in the event log, if possible, but continues
        /// the startup operation.</summary>
        Normal = 0x00000001,

        /// <summary>The startup program logs the error in the event log. If the last-known-good
        /// configuration is being started, the startup operation continues. Otherwise, the system is
        /// restarted with the last-known good configuration.</summary>
        Severe = 0x00000002,

        /// <summary>The startup program logs the error in the System Event Log, if possible. If the
        /// last-known-good configuration is being started, the startup operation fails. Otherwise,
        /// the system is restarted with the last-known-good configuration.</summary>
        Critical = 0x00000003
    }
}
