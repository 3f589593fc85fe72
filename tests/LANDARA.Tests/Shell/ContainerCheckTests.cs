/*
 * The constructor loads the built program module with Mono.Cecil. The single test then works in
 * three passes over shared state. First, it reads every method body of the two registering types
 * into the registrations dictionary. Next, it checks each registration that names an
 * implementation. Last, it scans GetInstance calls in four types. All registrations must be read
 * before either check runs, because Resolves answers from that dictionary. Problems are only
 * collected along the way and reported by one final assertion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mono.Cecil;
using Mono.Cecil.Cil;
using Xunit;

/// <summary>
/// WPF can't run here, so the container can't be built and verified: this reads the registrations
/// that DiContainerBuilder.CreateContainer and ServiceRegistration.RegisterServices make from the
/// built LANDARA.dll and checks each as SimpleInjector's verification would: the implementation
/// is a concrete class of the service with one public constructor, each constructor parameter is
/// registered (SimpleInjector 5 makes no unregistered concrete type), no singleton depends on a
/// scoped or transient registration, and each type the factories and the start resolve with
/// GetInstance is registered.
/// </summary>
public class ContainerCheckTests
{
    /// <summary>
    /// Implementation is null for instances registered with RegisterInstance. Lifetime is an index
    /// into Lifestyles.
    /// </summary>
    private sealed class Registration
    {
        public TypeReference Service;
        public TypeReference Implementation;
        public int Lifetime;
    }

    /// <summary>
    /// The order matters: Singleton must be last, at index 2, for the "&lt; 2" shorter-lived test
    /// to work. A Lifestyle field with any other name maps to -1.
    /// </summary>
    private static readonly string[] Lifestyles = { "Transient", "Scoped", "Singleton" };

    private readonly ModuleDefinition module;
    /// <summary>
    /// The key is the service's full name, or "IEnumerable`1&lt;...&gt;" for collection
    /// registrations. A list is kept because one key can be registered more than once.
    /// </summary>
    private readonly Dictionary<string, List<Registration>> registrations = new Dictionary<string, List<Registration>>();
    private readonly List<string> problems = new List<string>();

    public ContainerCheckTests()
    {
        var resolver = new DefaultAssemblyResolver();
        resolver.AddSearchDirectory(System.IO.Path.GetDirectoryName(typeof(CommandLineHandler).Assembly.Location));
        // The build folder is added to the resolver so that types from assemblies copied next to
        // the program can be resolved.
        module = ModuleDefinition.ReadModule(typeof(CommandLineHandler).Assembly.Location, new ReaderParameters { AssemblyResolver = resolver });
    }

    [Fact]
    public void EveryRegistrationAndEveryGetInstanceResolves()
    {
        foreach (var root in new[] { "DiContainerBuilder", "ServiceRegistration" })
        {
            var type = module.GetType(root);
            Assert.True(type != null, root + " is not in the build");
            foreach (var method in type.Methods.Where(m => m.HasBody))
            {
                ReadRegistrations(method);
            }
        }
        // Registrations without an implementation, that is registered instances, are counted for
        // Resolves but not checked.
        foreach (var registration in registrations.Values.SelectMany(r => r).Where(r => r.Implementation != null))
        {
            CheckImplementation(registration);
        }
        foreach (var name in new[] { "ViewModelFactory", "ObjectFactory", "DialogCoordinator", "Program" })
        {
            var type = module.GetType(name);
            Assert.True(type != null, name + " is not in the build");
            foreach (var instruction in type.Methods.Where(m => m.HasBody).SelectMany(m => m.Body.Instructions))
            {
                // Only generic GetInstance<T> calls appear as GenericInstanceMethod operands; the
                // first generic argument is the requested type.
                if (instruction.Operand is GenericInstanceMethod call && call.Name == "GetInstance" && !Resolves(call.GenericArguments[0]))
                {
                    problems.Add(name + ": GetInstance<" + call.GenericArguments[0].FullName + "> has no registration");
                }
            }
        }

        // Distinct keeps a problem that is found more than once to a single line in the message.
        Assert.True(problems.Count == 0, string.Join(Environment.NewLine, problems.Distinct()));
    }

    /// <summary>
    /// Walks the IL in order and tracks two things since the last Register call: the last Lifestyle
    /// field loaded and every typeof token. For example, ldsfld Lifestyle.Singleton followed by
    /// Register&lt;IFoo, Foo&gt;(Lifestyle) records IFoo -&gt; Foo with lifetime 2.
    /// </summary>
    private void ReadRegistrations(MethodDefinition method)
    {
        var lifetime = 0;
        var collected = new List<TypeReference>();
        foreach (var instruction in method.Body.Instructions)
        {
            if (instruction.OpCode == OpCodes.Ldsfld && ((FieldReference)instruction.Operand).DeclaringType.Name == "Lifestyle")
            {
                // The field name's position in Lifestyles becomes the lifetime of the next
                // registration.
                lifetime = Array.IndexOf(Lifestyles, ((FieldReference)instruction.Operand).Name);
            }
            else if (instruction.OpCode == OpCodes.Ldtoken && instruction.Operand is TypeReference token)
            {
                // typeof(T) arguments become the implementations of the next collection
                // registration.
                collected.Add(token);
            }
            else if (instruction.Operand is GenericInstanceMethod call && call.Name.StartsWith("Register"))
            {
                var arguments = call.GenericArguments;
                if (call.DeclaringType.Name == "ContainerCollectionRegistrator")
                {
                    // Each collected type becomes its own entry under the collection key, all with
                    // the same lifetime.
                    collected.ForEach(t => Add(arguments[0], t, lifetime, true));
                }
                else if (call.Name == "RegisterInstance")
                {
                    // A registered instance is recorded as a singleton.
                    Add(arguments[0], null, 2, false);
                }
                else
                {
                    // The last generic argument is the implementation, so with a single argument
                    // the service is its own implementation. The loaded lifestyle is used only
                    // when the first parameter is a Lifestyle; otherwise the registration counts
                    // as transient (0).
                    Add(arguments[0], arguments[arguments.Count - 1], call.Parameters.Count > 0 && call.Parameters[0].ParameterType.Name == "Lifestyle" ? lifetime : 0, false);
                }
                // Resetting both here keeps a lifestyle or token from carrying over to the next
                // registration.
                lifetime = 0;
                collected.Clear();
            }
        }
    }

    private void Add(TypeReference service, TypeReference implementation, int lifetime, bool collection)
    {
        var key = collection ? "IEnumerable`1<" + service.FullName + ">" : service.FullName;
        if (!registrations.TryGetValue(key, out var list))
        {
            registrations[key] = list = new List<Registration>();
        }
        list.Add(new Registration { Service = service, Implementation = implementation, Lifetime = lifetime });
    }

    /// <summary>
    /// Returns early after a non-concrete class or a wrong number of constructors, because the
    /// constructor checks need exactly one constructor to inspect.
    /// </summary>
    private void CheckImplementation(Registration registration)
    {
        var implementation = Definition(registration.Implementation);
        var name = registration.Service.FullName + " -> " + registration.Implementation.FullName;
        if (implementation.IsAbstract || implementation.IsInterface)
        {
            problems.Add(name + ": the implementation is not a concrete class");
            return;
        }
        if (!IsAssignable(implementation, registration.Service.FullName))
        {
            problems.Add(name + ": the implementation does not implement the service");
        }
        // Only public instance constructors count, so a static constructor does not raise the
        // count.
        var constructors = implementation.Methods.Where(m => m.IsConstructor && !m.IsStatic && m.IsPublic).ToList();
        if (constructors.Count != 1)
        {
            problems.Add(name + ": " + constructors.Count + " public constructors, SimpleInjector needs one");
            return;
        }
        foreach (var parameter in constructors[0].Parameters)
        {
            var dependency = Key(parameter.ParameterType);
            if (!Resolves(parameter.ParameterType))
            {
                problems.Add(name + ": constructor parameter " + parameter.ParameterType.FullName + " has no registration");
            }
            else if (registration.Lifetime == 2 && registrations.TryGetValue(dependency, out var found) && found.Any(d => d.Lifetime < 2))
            {
                problems.Add(name + " (" + Lifestyles[registration.Lifetime] + "): depends on the shorter-lived " + parameter.ParameterType.FullName);
            }
        }
    }

    private static string Key(TypeReference type)
    {
        // An IEnumerable<T> parameter maps to the collection key, so it matches the
        // ContainerCollectionRegistrator entries; every other type uses its full name.
        return type is GenericInstanceType generic && generic.ElementType.Name == "IEnumerable`1"
            ? "IEnumerable`1<" + generic.GenericArguments[0].FullName + ">"
            : type.FullName;
    }

    private bool Resolves(TypeReference type)
    {
        // The container hands out itself, and with flowing scopes the scope of the resolve.
        return registrations.ContainsKey(Key(type)) || type.FullName == "SimpleInjector.Container" || type.FullName == "SimpleInjector.Scope";
    }

    /// <summary>
    /// Returns null for a null reference or a type whose assembly cannot be loaded, so callers
    /// treat null as the end of a walk.
    /// </summary>
    private static TypeDefinition Definition(TypeReference type)
    {
        try
        {
            return type?.Resolve();
        }
        catch (AssemblyResolutionException)
        {
            // WPF's assemblies can't be loaded here; the walk stops at their types.
            return null;
        }
    }

    /// <summary>
    /// Walks the base-class chain and, at each level, tests the name itself and each interface,
    /// recursing into the interfaces' own interfaces. Matching is by full name only.
    /// </summary>
    private static bool IsAssignable(TypeDefinition type, string service)
    {
        for (var current = type; current != null; current = Definition(current.BaseType))
        {
            if (current.FullName == service || current.Interfaces.Any(i => i.InterfaceType.FullName == service || IsAssignable(Definition(i.InterfaceType), service)))
            {
                return true;
            }
        }
        return false;
    }
}
