/*
 * Event-argument types for the configuration windows. ChangeUserEventArgs carries a client id, a
 * managed user, default settings and local database connection values. The other three types carry
 * no data, and every field stays unset until the sender fills it.
 */
using System;
using Galritec.Integrador.Framework;

namespace Galritec.Integrador.Config
{
    public class BranchTypeConfigEventArgs : EventArgs
    {
        public BranchTypeConfigEventArgs()
        {
        }
    }

    public class ChangeUserEventArgs : EventArgs
    {
        public string ClientId;

        public ManagerUserViewModel ManagerUser;
        public DefaultSettings DefaultSettings;
        public string LocalServer;
        public string LocalUsername;
        public bool LocalWindowsAuthentication;
        public string LocalPassword;
        public string LocalDatabase;
        public bool NewUser;

        public ChangeUserEventArgs()
        {
        }
    }

    public class IsolatedWindowEventArgs : EventArgs
    {
        public IsolatedWindowEventArgs()
        {
        }
    }

    public class ConfirmPasswordEventArgs : EventArgs
    {
    }
}
