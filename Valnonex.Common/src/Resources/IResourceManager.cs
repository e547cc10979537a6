/*
 * Contracts for looking up localized strings at three scopes: by type, by assembly and global.
 * Each scope has an overload that formats the string with arguments, and a factory returns a
 * manager for a given type.
 */
#nullable disable
using System;
using System.Resources;

namespace Valnonex.Common.Resources
{
    public interface IResourceManager
    {
        string GetTypeString(string key);
        string GetTypeString(string key, params object[] args);
        string GetAsmString(string key);
        string GetAsmString(string key, params object[] args);
        string GetGlobalString(string key);
        string GetGlobalString(string key, params object[] args);
    }

    public interface IResourceManagerFactory
    {
        IResourceManager GeResourceManager(Type sourceType);
    }

}
