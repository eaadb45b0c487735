/*
 * Holds the TOML document that settings read and write. Load replaces it from the file, or with an
 * empty document, and Save writes it back to the path last loaded.
 */
using Tomlet;
using Tomlet.Models;

namespace SOTFPostProcessing.Loader.Common.Configuration;

public static class ConfigManager
{
    private static string _path;

    internal static TomlDocument Document { get; private set; } = TomlDocument.CreateEmpty();

    public static void Load(string path)
    {
        _path = path;
        Document = File.Exists(path) ? TomlParser.ParseFile(path) : TomlDocument.CreateEmpty();
    }

    public static void Save()
    {
        File.WriteAllText(_path, Document.SerializedValue);
    }
}
