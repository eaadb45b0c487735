/*
 * Ties one named, typed setting to a table in the shared TOML document. The constructor writes the
 * default, with its description as a comment, into that table when the entry is absent. Value
 * reads the entry back, falling back to the default.
 */
using Tomlet;
using Tomlet.Models;

namespace SOTFPostProcessing.Loader.Common.Configuration;

public class ConfigElement<T>
{
    private readonly string _name;
    private readonly T _defaultValue;
    private readonly string _category;

    /// <summary>
    /// Looks the entry up on every read, so a later ConfigManager.Load is seen without recreating
    /// the element.
    /// </summary>
    public T Value => ConfigManager.Document.TryGetValue(_category, out var table) && ((TomlTable)table).TryGetValue(_name, out var value)
        ? TomletMain.To<T>(value)
        : _defaultValue;

    public ConfigElement(string name, string description, T defaultValue, string category)
    {
        _name = name;
        _defaultValue = defaultValue;
        _category = category;

        if (!ConfigManager.Document.ContainsKey(category))
        {
            ConfigManager.Document.PutValue(category, new TomlTable());
        }
        var table = ConfigManager.Document.GetSubTable(category);
        if (!table.ContainsKey(name))
        {
            var value = TomletMain.ValueFrom(defaultValue);
            value.Comments.PrecedingComment = description;
            table.PutValue(name, value);
        }
    }
}
