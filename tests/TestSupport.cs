using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

// Mono crashes in pango when two test classes make forms at once.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Reaches the program's private fields and handlers as its own events would, and pumps the
/// message loop while a worker thread finishes.
/// </summary>
internal static class Reach
{
    private const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

    public static T Get<T>(object target, string field)
    {
        Type type = target as Type ?? target.GetType();
        return (T)type.GetField(field, All).GetValue(target is Type ? null : target);
    }

    public static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, All).SetValue(target, value);
    }

    public static object Call(object target, string method, params object[] args)
    {
        Type type = target as Type ?? target.GetType();
        MethodInfo info = type.GetMethods(All).Single(m => m.Name == method && m.GetParameters().Length == args.Length
            && m.GetParameters().Select((p, i) => args[i] == null || p.ParameterType.IsInstanceOfType(args[i])).All(ok => ok));
        try
        {
            return info.Invoke(target is Type ? null : target, args);
        }
        catch (TargetInvocationException e)
        {
            throw e.InnerException;
        }
    }

    public static void PumpUntil(Func<bool> done, int seconds = 30)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        while (!done())
        {
            if (DateTime.Now > end)
            {
                throw new TimeoutException();
            }
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }
}
