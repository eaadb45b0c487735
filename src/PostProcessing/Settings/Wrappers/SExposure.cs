/*
 * Exposes four adaptation and histogram parameters of an HDRP Exposure volume component as config
 * elements under the "Exposure" category. The constructor builds each value element and its
 * Override element from the component, ApplyFromConfig writes them back, and SetSetting points the
 * wrapper at another component. There is no enable toggle here, so the exposure mode itself is
 * never changed.
 */
using SOTFPostProcessing.Loader.Common.Configuration;
using UnityEngine.Rendering.HighDefinition;

namespace SOTFPostProcessing.PostProcessing.Settings.Wrappers;

public class SExposure
{
    /// <summary>
    /// Replaced by SetSetting. The config elements are not rebuilt when that happens.
    /// </summary>
    private Exposure _setting;
    
    private readonly ConfigElement<float> _configAdaptationSpeedDarkToLight;
    private readonly ConfigElement<bool> _configOverrideAdaptationSpeedDarkToLight;
    private readonly ConfigElement<float> _configAdaptationSpeedLightToDark;
    private readonly ConfigElement<bool> _configOverrideAdaptationSpeedLightToDark;
    private readonly ConfigElement<bool> _configHistogramUseCurveRemapping;
    private readonly ConfigElement<bool> _configOverrideHistogramUseCurveRemapping;
    private readonly ConfigElement<bool> _configCenterAroundExposureTarget;
    private readonly ConfigElement<bool> _configOverrideCenterAroundExposureTarget;

    /// <summary>
    /// Setters call Override, which forces overrideState to true whatever the matching config flag
    /// says. The next ApplyFromConfig puts the flag and value back from config.
    /// </summary>
    public float AdaptationSpeedDarkToLight
    {
        get => _setting.adaptationSpeedDarkToLight.value;
        set => _setting.adaptationSpeedDarkToLight.Override(value);
    }

    public float AdaptationSpeedLightToDark
    {
        get => _setting.adaptationSpeedLightToDark.value;
        set => _setting.adaptationSpeedLightToDark.Override(value);
    }

    public bool HistogramUseCurveRemapping
    {
        get => _setting.histogramUseCurveRemapping.value;
        set => _setting.histogramUseCurveRemapping.Override(value);
    }

    public bool CenterAroundExposureTarget
    {
        get => _setting.centerAroundExposureTarget.value;
        set => _setting.centerAroundExposureTarget.Override(value);
    }

    /// <summary>
    /// Reads setting immediately, so null throws. Each pair is built from the parameter's current
    /// value and overrideState.
    /// </summary>
    public SExposure(Exposure setting)
    {
        _setting = setting;
        
        _configAdaptationSpeedDarkToLight = new ConfigElement<float>("adaptationSpeedDarkToLight", "AdaptationSpeedDarkToLight", _setting.adaptationSpeedDarkToLight.value, "Exposure");
        _configOverrideAdaptationSpeedDarkToLight = new ConfigElement<bool>("OverrideAdaptationSpeedDarkToLight", "Override default for AdaptationSpeedDarkToLight", _setting.adaptationSpeedDarkToLight.overrideState, "Exposure");
        _configAdaptationSpeedLightToDark = new ConfigElement<float>("adaptationSpeedLightToDark", "AdaptationSpeedLightToDark", _setting.adaptationSpeedLightToDark.value, "Exposure");
        _configOverrideAdaptationSpeedLightToDark = new ConfigElement<bool>("OverrideAdaptationSpeedLightToDark", "Override default for AdaptationSpeedLightToDark", _setting.adaptationSpeedLightToDark.overrideState, "Exposure");
        _configHistogramUseCurveRemapping = new ConfigElement<bool>("histogramUseCurveRemapping", "HistogramUseCurveRemapping", _setting.histogramUseCurveRemapping.value, "Exposure");
        _configOverrideHistogramUseCurveRemapping = new ConfigElement<bool>("OverrideHistogramUseCurveRemapping", "Override default for HistogramUseCurveRemapping", _setting.histogramUseCurveRemapping.overrideState, "Exposure");
        _configCenterAroundExposureTarget = new ConfigElement<bool>("centerAroundExposureTarget", "CenterAroundExposureTarget", _setting.centerAroundExposureTarget.value, "Exposure");
        _configOverrideCenterAroundExposureTarget = new ConfigElement<bool>("OverrideCenterAroundExposureTarget", "Override default for CenterAroundExposureTarget", _setting.centerAroundExposureTarget.overrideState, "Exposure");
    }
    
    public void ApplyFromConfig()
    {
        // Each pair sets the flag first and then the value, and assigning value leaves
        // overrideState alone. For example, OverrideAdaptationSpeedDarkToLight false with 3 stores
        // 3 but leaves the parameter not overridden.
        _setting.adaptationSpeedDarkToLight.overrideState = _configOverrideAdaptationSpeedDarkToLight.Value;
        _setting.adaptationSpeedDarkToLight.value = _configAdaptationSpeedDarkToLight.Value;
        _setting.adaptationSpeedLightToDark.overrideState = _configOverrideAdaptationSpeedLightToDark.Value;
        _setting.adaptationSpeedLightToDark.value = _configAdaptationSpeedLightToDark.Value;
        _setting.histogramUseCurveRemapping.overrideState = _configOverrideHistogramUseCurveRemapping.Value;
        _setting.histogramUseCurveRemapping.value = _configHistogramUseCurveRemapping.Value;
        _setting.centerAroundExposureTarget.overrideState = _configOverrideCenterAroundExposureTarget.Value;
        _setting.centerAroundExposureTarget.value = _configCenterAroundExposureTarget.Value;
    }

    /// <summary>
    /// Later ApplyFromConfig calls write the same config values to the new component.
    /// </summary>
    public void SetSetting(Exposure setting)
    {
        _setting = setting;
    }
}
