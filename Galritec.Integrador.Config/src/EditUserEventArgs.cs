/*
 * Event arguments holding default settings, local database connection values (server, user,
 * Windows-authentication flag, password, database) and a new-user flag, all public fields the
 * constructor leaves unset.
 */
using System;
using Galritec.Integrador.Framework;

namespace Galritec.Integrador.Config
{
    public class EditUserEventArgs : EventArgs
    {
        public DefaultSettings DefaultSettings;
        public string LocalServer;
        public string LocalUsername;
        public bool LocalWindowsAuthentication;
        public string LocalPassword;
        public string LocalDatabase;
        public bool NewUser;

        public EditUserEventArgs()
        {
        }
    }
}
