/*
 * Wraps an HDRP AtmosphericScattering volume component so that its seven fog parameters can be
 * driven from config entries or set directly in code. The constructor creates two entries for each
 * parameter, one for the value and one for the override flag. Both are seeded from the component's
 * current state, and all of them share the "AtmosphericScattering" section string. ApplyFromConfig
 * later copies every entry back onto the component. SetSetting points the wrapper at another
 * component but keeps the existing entries.
 */
using SOTFPostProcessing.Loader.Common.Configuration;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.HighDefinition;

public class SAtmosphericScattering
{
    /// <summary>
    /// The component that the properties and ApplyFromConfig act on. It is replaced by SetSetting,
    /// so each member acts on whichever instance was set last.
    /// </summary>
    private AtmosphericScattering _setting;
    /// <summary>
    /// Each parameter has a pair of entries: its value, and a flag saying whether the volume
    /// overrides the default for it.
    /// </summary>
    private ConfigElement<Color> _configColor;
    private ConfigElement<bool> _configOverrideColor;
    private ConfigElement<Color> _configTint;
    private ConfigElement<bool> _configOverrideTint;
    private ConfigElement<float> _configDensity;
    private ConfigElement<bool> _configOverrideDensity;
    private ConfigElement<float> _configMaxFogDistance;
    private ConfigElement<bool> _configOverrideMaxFogDistance;
    private ConfigElement<float> _configMipFogMaxMip;
    private ConfigElement<bool> _configOverrideMipFogMaxMip;
    private ConfigElement<float> _configMipFogNear;
    private ConfigElement<bool> _configOverrideMipFogNear;
    private ConfigElement<float> _configMipFogFar;
    private ConfigElement<bool> _configOverrideMipFogFar;

    public Color Color
    {
        get => _setting.color.value;
        // Override writes the value and also sets overrideState to true. Assigning through any of
        // these properties therefore switches the override on, while the matching config flag is
        // left as it was.
        set => _setting.color.Override(value);
    }

    public Color Tint
    {
        get => _setting.tint.value;
        set => _setting.tint.Override(value);
    }

    public float Density
    {
        get => _setting.density.value;
        set => _setting.density.Override(value);
    }

    public float MaxFogDistance
    {
        get => _setting.maxFogDistance.value;
        set => _setting.maxFogDistance.Override(value);
    }

    public float MipFogMaxMip
    {
        get => _setting.mipFogMaxMip.value;
        set => _setting.mipFogMaxMip.Override(value);
    }

    public float MipFogNear
    {
        get => _setting.mipFogNear.value;
        set => _setting.mipFogNear.Override(value);
    }

    public float MipFogFar
    {
        get => _setting.mipFogFar.value;
        set => _setting.mipFogFar.Override(value);
    }

    /// <summary>
    /// Each entry's default is the component's value or overrideState at construction time, so an
    /// untouched config reproduces the component as it was found.
    /// </summary>
    public SAtmosphericScattering(AtmosphericScattering setting)
    {
        _setting = setting;
        _configColor = new ConfigElement<Color>("color", "Color", _setting.color.value, "AtmosphericScattering");
        _configOverrideColor = new ConfigElement<bool>("OverrideColor", "Override default for Color", _setting.color.overrideState, "AtmosphericScattering");
        _configTint = new ConfigElement<Color>("tint", "Tint", _setting.tint.value, "AtmosphericScattering");
        _configOverrideTint = new ConfigElement<bool>("OverrideTint", "Override default for Tint", _setting.tint.overrideState, "AtmosphericScattering");
        _configDensity = new ConfigElement<float>("density", "Density", _setting.density.value, "AtmosphericScattering");
        _configOverrideDensity = new ConfigElement<bool>("OverrideDensity", "Override default for Density", _setting.density.overrideState, "AtmosphericScattering");
        _configMaxFogDistance = new ConfigElement<float>("maxFogDistance", "MaxFogDistance", _setting.maxFogDistance.value, "AtmosphericScattering");
        _configOverrideMaxFogDistance = new ConfigElement<bool>("OverrideMaxFogDistance", "Override default for MaxFogDistance", _setting.maxFogDistance.overrideState, "AtmosphericScattering");
        _configMipFogMaxMip = new ConfigElement<float>("mipFogMaxMip", "MipFogMaxMip", _setting.mipFogMaxMip.value, "AtmosphericScattering");
        _configOverrideMipFogMaxMip = new ConfigElement<bool>("OverrideMipFogMaxMip", "Override default for MipFogMaxMip", _setting.mipFogMaxMip.overrideState, "AtmosphericScattering");
        _configMipFogNear = new ConfigElement<float>("mipFogNear", "MipFogNear", _setting.mipFogNear.value, "AtmosphericScattering");
        _configOverrideMipFogNear = new ConfigElement<bool>("OverrideMipFogNear", "Override default for MipFogNear", _setting.mipFogNear.overrideState, "AtmosphericScattering");
        _configMipFogFar = new ConfigElement<float>("mipFogFar", "MipFogFar", _setting.mipFogFar.value, "AtmosphericScattering");
        _configOverrideMipFogFar = new ConfigElement<bool>("OverrideMipFogFar", "Override default for MipFogFar", _setting.mipFogFar.overrideState, "AtmosphericScattering");
    }

    public void ApplyFromConfig()
    {
        // Override flags are copied as they are, so a false flag makes the volume fall back to the
        // default even though a value is written below.
        _setting.color.overrideState = _configOverrideColor.Value;
        _setting.tint.overrideState = _configOverrideTint.Value;
        _setting.density.overrideState = _configOverrideDensity.Value;
        _setting.maxFogDistance.overrideState = _configOverrideMaxFogDistance.Value;
        _setting.mipFogMaxMip.overrideState = _configOverrideMipFogMaxMip.Value;
        _setting.mipFogNear.overrideState = _configOverrideMipFogNear.Value;
        _setting.mipFogFar.overrideState = _configOverrideMipFogFar.Value;

        // Assigning .value directly, unlike the properties' Override calls, leaves overrideState
        // alone. This keeps the flags set above in effect regardless of the order of these blocks.
        _setting.color.value = _configColor.Value;
        _setting.tint.value = _configTint.Value;
        _setting.density.value = _configDensity.Value;
        _setting.maxFogDistance.value = _configMaxFogDistance.Value;
        _setting.mipFogMaxMip.value = _configMipFogMaxMip.Value;
        _setting.mipFogNear.value = _configMipFogNear.Value;
        _setting.mipFogFar.value = _configMipFogFar.Value;
    }

    /// <summary>
    /// The config entries are not rebuilt here and still hold defaults taken from the first
    /// component. The new component keeps its own values until ApplyFromConfig copies the entries
    /// onto it.
    /// </summary>
    public void SetSetting(AtmosphericScattering setting)
    {
        _setting = setting;
    }
}
