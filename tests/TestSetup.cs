// WinForms under Mono runs on one thread at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Reaches the forms' private fields and handlers, as their own events and designer code do.
static class Reflect
{
    public const System.Reflection.BindingFlags Any = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static
        | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public;
    public static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, Any).GetValue(o);
    public static object Invoke(object o, string name, params object[] args) => o.GetType().GetMethod(name, Any).Invoke(o, args);
}
