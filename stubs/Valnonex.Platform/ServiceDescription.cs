// Stand-in for the platform's service description attributes (Valnonex.Services.Description.Contracts),
// which cannot be had here. They describe an endpoint to the platform's service catalogue and change
// nothing in how a request is answered.
using System;

namespace Valnonex.Services.Description.Contracts
{
    public enum OperationType
    {
        ServiceStore
    }

    public enum ReturnCountType
    {
        Props
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class OperationTypeAttribute : Attribute
    {
        public OperationTypeAttribute(OperationType type) { Type = type; }

        public OperationType Type { get; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ServiceReturnTypeAttribute : Attribute
    {
        public string PathToData { get; set; }

        public string PathToCount { get; set; }

        public ReturnCountType ReturnCountType { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class IdentifierAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ServiceAttribute : Attribute
    {
        public ServiceAttribute(string name) { Name = name; }

        public string Name { get; }
    }
}
