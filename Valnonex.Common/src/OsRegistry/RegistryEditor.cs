/*
 * Copies subtrees of the local-machine registry into trees of RegistryKeySet and RegistryValue
 * objects, writes such trees back, and deletes keys from both the 32-bit and 64-bit views.
 * Single-key reads and writes open the 64-bit view first and fall back to the 32-bit view only
 * when the key is absent there. FillSet walks a key recursively, copying its values and adding a
 * child set per readable subkey. Before a key is used, GetAccessControl reads and discards its
 * security descriptor, so any exception from that read reaches the caller before data is touched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Security.AccessControl;
using Microsoft.Win32;

namespace Valnonex.Common.OsRegistry
{

    /// <summary>
    /// Represents Valnonex registry editor
    /// </summary>
    public sealed class RegistryEditor : IRegistryEditor
    {
        /// <summary>
        /// Reads given key by path from the local machine registry.
        /// </summary>
        /// <param name="path">Given key's path</param>
        /// <returns>An instance of <see cref="RegistryKeySet"/></returns>
        public RegistryKeySet ReadKey(string path)
        {
            // Returns null when the key exists in neither view; a SecurityException on any subkey
            // is rethrown wrapped in an Exception naming the key.
            return ReadKeyInternal(path);
        }

        /// <summary>
        /// Reads given key by path from the local machine registry.
        /// </summary>
        /// <param name="path">Given key's path</param>
        /// <returns>An instance of <see cref="RegistryKeySet"/></returns>
        public RegistryKeySet ReadKeySafe(string path)
        {
            // Unreadable subkeys are left out silently, but a denial when opening the top key
            // itself still propagates, since that open is outside FillSet's catch.
            return ReadKeyInternal(path, true);
        }

        /// <summary>
        /// Reads given key by path from the local machine registry for x32 and x64 platform. 
        /// </summary>
        /// <param name="path">Given key's path.</param>
        /// <returns>An <see cref="IEnumerable{RegistryKeySet}"/>.</returns>
        /// <remarks>x64 platform will be returned first.</remarks>
        public IEnumerable<RegistryKeySet> ReadPlatformWideKeys(string path)
        {
            // Runs lazily as the result is enumerated, yielding up to two sets, 64-bit view first;
            // on a 32-bit system the 64-bit view maps to the 32-bit one, so the same key can come
            // back twice.
            using (var key = LocalMachineOpenSubKeys64(path))
            {
                if (key != null)
                {
                    GetAccessControl(key);
                    var set = FillSet(key);
                    // FillSet runs in non-safe mode here, so an unreadable subkey throws during
                    // enumeration, possibly after the 64-bit set has already been handed out.
                    if (set != null)  yield return set;
                }
            }

            using (var key = LocalMachineOpenSubKeys32(path))
            {
                if (key != null)
                {
                    GetAccessControl(key);
                    var set = FillSet(key);
                    if (set != null) yield return set;
                }
            }
        }

        /// <summary>
        /// Reads given key by path from the local machine registry.
        /// </summary>
        /// <param name="path">Given key's path</param>
        /// <param name="safe">If <code>True</code> then possible <see cref="SecurityException"/> will be ignored and null subkey will be returned</param>
        /// <returns>An instance of <see cref="RegistryKeySet"/></returns>
        internal RegistryKeySet ReadKeyInternal(string path, bool safe = false)
        {
            Guard.NullArgument(path, nameof(path));

            using (var key = LocalMachineOpenSubKey(path))
            {
                // key is null when the path exists in neither view; both this call and FillSet
                // accept null.
                GetAccessControl(key);
                return FillSet(key, safe);
            }
        }

        /// <summary>
        /// Writes given key into registry
        /// </summary>
        /// <param name="key">An instance of <see cref="RegistryKeySet"/></param>
        public void WriteKey(RegistryKeySet key)
        {
            // key.Path is the parent path held by the set, so this opens the parent for writing
            // and WriteKey(baseKey, key) then works on key.Name beneath it; for a set built from
            // "SOFTWARE\App\Settings" the parent is SOFTWARE\App.
            using (var baseKey = LocalMachineOpenSubKey(key.Path, true))
            {
                GetAccessControl(baseKey);

                // The parent must already exist; this method does not create missing parents.
                if (baseKey == null) throw new ArgumentException($"Could not open registry key by path: {key.Path}");
                
                WriteKey(baseKey, key);
            }
        }

        /// <summary>
        /// Writes given key into registry
        /// </summary>
        /// <param name="parentKey">An instance of <see cref="RegistryKey"/></param>
        /// <param name="key">An instance of <see cref="RegistryKeySet"/></param>
        internal void WriteKey(RegistryKey parentKey, RegistryKeySet key)
        {
            Guard.NullArgument(parentKey, nameof(parentKey));
            Guard.NullArgument(key, nameof(key));

            // key.Name is opened for writing under parentKey; if it is missing, CreateSubKey
            // creates it there.
            using (var subKey = parentKey.OpenSubKey(key.Name, true) ?? parentKey.CreateSubKey(key.Name))
            {
                foreach (var value in key.Values)
                {
                    // Each value is written with its recorded kind, replacing any existing value
                    // of that name; registry values absent from the set are kept.
                    subKey.SetValue(value.Name, value.Value, value.ValueKind);
                }

                if (key.SubKeys == null || key.SubKeys.Count <= 0) return;

                foreach (var subkeySet in key.SubKeys)
                {
                    // Children go through the public overload, so each is located from HKLM by its
                    // own Path rather than relative to subKey; sets built by FillSet fit this
                    // because a child's Path is its parent's full path.
                    WriteKey(subkeySet);
                }
            }
        }

        /// <summary>
        /// Delete given key from registry.
        /// </summary>
        /// <param name="path">Given key's path.</param>
        public void DeleteKey(string path)
        {
            // The path is split into parent and name, e.g. "SOFTWARE\App\Settings" into
            // SOFTWARE\App and Settings; the tree is removed from the 32-bit view, then the 64-bit
            // view, and a view lacking the parent or the key is skipped.
            var key = new RegistryKeySet(path);
            using (var parentKeyx32 = LocalMachineOpenSubKeys32(key.Path, true))
            {
                if (parentKeyx32 != null)
                {
                    GetAccessControl(parentKeyx32);
                    if (parentKeyx32.OpenSubKey(key.Name) != null) parentKeyx32.DeleteSubKeyTree(key.Name, false);
                }
            }

            using (var parentKeyx64 = LocalMachineOpenSubKeys64(key.Path, true))
            {
                if (parentKeyx64 != null)
                {
                    GetAccessControl(parentKeyx64);
                    if (parentKeyx64.OpenSubKey(key.Name) != null) parentKeyx64.DeleteSubKeyTree(key.Name, false);
                }
            }
        }

        /// <summary>
        /// Fills given key with all necessary information to create an instance of <see cref="RegistryKeySet"/>
        /// </summary>
        /// <param name="key">An instance of <see cref="RegistryKey"/></param>
        /// <param name="safe">If <code>True</code> then possible <see cref="SecurityException"/> will be ignored and null subkey will be returned</param>
        /// <returns>An instance of <see cref="RegistryKeySet"/> or null</returns>
        internal RegistryKeySet FillSet(RegistryKey key, bool safe = false)
        {
            // A null key yields null, so callers can pass the result of a failed open straight in.
            if (key == null) return null;

            // key.ToString() gives the full name starting with HKEY_LOCAL_MACHINE, which the
            // RegistryKeySet constructor strips. Expandable strings are read unexpanded, so writing
            // the set back keeps their environment variable references.
            var set = new RegistryKeySet(key.ToString())
            {
                Values = key.GetValueNames().Select(a => new RegistryValue {Name = a, ValueKind = key.GetValueKind(a), Value = key.GetValue(a, null, RegistryValueOptions.DoNotExpandEnvironmentNames)}).ToList()
            };

            foreach (var subKeyName in key.GetSubKeyNames())
            {
                try
                {
                    using (var subKey = key.OpenSubKey(subKeyName, RegistryKeyPermissionCheck.ReadSubTree))
                    {
                        // If the child was removed after its name was listed, OpenSubKey returns
                        // null and no entry is added.
                        var subkeySet = FillSet(subKey, safe);
                        if (subkeySet != null) set.SubKeys.Add(subkeySet);
                    }
                }
                catch (SecurityException e)
                {
                    // In safe mode the child is simply omitted; otherwise the failure is wrapped
                    // with the key and subkey names. Exceptions other than SecurityException are
                    // not caught.
                    if (!safe)
                    {
                        throw new Exception($"Failed to open/read registry subkey [key: {key.Name}, subKey: {subKeyName}].", e);
                    }
                }
            }

            return set;
        }

        /// <summary>
        /// Opens the specified registry key, using the specified access rules, and optionally for editing.
        /// </summary>
        /// <param name="path">Given key's path.</param>
        /// <param name="edit">If <code>True</code> then key will be open with write rights.</param>
        /// <returns>An instance of <see cref="RegistryKey"/>.</returns>
        internal RegistryKey LocalMachineOpenSubKey(string path, bool edit = false)
        {
            return LocalMachineOpenSubKeys64(path, edit) ?? LocalMachineOpenSubKeys32(path, edit);
        }

        /// <summary>
        /// Opens the specified registry key, using the specified access rules, and optionally for editing.
        /// </summary>
        /// <param name="path">Given key's path.</param>
        /// <param name="edit">If <code>True</code> then key will be open with write rights.</param>
        /// <returns>An instance of <see cref="RegistryKey"/>.</returns>
        internal RegistryKey LocalMachineOpenSubKeys32(string path, bool edit = false)
        {
            var baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
            var subKey = baseKey.OpenSubKey(path, edit);
            return subKey != null ? subKey : null;
        }

        /// <summary>
        /// Opens the specified registry key, using the specified access rules, and optionally for editing.
        /// </summary>
        /// <param name="path">Given key's path.</param>
        /// <param name="edit">If <code>True</code> then key will be open with write rights.</param>
        /// <returns>An instance of <see cref="RegistryKey"/>.</returns>
        internal RegistryKey LocalMachineOpenSubKeys64(string path, bool edit = false)
        {
            var baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
            var subKey = baseKey.OpenSubKey(path, edit);
            return subKey != null ? subKey : null;
        }

        /// <summary>
        /// Retrieves an object that encapsulates the security descriptor for a key.
        /// </summary>
        /// <param name="key">Given key.</param>
        internal static void GetAccessControl(RegistryKey key)
        {
            // Null keys are ignored; the descriptor is discarded, so the call matters only for any
            // exception it throws. Only the access rules are asked for, as reading the audit rules
            // needs the security privilege.
            key?.GetAccessControl(AccessControlSections.Access);
        }
    }

    /// <summary>
    /// Represents Valnonex registry key set.
    /// </summary>
    [Serializable]
    public class RegistryKeySet
    {

        /// <summary>
        /// Key's name.
        /// </summary>
        public string Name { get; set; }
        
        /// <summary>
        /// Key's path.
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// Key's values.
        /// </summary>
        public IList<RegistryValue> Values { get; internal set; }

        /// <summary>
        /// Key's sub keys.
        /// </summary>
        public IList<RegistryKeySet> SubKeys { get; internal set; }

        /// <summary>
        /// Initializes new instance of <see cref="RegistryKeySet"/>
        /// </summary>
        public RegistryKeySet(string path)
        {
            // Null or empty paths leave Name and Path null, though the lists below are still
            // created.
            if (!string.IsNullOrEmpty(path))
            {
                Name = path.Substring(path.LastIndexOf("\\", StringComparison.Ordinal) + 1);
                var baseKeyName = Registry.LocalMachine.ToString();
                // Example: "HKEY_LOCAL_MACHINE\SOFTWARE\App\Settings" gives Name Settings, and
                // removing the 18-character hive prefix and its backslash gives Path =
                // Substring(19, 40 - 19 - 8 - 1 = 12) = SOFTWARE\App. A key directly under the
                // hive gets the empty Path.
                if (path.StartsWith(baseKeyName))
                {
                    Path = path.Substring(baseKeyName.Length + 1,
                        Math.Max(0, path.Length - (baseKeyName.Length + 1) - Name.Length - 1));
                }
                else
                {
                    // Without the hive prefix the path must contain a backslash: "SOFTWARE\App"
                    // gives Path SOFTWARE, while a bare "SOFTWARE" makes the length negative and
                    // Substring throws ArgumentOutOfRangeException.
                    Path = path.Substring(0, path.Length - Name.Length - 1);
                }
            }

            Values = new List<RegistryValue>();
            SubKeys = new List<RegistryKeySet>();
        }

        /// <summary>
        /// Gets value that associated with given name
        /// </summary>
        /// <param name="name">given name</param>
        /// <returns>value that associated with given name or null</returns>
        public object GetValue(string name)
        {
            if (name == null) return null;
 
            if (Values == null) return null;

            // Names match case-insensitively; an empty name finds the default value read by
            // FillSet, and SingleOrDefault throws if a hand-built set holds two names differing
            // only in case.
            var value = Values.SingleOrDefault(a => a.Name.Equals(name, StringComparison.OrdinalIgnoreCase));

            return value == null  ? null : value.Value;
        }
    }

    /// <summary>
    /// Represents Valnonex registry value
    /// </summary>
    [Serializable]
    public class RegistryValue
    {

        /// <summary>
        /// Value's name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Value's data (name/value pair).
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// Defines registry data types.
        /// </summary>
        public RegistryValueKind ValueKind { get; set; }
    }
}
