/*
 * Drives Plugin.OnInGame against volume profiles, with each test using its own config file path.
 * The tests check five things: values and Override flags from the file reach the matching
 * component parameters; depth of field is added and its focus mode is switched by the enabled key;
 * a first call with no file writes the game's current values as defaults; a later call reads the
 * file again; and effects missing from the profile do not stop the others from being applied.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.HighDefinition;

namespace SOTFPostProcessing.Tests;

public class PluginTests
{
    private readonly string _path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".cfg");

    /// <summary>
    /// Holds the eight effects that the tests look up. Only Exposure's adaptation speed is set away
    /// from its default, to 3, so the written defaults can be told apart from untouched ones.
    /// </summary>
    private static VolumeProfile GameProfile()
    {
        var profile = new VolumeProfile();
        profile.Add<AtmosphericScattering>();
        profile.Add<ContactShadows>();
        profile.Add<MicroShadowing>();
        profile.Add<DepthOfField>();
        profile.Add<Exposure>().adaptationSpeedDarkToLight.value = 3f;
        profile.Add<LiftGammaGain>();
        profile.Add<MotionBlur>();
        profile.Add<Tonemapping>();
        return profile;
    }

    private static T Get<T>(VolumeProfile profile) where T : VolumeComponent
    {
        profile.TryGet(out T component);
        return component;
    }

    [Fact]
    public void EditedValuesAndOverridesLandInEachEffect()
    {
        // The position of the closing quotes sets the indentation that is stripped from every
        // line. Each Override key sets its parameter's overrideState, and a Color is written as an
        // inline table of its four channels.
        File.WriteAllText(_path, """
            [AtmosphericScattering]
            OverrideColor = true
            color = { r = 1.0, g = 0.5, b = 0.25, a = 1.0 }
            [ContactShadows]
            OverrideLength = true
            length = 0.5
            [MicroShadowing]
            OverrideOpacity = true
            opacity = 0.75
            [DepthOfField]
            OverrideFocusDistance = true
            focusDistance = 3
            [Exposure]
            OverrideCenterAroundExposureTarget = true
            centerAroundExposureTarget = true
            [MotionBlur]
            OverrideIntensity = true
            intensity = 2.0
            [Tonemapping]
            OverrideGamma = true
            gamma = 1.5
            """);
        var profile = GameProfile();

        new Plugin(_path).OnInGame(profile);

        var color = Get<AtmosphericScattering>(profile).color;
        Assert.Equal((new Color(1f, 0.5f, 0.25f, 1f), true), (color.value, color.overrideState));
        var length = Get<ContactShadows>(profile).length;
        Assert.Equal((0.5f, true), (length.value, length.overrideState));
        var opacity = Get<MicroShadowing>(profile).opacity;
        Assert.Equal((0.75f, true), (opacity.value, opacity.overrideState));
        var focusDistance = Get<DepthOfField>(profile).focusDistance;
        Assert.Equal((3f, true), (focusDistance.value, focusDistance.overrideState));
        var centerAroundExposureTarget = Get<Exposure>(profile).centerAroundExposureTarget;
        Assert.Equal((true, true), (centerAroundExposureTarget.value, centerAroundExposureTarget.overrideState));
        var intensity = Get<MotionBlur>(profile).intensity;
        Assert.Equal((2f, true), (intensity.value, intensity.overrideState));
        var gamma = Get<Tonemapping>(profile).gamma;
        Assert.Equal((1.5f, true), (gamma.value, gamma.overrideState));
    }

    [Theory]
    [InlineData(false, DepthOfFieldMode.Off)]
    [InlineData(true, DepthOfFieldMode.Manual)]
    public void DepthOfFieldIsAddedAndSwitchedByEnabled(bool enabled, DepthOfFieldMode mode)
    {
        // bool.ToString gives True or False, so the result is lowercased to the form the config
        // file uses.
        File.WriteAllText(_path, $"[DepthOfField]\nenabled = {enabled.ToString().ToLower()}\n");
        // The profile starts empty, so the DepthOfField whose mode is read back is one that
        // OnInGame added.
        var profile = new VolumeProfile();

        new Plugin(_path).OnInGame(profile);

        Assert.Equal(mode, Get<DepthOfField>(profile).focusMode.value);
    }

    [Fact]
    public void FirstCallWritesGameValuesAsDefaultsAndKeepsThem()
    {
        var profile = GameProfile();

        // The path has no file yet, so this call creates one.
        new Plugin(_path).OnInGame(profile);

        Assert.Contains("[Exposure]\n# AdaptationSpeedDarkToLight\nadaptationSpeedDarkToLight = 3.0\n", File.ReadAllText(_path));
        var speed = Get<Exposure>(profile).adaptationSpeedDarkToLight;
        // The 3 is taken from the profile and written out as the default. overrideState stays
        // false because no Override key was set to true.
        Assert.Equal((3f, false), (speed.value, speed.overrideState));
    }

    [Fact]
    public void LaterCallAppliesConfigToNewProfileWithEditsInBetween()
    {
        var plugin = new Plugin(_path);
        plugin.OnInGame(GameProfile());
        // The first call wrote gamma as 0.0 because GameProfile leaves gamma unset. The edit
        // happens between two calls on the same Plugin, and the second call must pick it up.
        File.WriteAllText(_path, File.ReadAllText(_path).Replace("gamma = 0.0", "gamma = 2.2"));
        var profile = GameProfile();

        plugin.OnInGame(profile);

        Assert.Equal(2.2f, Get<Tonemapping>(profile).gamma.value);
    }

    [Fact]
    public void MissingEffectIsSkippedAndOthersApplied()
    {
        // Only MotionBlur is configured and present in the profile. The call must still apply it
        // even though every other effect is missing.
        File.WriteAllText(_path, "[MotionBlur]\nintensity = 0.5\n");
        var profile = new VolumeProfile();
        profile.Add<MotionBlur>();

        new Plugin(_path).OnInGame(profile);

        Assert.Equal(0.5f, Get<MotionBlur>(profile).intensity.value);
    }
}
