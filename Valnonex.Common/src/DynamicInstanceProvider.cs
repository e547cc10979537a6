/*
 * Creates an instance of a type named at run time from an assembly loaded by its name.
 */
#nullable disable
using System;
using System.Reflection;

namespace Valnonex.Common
{
    public static class DynamicInstanceProvider
    {
        public static T Load<T>(string assemblyName, string typeName) where T : class
        {
            var type = Assembly.Load(assemblyName).GetType(typeName, true);
            return (T)Activator.CreateInstance(type);
        }
    }
}
