/*
 * Each time the game is entered, reloads the config. It then either builds the wrappers around the
 * profile's components and saves, so new defaults reach the file, or repoints the existing
 * wrappers at the new profile, and finally applies the config values.
 */
using SOTFPostProcessing.Loader.Common.Configuration;
using SOTFPostProcessing.PostProcessing.Settings;
using UnityEngine.Rendering;

namespace SOTFPostProcessing;

public class Plugin
{
    private readonly string _configPath;

    public PostProcessingSettings Settings;

    public Plugin(string configPath)
    {
        _configPath = configPath;
    }

    public void OnInGame(VolumeProfile profile)
    {
        ConfigManager.Load(_configPath);
        if (Settings == null)
        {
            Settings = new PostProcessingSettings(profile);
            ConfigManager.Save();
        }
        else
        {
            Settings.SetSettings(profile);
        }
        Settings.ApplyFromConfig();
    }
}
