/*
 * Mirrors the settings of one HDRP MotionBlur volume component into configuration entries and
 * writes them back. The constructor reads each of the eight parameters' current value and override
 * flag from the component. It uses them to seed a pair of ConfigElement entries, one for the value
 * and one for the flag, all tagged "MotionBlur". ApplyFromConfig later copies every pair onto
 * whichever component _setting holds at that moment, so when the target changes, SetSetting has to
 * run before ApplyFromConfig. The public properties read and write the component directly and
 * never touch the config entries.
 */
using SOTFPostProcessing.Loader.Common.Configuration;
using UnityEngine.Rendering;
using UnityEngine.Rendering.HighDefinition;

public class SMotionBlur
{
    /// <summary>
    /// Getters return the component's live value. Setters go through VolumeParameter.Override,
    /// which also sets overrideState to true. The config entries are not updated, so the next
    /// ApplyFromConfig replaces whatever these setters wrote, and clears the flag again if the
    /// matching override entry is false.
    /// </summary>
    public float Intensity { get => _setting.intensity.value; set => _setting.intensity.Override(value); }
    public float MaximumVelocity { get => _setting.maximumVelocity.value; set => _setting.maximumVelocity.Override(value); }
    public float MinimumVelocity { get => _setting.minimumVelocity.value; set => _setting.minimumVelocity.Override(value); }
    public bool CameraMotionBlur { get => _setting.cameraMotionBlur.value; set => _setting.cameraMotionBlur.Override(value); }
    public float CameraVelocityClamp { get => _setting.cameraVelocityClamp.value; set => _setting.cameraVelocityClamp.Override(value); }
    public float CameraTranslationVelocityClamp { get => _setting.cameraTranslationVelocityClamp.value; set => _setting.cameraTranslationVelocityClamp.Override(value); }
    public float CameraRotationVelocityClamp { get => _setting.cameraRotationVelocityClamp.value; set => _setting.cameraRotationVelocityClamp.Override(value); }
    public float DepthComparisonExtent { get => _setting.depthComparisonExtent.value; set => _setting.depthComparisonExtent.Override(value); }
    /// <summary>
    /// The target component, replaced by SetSetting and used by every property and by
    /// ApplyFromConfig. It is not null-checked, so a null here makes those members throw
    /// NullReferenceException.
    /// </summary>
    private MotionBlur _setting;
    /// <summary>
    /// Entries come in pairs: one holds the parameter value and a bool entry holds that parameter's
    /// override flag. ApplyFromConfig applies each pair together.
    /// </summary>
    private ConfigElement<float> _configIntensity;
    private ConfigElement<bool> _configOverrideIntensity;
    private ConfigElement<float> _configMaximumVelocity;
    private ConfigElement<bool> _configOverrideMaximumVelocity;
    private ConfigElement<float> _configMinimumVelocity;
    private ConfigElement<bool> _configOverrideMinimumVelocity;
    private ConfigElement<bool> _configCameraMotionBlur;
    private ConfigElement<bool> _configOverrideCameraMotionBlur;
    private ConfigElement<float> _configCameraVelocityClamp;
    private ConfigElement<bool> _configOverrideCameraVelocityClamp;
    private ConfigElement<float> _configCameraTranslationVelocityClamp;
    private ConfigElement<bool> _configOverrideCameraTranslationVelocityClamp;
    private ConfigElement<float> _configCameraRotationVelocityClamp;
    private ConfigElement<bool> _configOverrideCameraRotationVelocityClamp;
    private ConfigElement<float> _configDepthComparisonExtent;
    private ConfigElement<bool> _configOverrideDepthComparisonExtent;
    /// <summary>
    /// The constructor dereferences setting at once, so a null argument throws here. Each entry's
    /// starting value is a snapshot of the component at construction time. Later changes to the
    /// component, through the properties or otherwise, are not copied into these entries.
    /// </summary>
    public SMotionBlur(MotionBlur setting)
    {
        _setting = setting;
        _configIntensity = new ConfigElement<float>("intensity", "Intensity", _setting.intensity.value, "MotionBlur");
        _configOverrideIntensity = new ConfigElement<bool>("OverrideIntensity", "Override default for Intensity", _setting.intensity.overrideState, "MotionBlur");
        _configMaximumVelocity = new ConfigElement<float>("maximumVelocity", "MaximumVelocity", _setting.maximumVelocity.value, "MotionBlur");
        _configOverrideMaximumVelocity = new ConfigElement<bool>("OverrideMaximumVelocity", "Override default for MaximumVelocity", _setting.maximumVelocity.overrideState, "MotionBlur");
        _configMinimumVelocity = new ConfigElement<float>("minimumVelocity", "MinimumVelocity", _setting.minimumVelocity.value, "MotionBlur");
        _configOverrideMinimumVelocity = new ConfigElement<bool>("OverrideMinimumVelocity", "Override default for MinimumVelocity", _setting.minimumVelocity.overrideState, "MotionBlur");
        _configCameraMotionBlur = new ConfigElement<bool>("cameraMotionBlur", "CameraMotionBlur", _setting.cameraMotionBlur.value, "MotionBlur");
        _configOverrideCameraMotionBlur = new ConfigElement<bool>("OverrideCameraMotionBlur", "Override default for CameraMotionBlur", _setting.cameraMotionBlur.overrideState, "MotionBlur");
        _configCameraVelocityClamp = new ConfigElement<float>("cameraVelocityClamp", "CameraVelocityClamp", _setting.cameraVelocityClamp.value, "MotionBlur");
        _configOverrideCameraVelocityClamp = new ConfigElement<bool>("OverrideCameraVelocityClamp", "Override default for CameraVelocityClamp", _setting.cameraVelocityClamp.overrideState, "MotionBlur");
        _configCameraTranslationVelocityClamp = new ConfigElement<float>("cameraTranslationVelocityClamp", "CameraTranslationVelocityClamp", _setting.cameraTranslationVelocityClamp.value, "MotionBlur");
        _configOverrideCameraTranslationVelocityClamp = new ConfigElement<bool>("OverrideCameraTranslationVelocityClamp", "Override default for CameraTranslationVelocityClamp", _setting.cameraTranslationVelocityClamp.overrideState, "MotionBlur");
        _configCameraRotationVelocityClamp = new ConfigElement<float>("cameraRotationVelocityClamp", "CameraRotationVelocityClamp", _setting.cameraRotationVelocityClamp.value, "MotionBlur");
        _configOverrideCameraRotationVelocityClamp = new ConfigElement<bool>("OverrideCameraRotationVelocityClamp", "Override default for CameraRotationVelocityClamp", _setting.cameraRotationVelocityClamp.overrideState, "MotionBlur");
        _configDepthComparisonExtent = new ConfigElement<float>("depthComparisonExtent", "DepthComparisonExtent", _setting.depthComparisonExtent.value, "MotionBlur");
        _configOverrideDepthComparisonExtent = new ConfigElement<bool>("OverrideDepthComparisonExtent", "Override default for DepthComparisonExtent", _setting.depthComparisonExtent.overrideState, "MotionBlur");
    }

