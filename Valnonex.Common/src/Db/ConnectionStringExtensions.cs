/*
 * Adds chainable setters to ConnectionString so several settings can be changed in one expression.
 * Each method returns the same instance it changed, and a null instance returns null without
 * throwing, so a chain started on null ends as null. The setters go through the ConnectionString
 * properties, so those properties' rules apply: Server maps . to localhost only when Data Source
 * is present, and IntegratedSecurity triggers the removal of credentials. SetAttribute covers the
 * same five settings, chosen by a ConnectionStringAttribute value.
 */
using System;

namespace Valnonex.Common.Db
{
    /// <summary>
    /// Some extensions for the ConnectionString.
    /// </summary>
    public static class ConnectionStringExtensions
    {
        /// <summary>
        /// Sets and returns the server attribute.
        /// </summary>
        /// <param name="instance">Current instance of the ConnectionString.</param>
        /// <param name="serverUri">The new server value (may be localhost or an IP-Address with port number).</param>
        /// <returns>The updated ConnectionString.</returns>
        public static ConnectionString SetServer(this ConnectionString instance, string serverUri)
        {
            if (instance == null) return null;

            // Goes through the Server property, which writes to Data Source if that key exists and
            // to Server otherwise.
            instance.Server = serverUri;
            return instance;
        }

        /// <summary>
        /// Sets and returns the database attribute.
        /// </summary>
        /// <param name="instance">Current instance of the ConnectionString.</param>
        /// <param name="database">The new database name.</param>
        /// <returns>The updated ConnectionString.</returns>
        public static ConnectionString SetDatabase(this ConnectionString instance, string database)
        {
            if (instance == null) return null;

            instance.Database = database;
            return instance;
        }

        /// <summary>
        /// Sets and returns the login attribute.
        /// </summary>
        /// <param name="instance">Current instance of the ConnectionString.</param>
        /// <param name="login">The new login (UserID).</param>
        /// <returns>The updated ConnectionString.</returns>
        public static ConnectionString SetLogin(this ConnectionString instance, string login)
        {
            if (instance == null) return null;

            // Setting the login alone does not run the credential cleanup; only changing
            // IntegratedSecurity or the whole value does.
            instance.Login = login;
            return instance;
        }

        /// <summary>
        /// Sets and returns the password.
        /// </summary>
        /// <param name="instance">Current instance of the ConnectionString.</param>
        /// <param name="password">The new password.</param>
        /// <returns>The updated ConnectionString.</returns>
        public static ConnectionString SetPassword(this ConnectionString instance, string password)
        {
            if (instance == null) return null;

            instance.Password = password;
            return instance;
        }

        /// <summary>
        /// Sets and returns the IntegratedSecurity attribute.
        /// </summary>
        /// <param name="instance">Current instance of the ConnectionString.</param>
        /// <param name="enabled">true=IntegratedSecurity is enabled; false=IntegratedSecurity is turned off.</param>
        /// <returns>The updated ConnectionString.</returns>
        public static ConnectionString SetIntegratedSecurity(this ConnectionString instance, bool enabled)
        {
            if (instance == null) return null;

            // Order matters because this runs the credential cleanup: setting true removes a User
            // ID and Password already set, and setting false removes them when no login is present
            // yet, so call this before SetLogin and SetPassword.
            instance.IntegratedSecurity = enabled;
            return instance;
        }

        /// <summary>
        /// Sets an ConnectionString Attribute by enumerator.
        /// </summary>
        /// <param name="instance">Current instance of the ConnectionString.</param>
        /// <param name="attribute">The ConnectionString Attribute to set.</param>
        /// <param name="value">The new value for the attribute.</param>
        /// <returns>The updated ConnectionString.</returns>
        public static ConnectionString SetAttribute(this ConnectionString instance, ConnectionStringAttribute attribute, object value)
        {
            if (instance == null) return null;

            switch (attribute)
            {
                case ConnectionStringAttribute.IntegratedSecurity:
                    // Anything other than a boxed true, including null or the string "true", turns
                    // integrated security off.
                    instance.IntegratedSecurity = value is bool && (bool)value;
                    break;
                case ConnectionStringAttribute.Login:
                    // The string cases use a direct cast: null is accepted, but a value that is
                    // not a string throws InvalidCastException.
                    instance.Login = (string)value;
                    break;
                case ConnectionStringAttribute.Password:
                    instance.Password = (string)value;
                    break;
                case ConnectionStringAttribute.Server:
                    instance.Server = (string)value;
                    break;
                case ConnectionStringAttribute.Database:
                    instance.Database = (string)value;
                    break;
                default:
                    // Any attribute value not handled above raises ArgumentOutOfRangeException
                    // naming the attribute parameter.
                    throw new ArgumentOutOfRangeException("attribute");
            }

            return instance;
        }
    }
}
