/*
 * Mirrors the fourteen parameters of one HDRP Tonemapping volume component into configuration
 * entries tagged "Tonemapping" and writes them back. Construction snapshots each parameter's value
 * and override flag into a pair of ConfigElement entries. ApplyFromConfig pushes every pair onto
 * the component that _setting holds when it runs, and SetSetting changes that target without
 * reseeding the entries. The public properties bypass the entries and act on the component
 * directly, so the entries and the component can drift apart until the next ApplyFromConfig.
 */
using SOTFPostProcessing.Loader.Common.Configuration;
using UnityEngine.Rendering;
using UnityEngine.Rendering.HighDefinition;

public class STonemapping
{
    /// <summary>
    /// Getters read the component's current value. Setters call VolumeParameter.Override, which
    /// sets the value and forces overrideState to true. The config entries are not updated, so a
    /// later ApplyFromConfig overwrites both the value and the flag with whatever the entries hold.
    /// </summary>
    public bool UseFullACES { get => _setting.useFullACES.value; set => _setting.useFullACES.Override(value); }
    public float ToeStrength { get => _setting.toeStrength.value; set => _setting.toeStrength.Override(value); }
    public float ToeLength { get => _setting.toeLength.value; set => _setting.toeLength.Override(value); }
    public float ShoulderStrength { get => _setting.shoulderStrength.value; set => _setting.shoulderStrength.Override(value); }
    public float ShoulderLength { get => _setting.shoulderLength.value; set => _setting.shoulderLength.Override(value); }
    public float ShoulderAngle { get => _setting.shoulderAngle.value; set => _setting.shoulderAngle.Override(value); }
    public float Gamma { get => _setting.gamma.value; set => _setting.gamma.Override(value); }
    public float LutContribution { get => _setting.lutContribution.value; set => _setting.lutContribution.Override(value); }
    public float HueShiftAmount { get => _setting.hueShiftAmount.value; set => _setting.hueShiftAmount.Override(value); }
    public bool DetectPaperWhite { get => _setting.detectPaperWhite.value; set => _setting.detectPaperWhite.Override(value); }
    public float PaperWhite { get => _setting.paperWhite.value; set => _setting.paperWhite.Override(value); }
    public bool DetectBrightnessLimits { get => _setting.detectBrightnessLimits.value; set => _setting.detectBrightnessLimits.Override(value); }
    public float MinNits { get => _setting.minNits.value; set => _setting.minNits.Override(value); }
    public float MaxNits { get => _setting.maxNits.value; set => _setting.maxNits.Override(value); }
    /// <summary>
    /// The target component, shared by the properties and ApplyFromConfig. It is swapped only by
    /// SetSetting and never null-checked, so a null target makes those members throw
    /// NullReferenceException.
    /// </summary>
    private Tonemapping _setting;

