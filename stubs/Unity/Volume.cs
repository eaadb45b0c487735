// Stands in for Unity's UnityEngine.Rendering volume types: they hold values, nothing is rendered.
namespace UnityEngine.Rendering;

public class VolumeParameter<T>
{
    public T value;
    public bool overrideState;

    public void Override(T x)
    {
        overrideState = true;
        value = x;
    }

    public override string ToString()
    {
        return $"{value} (override: {overrideState})";
    }
}

public class VolumeComponent
{
}

public class VolumeProfile
{
    public List<VolumeComponent> components = new();

    public bool TryGet<T>(out T component) where T : VolumeComponent
    {
        component = components.OfType<T>().FirstOrDefault();
        return component != null;
    }

    /// <summary>
    /// Adding a type the profile already holds appends a duplicate here, whereas Unity throws
    /// instead.
    /// </summary>
    public T Add<T>() where T : VolumeComponent, new()
    {
        var component = new T();
        components.Add(component);
        return component;
    }
}
