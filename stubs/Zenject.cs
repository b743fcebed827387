// Stand-in for Zenject (not on NuGet): a small container.
using System.Reflection;
using UnityEngine;

namespace Zenject;

public class InjectAttribute : Attribute;

public class DiContainer(DiContainer parent = null)
{
    readonly Dictionary<Type, Func<object>> _bindings = new();

    public Binding<T> Bind<T>()
    {
        var binding = new Binding<T>(this);
        // Rebinding a type replaces the earlier binding here; Zenject keeps both, so a single
        // Resolve then fails.
        _bindings[typeof(T)] = () => binding.Create();
        return binding;
    }

    public Binding<T> BindFactory<T, TFactory>() where TFactory : PlaceholderFactory<T>, new()
    {
        var binding = new Binding<T>(this);
        Bind<TFactory>().FromInstance(new() { _create = () => (T)binding.Create() });
        return binding;
    }

    public T Resolve<T>() => (T)Resolve(typeof(T));

    /// <summary>
    /// A missing binding throws KeyNotFoundException here; Zenject throws ZenjectException.
    /// </summary>
    public object Resolve(Type type) => type == typeof(DiContainer) ? this
        : _bindings.TryGetValue(type, out var get) ? get() : parent?.Resolve(type) ?? throw new KeyNotFoundException(type.Name);

    object[] Arguments(MethodBase method) => method.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray();

    public object Inject(object target)
    {
        foreach (var member in Engine.Members(target.GetType()).Where(m => m.IsDefined(typeof(InjectAttribute), true)))
            if (member is FieldInfo field) field.SetValue(target, Resolve(field.FieldType));
            else if (member is MethodInfo method) method.Invoke(target, Arguments(method));
        return target;
    }

    internal object Instantiate(Type type) => Inject(Activator.CreateInstance(type, Arguments(type.GetConstructors()[0])));
}

public class Binding<T>(DiContainer container)
{
    internal Func<object> Create = () => container.Instantiate(typeof(T));

    public Binding<T> FromInstance(T instance) => From(() => instance);
    public Binding<T> FromComponentInNewPrefab(Component prefab) => From(() => Engine.Clone(prefab.gameObject, clone => clone._components.ForEach(c => container.Inject(c)))._components.OfType<T>().First());
    public void NonLazy() => Create();

    public Binding<T> AsSingle()
    {
        var single = new Lazy<object>(Create);
        return From(() => single.Value);
    }

    Binding<T> From(Func<object> create)
    {
        Create = create;
        return this;
    }
}

public class PlaceholderFactory<T>
{
    internal Func<T> _create;
    public T Create() => _create();
}

public abstract class Installer<TDerived> where TDerived : Installer<TDerived>, new()
{
    [Inject] protected DiContainer Container;
    public abstract void InstallBindings();
    public static void Install(DiContainer container) => ((TDerived)container.Inject(new TDerived())).InstallBindings();
}

public abstract class MonoInstaller : MonoBehaviour
{
    [Inject] protected DiContainer Container;
    public abstract void InstallBindings();
}