    /// <summary>
    /// Fourteen pairs, twenty-eight entries in all. The first of each pair holds the parameter
    /// value and the second holds its override flag. The names and order match the parameter lines
    /// in ApplyFromConfig.
    /// </summary>
    private ConfigElement<bool> _configUseFullACES;
    private ConfigElement<bool> _configOverrideUseFullACES;
    private ConfigElement<float> _configToeStrength;
    private ConfigElement<bool> _configOverrideToeStrength;
    private ConfigElement<float> _configToeLength;
    private ConfigElement<bool> _configOverrideToeLength;
    private ConfigElement<float> _configShoulderStrength;
    private ConfigElement<bool> _configOverrideShoulderStrength;
    private ConfigElement<float> _configShoulderLength;
    private ConfigElement<bool> _configOverrideShoulderLength;
    private ConfigElement<float> _configShoulderAngle;
    private ConfigElement<bool> _configOverrideShoulderAngle;
    private ConfigElement<float> _configGamma;
    private ConfigElement<bool> _configOverrideGamma;
    private ConfigElement<float> _configLutContribution;
    private ConfigElement<bool> _configOverrideLutContribution;
    private ConfigElement<float> _configHueShiftAmount;
    private ConfigElement<bool> _configOverrideHueShiftAmount;
    private ConfigElement<bool> _configDetectPaperWhite;
    private ConfigElement<bool> _configOverrideDetectPaperWhite;
    private ConfigElement<float> _configPaperWhite;
    private ConfigElement<bool> _configOverridePaperWhite;
    private ConfigElement<bool> _configDetectBrightnessLimits;
    private ConfigElement<bool> _configOverrideDetectBrightnessLimits;
    private ConfigElement<float> _configMinNits;
    private ConfigElement<bool> _configOverrideMinNits;
    private ConfigElement<float> _configMaxNits;
    private ConfigElement<bool> _configOverrideMaxNits;
    /// <summary>
    /// A null setting throws as soon as the first entry is built. Every entry is seeded from the
    /// component as it is now. Example: if gamma.value is 1 and its overrideState is false,
    /// _configGamma starts at 1 and _configOverrideGamma starts at false.
    /// </summary>
    public STonemapping(Tonemapping setting)
    {
        _setting = setting;

        _configUseFullACES = new ConfigElement<bool>("useFullACES", "UseFullACES", _setting.useFullACES.value, "Tonemapping");
        _configOverrideUseFullACES = new ConfigElement<bool>("OverrideUseFullACES", "Override default for UseFullACES", _setting.useFullACES.overrideState, "Tonemapping");
        _configToeStrength = new ConfigElement<float>("toeStrength", "ToeStrength", _setting.toeStrength.value, "Tonemapping");
        _configOverrideToeStrength = new ConfigElement<bool>("OverrideToeStrength", "Override default for ToeStrength", _setting.toeStrength.overrideState, "Tonemapping");
        _configToeLength = new ConfigElement<float>("toeLength", "ToeLength", _setting.toeLength.value, "Tonemapping");
        _configOverrideToeLength = new ConfigElement<bool>("OverrideToeLength", "Override default for ToeLength", _setting.toeLength.overrideState, "Tonemapping");
        _configShoulderStrength = new ConfigElement<float>("shoulderStrength", "ShoulderStrength", _setting.shoulderStrength.value, "Tonemapping");
        _configOverrideShoulderStrength = new ConfigElement<bool>("OverrideShoulderStrength", "Override default for ShoulderStrength", _setting.shoulderStrength.overrideState, "Tonemapping");
        _configShoulderLength = new ConfigElement<float>("shoulderLength", "ShoulderLength", _setting.shoulderLength.value, "Tonemapping");
        _configOverrideShoulderLength = new ConfigElement<bool>("OverrideShoulderLength", "Override default for ShoulderLength", _setting.shoulderLength.overrideState, "Tonemapping");
        _configShoulderAngle = new ConfigElement<float>("shoulderAngle", "ShoulderAngle", _setting.shoulderAngle.value, "Tonemapping");
        _configOverrideShoulderAngle = new ConfigElement<bool>("OverrideShoulderAngle", "Override default for ShoulderAngle", _setting.shoulderAngle.overrideState, "Tonemapping");
        _configGamma = new ConfigElement<float>("gamma", "Gamma", _setting.gamma.value, "Tonemapping");
        _configOverrideGamma = new ConfigElement<bool>("OverrideGamma", "Override default for Gamma", _setting.gamma.overrideState, "Tonemapping");
        _configLutContribution = new ConfigElement<float>("lutContribution", "LutContribution", _setting.lutContribution.value, "Tonemapping");
        _configOverrideLutContribution = new ConfigElement<bool>("OverrideLutContribution", "Override default for LutContribution", _setting.lutContribution.overrideState, "Tonemapping");
        _configHueShiftAmount = new ConfigElement<float>("hueShiftAmount", "HueShiftAmount", _setting.hueShiftAmount.value, "Tonemapping");
        _configOverrideHueShiftAmount = new ConfigElement<bool>("OverrideHueShiftAmount", "Override default for HueShiftAmount", _setting.hueShiftAmount.overrideState, "Tonemapping");
        // The detect flags and the values beside them (paperWhite, minNits, maxNits) get separate
        // entries. Nothing here links them, so each value is stored and applied whether or not its
        // detect flag is set.
        _configDetectPaperWhite = new ConfigElement<bool>("detectPaperWhite", "DetectPaperWhite", _setting.detectPaperWhite.value, "Tonemapping");
        _configOverrideDetectPaperWhite = new ConfigElement<bool>("OverrideDetectPaperWhite", "Override default for DetectPaperWhite", _setting.detectPaperWhite.overrideState, "Tonemapping");
        _configPaperWhite = new ConfigElement<float>("paperWhite", "PaperWhite", _setting.paperWhite.value, "Tonemapping");
        _configOverridePaperWhite = new ConfigElement<bool>("OverridePaperWhite", "Override default for PaperWhite", _setting.paperWhite.overrideState, "Tonemapping");
        _configDetectBrightnessLimits = new ConfigElement<bool>("detectBrightnessLimits", "DetectBrightnessLimits", _setting.detectBrightnessLimits.value, "Tonemapping");
        _configOverrideDetectBrightnessLimits = new ConfigElement<bool>("OverrideDetectBrightnessLimits", "Override default for DetectBrightnessLimits", _setting.detectBrightnessLimits.overrideState, "Tonemapping");
        // MinNits and MaxNits are seeded and applied independently. This class enforces no
        // ordering or range between them.
        _configMinNits = new ConfigElement<float>("minNits", "MinNits", _setting.minNits.value, "Tonemapping");
        _configOverrideMinNits = new ConfigElement<bool>("OverrideMinNits", "Override default for MinNits", _setting.minNits.overrideState, "Tonemapping");
        _configMaxNits = new ConfigElement<float>("maxNits", "MaxNits", _setting.maxNits.value, "Tonemapping");
        _configOverrideMaxNits = new ConfigElement<bool>("OverrideMaxNits", "Override default for MaxNits", _setting.maxNits.overrideState, "Tonemapping");
    }

