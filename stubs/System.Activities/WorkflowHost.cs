// Stand-in for the workflow host (System.Activities is not served by any registry here).
// Only what the activities call: CodeActivity, NativeActivity, InArgument/OutArgument, their contexts,
// RequiredArgumentAttribute, and WorkflowInvoker.Invoke, which runs one activity as a host would.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace System.Activities
{
    /// <summary>
    /// Runs one activity in process the way WorkflowInvoker does, binding inputs to InArguments by
    /// property name through reflection and collecting OutArguments afterwards. Unlike
    /// System.Activities, input keys that match no InArgument are ignored here instead of rejected
    /// with an ArgumentException, and an input of the wrong type reads back as default(T) instead
    /// of failing the invoke.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class RequiredArgumentAttribute : Attribute { }

    public abstract class Argument
    {
        internal object Value;
    }

    public sealed class InArgument<T> : Argument
    {
        public InArgument() { }
        public InArgument(T value) { Value = value; }
        public static implicit operator InArgument<T>(T value) => new InArgument<T>(value);
        public T Get(ActivityContext context) => context.GetValue(this);
    }

    public sealed class OutArgument<T> : Argument
    {
        public T Get(ActivityContext context) => context.GetValue(this);
        public void Set(ActivityContext context, T value) => context.SetValue(this, value);
    }

    public class ActivityContext
    {
        public T GetValue<T>(InArgument<T> argument) => argument?.Value is T v ? v : default(T);
        public T GetValue<T>(OutArgument<T> argument) => argument?.Value is T v ? v : default(T);
        public void SetValue<T>(OutArgument<T> argument, T value)
        {
            if (argument != null) argument.Value = value;
        }
    }

    public sealed class CodeActivityContext : ActivityContext { }

    public sealed class NativeActivityContext : ActivityContext { }

    public abstract class Activity
    {
        internal abstract void Run();
    }

    public abstract class CodeActivity : Activity
    {
        protected abstract void Execute(CodeActivityContext context);
        internal override void Run() => Execute(new CodeActivityContext());
    }

    public abstract class NativeActivity : Activity
    {
        protected abstract void Execute(NativeActivityContext context);
        internal override void Run() => Execute(new NativeActivityContext());
    }

    public static class WorkflowInvoker
    {
        // Binds the inputs to the activity's InArguments by name, checks [RequiredArgument],
        // runs it and returns the values of all its OutArguments.
        public static IDictionary<string, object> Invoke(Activity activity, IDictionary<string, object> inputs = null)
        {
            var props = activity.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => typeof(Argument).IsAssignableFrom(p.PropertyType)).ToList();
            foreach (var p in props)
            {
                bool isIn = p.PropertyType.GetGenericTypeDefinition() == typeof(InArgument<>);
                var arg = (Argument)(p.GetValue(activity) ?? Activator.CreateInstance(p.PropertyType));
                p.SetValue(activity, arg);
                if (isIn && inputs != null && inputs.TryGetValue(p.Name, out var value))
                    arg.Value = value;
                if (isIn && arg.Value == null && p.IsDefined(typeof(RequiredArgumentAttribute)))
                    throw new ArgumentException("Value for a required activity argument '" + p.Name + "' was not supplied.");
            }
            activity.Run();
            return props.Where(p => p.PropertyType.GetGenericTypeDefinition() == typeof(OutArgument<>))
                .ToDictionary(p => p.Name, p => ((Argument)p.GetValue(activity)).Value);
        }
    }
}
