/*
 * Exercises the static ConfigManager with ConfigElement values: the defaults used when no file
 * exists, the category-grouped text that Save writes, and the values read again on each Load,
 * including an edited value and a deleted key. Elements stay bound after they are constructed, so
 * a later Load changes their Value without creating them again.
 */
using SOTFPostProcessing.Loader.Common.Configuration;
using UnityEngine;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SOTFPostProcessing.Tests;

public class ConfigElementTests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so each test gets its own temporary path, and no
    /// file exists there yet.
    /// </summary>
    private readonly string _path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".cfg");

    [Fact]
    public void WithoutFileGivesDefaultsAndSaveWritesEachEntryUnderItsCategory()
    {
        ConfigManager.Load(_path);
        var enabled = new ConfigElement<bool>("enabled", "Enabled", true, "DepthOfField");
        var gamma = new ConfigElement<float>("gamma", "Gamma", 2.5f, "Tonemapping");

        ConfigManager.Save();

        Assert.True(enabled.Value);
        Assert.Equal(2.5f, gamma.Value);
        var text = File.ReadAllText(_path);
        Assert.Contains("[DepthOfField]\n# Enabled\nenabled = true", text);
        Assert.Contains("[Tonemapping]\n# Gamma\ngamma = 2.5", text);
    }

    [Fact]
    public void EditedFileIsReadBackAfterLoad()
    {
        ConfigManager.Load(_path);
        var enabled = new ConfigElement<bool>("enabled", "Enabled", false, "DepthOfField");
        var density = new ConfigElement<float>("density", "Density", 0f, "AtmosphericScattering");
        var color = new ConfigElement<Color>("color", "Color", new Color(0f, 0f, 0f, 1f), "AtmosphericScattering");
        ConfigManager.Save();
        // The replacements depend on the exact text that Save wrote, such as 0f written as 0.0. If
        // the text does not match, Replace leaves the file unchanged and the assertions below
        // fail.
        var text = File.ReadAllText(_path)
            .Replace("enabled = false", "enabled = true")
            .Replace("density = 0.0", "density = 0.25")
            .Replace("r = 0.0", "r = 0.5");
        File.WriteAllText(_path, text);

        ConfigManager.Load(_path);

        Assert.True(enabled.Value);
        Assert.Equal(0.25f, density.Value);
        Assert.Equal(new Color(0.5f, 0f, 0f, 1f), color.Value);
    }

    [Fact]
    public void KeyDeletedFromFileFallsBackToDefault()
    {
        File.WriteAllText(_path, "[Exposure]\nadaptationSpeedDarkToLight = 4.0\n");
        ConfigManager.Load(_path);
        var speed = new ConfigElement<float>("adaptationSpeedDarkToLight", "AdaptationSpeedDarkToLight", 1f, "Exposure");
        // The key was present at the first Load and is removed before the second Load. The
        // expected 1 shows that a missing key resets the value to its default and does not keep
        // the 4 it had.
        File.WriteAllText(_path, "[Exposure]\n");

        ConfigManager.Load(_path);

        Assert.Equal(1f, speed.Value);
    }
}