    /// <summary>
    /// Copies each pair onto the component, flag first and then value, with no clamping or
    /// validation. A false override entry still writes its value, but HDRP's volume system leaves
    /// parameters with overrideState false out of blending, so such a value has no effect. Example:
    /// OverrideGamma true with Gamma 2 sets gamma to 2 and marks it overridden, while OverrideGamma
    /// false with the same Gamma stores 2 that the blend ignores.
    /// </summary>
    public void ApplyFromConfig()
    {
        _setting.useFullACES.overrideState = _configOverrideUseFullACES.Value;
        _setting.useFullACES.value = _configUseFullACES.Value;
        _setting.toeStrength.overrideState = _configOverrideToeStrength.Value;
        _setting.toeStrength.value = _configToeStrength.Value;
        _setting.toeLength.overrideState = _configOverrideToeLength.Value;
        _setting.toeLength.value = _configToeLength.Value;
        _setting.shoulderStrength.overrideState = _configOverrideShoulderStrength.Value;
        _setting.shoulderStrength.value = _configShoulderStrength.Value;
        _setting.shoulderLength.overrideState = _configOverrideShoulderLength.Value;
        _setting.shoulderLength.value = _configShoulderLength.Value;
        _setting.shoulderAngle.overrideState = _configOverrideShoulderAngle.Value;
        _setting.shoulderAngle.value = _configShoulderAngle.Value;
        _setting.gamma.overrideState = _configOverrideGamma.Value;
        _setting.gamma.value = _configGamma.Value;
        _setting.lutContribution.overrideState = _configOverrideLutContribution.Value;
        _setting.lutContribution.value = _configLutContribution.Value;
        _setting.hueShiftAmount.overrideState = _configOverrideHueShiftAmount.Value;
        _setting.hueShiftAmount.value = _configHueShiftAmount.Value;
        // Entries are read when this method runs, so edits to them take effect on the component
        // only on the next call.
        _setting.detectPaperWhite.overrideState = _configOverrideDetectPaperWhite.Value;
        _setting.detectPaperWhite.value = _configDetectPaperWhite.Value;
        _setting.paperWhite.overrideState = _configOverridePaperWhite.Value;
        _setting.paperWhite.value = _configPaperWhite.Value;
        _setting.detectBrightnessLimits.overrideState = _configOverrideDetectBrightnessLimits.Value;
        _setting.detectBrightnessLimits.value = _configDetectBrightnessLimits.Value;
        _setting.minNits.overrideState = _configOverrideMinNits.Value;
        _setting.minNits.value = _configMinNits.Value;
        _setting.maxNits.overrideState = _configOverrideMaxNits.Value;
        _setting.maxNits.value = _configMaxNits.Value;
    }

    /// <summary>
    /// This only replaces the target. The entries still hold values seeded from the earlier
    /// component or set since, and the next ApplyFromConfig writes them onto this one. None of the
    /// new component's own values are read into the entries.
    /// </summary>
    public void SetSetting(Tonemapping setting)
    {
        _setting = setting;
    }
}
