using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace SellaFen.Tests
{
    // A start of the app on a phone is a new process: nothing that an earlier session of this test process left in
    // the static memory of the app or of the libraries linked into it (the signed-in user, the services handed to
    // GlobalMethod, the intro shown once per process, a library's singleton with the app's handlers on it) reaches
    // the next. What outlives a process (the phone's files, the backend) stays.
    static class AppProcess
    {
        // The app's own assemblies and the libraries it links; of the Android stand-in only the libraries' namespaces
        // (its platform part, the headless Forms platform and the Java VM, is the phone's, which the host runs).
        static readonly string[] assemblies = { "SellaFen", "SellaFen.Android", "Acr.UserDialogs", "Rg.Plugins.Popup", "MonkeyCache.FileStore", "Plugin.Geolocator", "Mono.Android" };
        static readonly string[] android_libraries = { "AuditApp.", "Xamarin.Facebook", "Plugin." };

        const BindingFlags Declared = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly MethodInfo memberwise_clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.NonPublic | BindingFlags.Instance);

        // The static fields the app changes as it runs, with their values at the start of a process (read before any
        // test runs), and the singletons (kept in readonly fields, which compiled code may hold).
        static readonly List<(FieldInfo Field, object Value)> start = new List<(FieldInfo, object)>();
        static readonly List<object> singletons = new List<object>();

        [ModuleInitializer]
        internal static void ReadStart()
        {
            foreach (Type type in assemblies.Select(Assembly.Load).SelectMany(Types).Where(InProcess))
                foreach (FieldInfo field in type.GetFields(Declared | BindingFlags.Static).Where(f => !f.IsLiteral))
                {
                    object value = field.GetValue(null);
                    if (!field.IsInitOnly)
                        start.Add((field, value));
                    else if (value != null && InProcess(value.GetType()))
                        singletons.Add(value);
                }
        }

        public static void Reset()
        {
            foreach ((FieldInfo field, object value) in start)
                field.SetValue(null, value == null || value is string || value.GetType().IsValueType ? value : memberwise_clone.Invoke(value, null));
            foreach (object single in singletons)
            {
                object fresh = Activator.CreateInstance(single.GetType(), true);
                for (Type type = single.GetType(); type != typeof(object); type = type.BaseType)
                    foreach (FieldInfo field in type.GetFields(Declared | BindingFlags.Instance))
                        field.SetValue(single, field.GetValue(fresh));
            }
        }

        static bool InProcess(Type type)
        {
            if (type.ContainsGenericParameters || type.IsDefined(typeof(CompilerGeneratedAttribute)))
                return false;
            string assembly = type.Assembly.GetName().Name;
            return assemblies.Contains(assembly) && (assembly != "Mono.Android" || android_libraries.Any(n => (type.Namespace ?? "").StartsWith(n)));
        }

        static IEnumerable<Type> Types(Assembly assembly)
        {
            try { return assembly.GetTypes(); }
            catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
        }
    }
}