    /// <summary>
    /// For each of the eight parameters, this writes the flag and then the value, both taken
    /// straight from the config entries with no clamping or range check. A parameter whose override
    /// entry is false still receives the config value, but HDRP's volume system skips parameters
    /// whose overrideState is false when blending, so that value has no visible effect. Example:
    /// OverrideIntensity false with intensity 0.5 leaves intensity.value at 0.5 and overrideState
    /// false.
    /// </summary>
    public void ApplyFromConfig()
    {
        _setting.intensity.overrideState = _configOverrideIntensity.Value;
        _setting.intensity.value = _configIntensity.Value;
        _setting.maximumVelocity.overrideState = _configOverrideMaximumVelocity.Value;
        _setting.maximumVelocity.value = _configMaximumVelocity.Value;
        _setting.minimumVelocity.overrideState = _configOverrideMinimumVelocity.Value;
        _setting.minimumVelocity.value = _configMinimumVelocity.Value;
        _setting.cameraMotionBlur.overrideState = _configOverrideCameraMotionBlur.Value;
        _setting.cameraMotionBlur.value = _configCameraMotionBlur.Value;
        _setting.cameraVelocityClamp.overrideState = _configOverrideCameraVelocityClamp.Value;
        _setting.cameraVelocityClamp.value = _configCameraVelocityClamp.Value;
        _setting.cameraTranslationVelocityClamp.overrideState = _configOverrideCameraTranslationVelocityClamp.Value;
        _setting.cameraTranslationVelocityClamp.value = _configCameraTranslationVelocityClamp.Value;
        _setting.cameraRotationVelocityClamp.overrideState = _configOverrideCameraRotationVelocityClamp.Value;
        _setting.cameraRotationVelocityClamp.value = _configCameraRotationVelocityClamp.Value;
        _setting.depthComparisonExtent.overrideState = _configOverrideDepthComparisonExtent.Value;
        _setting.depthComparisonExtent.value = _configDepthComparisonExtent.Value;
    }

    /// <summary>
    /// This only swaps the target. The config entries keep the values seeded from the earlier
    /// component, so the next ApplyFromConfig copies them onto the new one rather than reading
    /// anything from it.
    /// </summary>
    public void SetSetting(MotionBlur setting)
    {
        _setting = setting;
    }
}
