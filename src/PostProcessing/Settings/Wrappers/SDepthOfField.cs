/*
 * Mirrors the parameters of an HDRP DepthOfField volume component as config elements and writes
 * them back. The constructor builds every element under the "DepthOfField" category from the
 * component's current value or override flag, except the enable toggle, which starts at false.
 * ApplyFromConfig copies every element onto the component, and SetSetting lets the same elements
 * drive a replacement component. The public properties skip the config and act on the component
 * directly, so values set through them are replaced by the next ApplyFromConfig.
 */
using SOTFPostProcessing.Loader.Common.Configuration;
using UnityEngine.Rendering.HighDefinition;

namespace SOTFPostProcessing.PostProcessing.Settings.Wrappers;

public class SDepthOfField
{
    /// <summary>
    /// Not readonly because SetSetting can replace it. Every property and ApplyFromConfig work on
    /// whichever component is current.
    /// </summary>
    private DepthOfField _setting;
    
    /// <summary>
    /// This is the only element not taken from the component. It starts false, and on apply it
    /// chooses focusMode Manual or Off instead of mapping onto one bool parameter.
    /// </summary>
    private readonly ConfigElement<bool> _configEnabled;
    /// <summary>
    /// The tunable parameters come in pairs: a value element, and an Override element that decides
    /// the parameter's overrideState when the config is applied.
    /// </summary>
    private readonly ConfigElement<float> _configFocusDistance;
    private readonly ConfigElement<bool> _configOverrideFocusDistance;
    private readonly ConfigElement<float> _configNearFocusStart;
    private readonly ConfigElement<bool> _configOverrideNearFocusStart;
    private readonly ConfigElement<float> _configNearFocusEnd;
    private readonly ConfigElement<bool> _configOverrideNearFocusEnd;
    private readonly ConfigElement<float> _configFarFocusStart;
    private readonly ConfigElement<bool> _configOverrideFarFocusStart;
    private readonly ConfigElement<float> _configFarFocusEnd;
    private readonly ConfigElement<bool> _configOverrideFarFocusEnd;
    private readonly ConfigElement<float> _configM_NearMaxBlur;
    private readonly ConfigElement<bool> _configOverrideM_NearMaxBlur;
    private readonly ConfigElement<float> _configM_FarMaxBlur;
    private readonly ConfigElement<bool> _configOverrideM_FarMaxBlur;
    private readonly ConfigElement<bool> _configM_HighQualityFiltering;
    private readonly ConfigElement<bool> _configOverrideM_HighQualityFiltering;
    private readonly ConfigElement<bool> _configM_PhysicallyBased;
    private readonly ConfigElement<bool> _configOverrideM_PhysicallyBased;
    private readonly ConfigElement<bool> _configM_LimitManualRangeNearBlur;
    private readonly ConfigElement<bool> _configOverrideM_LimitManualRangeNearBlur;

    /// <summary>
    /// Setters go through VolumeParameter.Override, which also sets overrideState to true. A value
    /// written here therefore counts even when the config's Override flag for it is false, until
    /// the next ApplyFromConfig resets the flag.
    /// </summary>
    public float FocusDistance
    {
        get => _setting.focusDistance.value;
        set => _setting.focusDistance.Override(value);
    }

    public float NearFocusStart
    {
        get => _setting.nearFocusStart.value;
        set => _setting.nearFocusStart.Override(value);
    }

    public float NearFocusEnd
    {
        get => _setting.nearFocusEnd.value;
        set => _setting.nearFocusEnd.Override(value);
    }

    public float FarFocusStart
    {
        get => _setting.farFocusStart.value;
        set => _setting.farFocusStart.Override(value);
    }

    public float FarFocusEnd
    {
        get => _setting.farFocusEnd.value;
        set => _setting.farFocusEnd.Override(value);
    }

    /// <summary>
    /// The M_ properties map onto the component's m_ fields in the same way. Getters return the
    /// stored value whether or not its override is on.
    /// </summary>
    public float M_NearMaxBlur
    {
        get => _setting.m_NearMaxBlur.value;
        set => _setting.m_NearMaxBlur.Override(value);
    }

    public float M_FarMaxBlur
    {
        get => _setting.m_FarMaxBlur.value;
        set => _setting.m_FarMaxBlur.Override(value);
    }

    public bool M_HighQualityFiltering
    {
        get => _setting.m_HighQualityFiltering.value;
        set => _setting.m_HighQualityFiltering.Override(value);
    }

    public bool M_PhysicallyBased
    {
        get => _setting.m_PhysicallyBased.value;
        set => _setting.m_PhysicallyBased.Override(value);
    }

    public bool M_LimitManualRangeNearBlur
    {
        get => _setting.m_LimitManualRangeNearBlur.value;
        set => _setting.m_LimitManualRangeNearBlur.Override(value);
    }

    /// <summary>
    /// Reads setting at once, so a null argument throws here. Each value element takes the
    /// component's current value as its third argument, and each Override element takes the current
    /// overrideState.
    /// </summary>
    public SDepthOfField(DepthOfField setting)
    {
        _setting = setting;
        
        _configEnabled = new ConfigElement<bool>("enabled", "Enabled", false, "DepthOfField");
        _configFocusDistance = new ConfigElement<float>("focusDistance", "FocusDistance", _setting.focusDistance.value, "DepthOfField");
        _configOverrideFocusDistance = new ConfigElement<bool>("OverrideFocusDistance", "Override default for FocusDistance", _setting.focusDistance.overrideState, "DepthOfField");
        _configNearFocusStart = new ConfigElement<float>("nearFocusStart", "NearFocusStart", _setting.nearFocusStart.value, "DepthOfField");
        _configOverrideNearFocusStart = new ConfigElement<bool>("OverrideNearFocusStart", "Override default for NearFocusStart", _setting.nearFocusStart.overrideState, "DepthOfField");
        _configNearFocusEnd = new ConfigElement<float>("nearFocusEnd", "NearFocusEnd", _setting.nearFocusEnd.value, "DepthOfField");
        _configOverrideNearFocusEnd = new ConfigElement<bool>("OverrideNearFocusEnd", "Override default for NearFocusEnd", _setting.nearFocusEnd.overrideState, "DepthOfField");
        _configFarFocusStart = new ConfigElement<float>("farFocusStart", "FarFocusStart", _setting.farFocusStart.value, "DepthOfField");
        _configOverrideFarFocusStart = new ConfigElement<bool>("OverrideFarFocusStart", "Override default for FarFocusStart", _setting.farFocusStart.overrideState, "DepthOfField");
        _configFarFocusEnd = new ConfigElement<float>("farFocusEnd", "FarFocusEnd", _setting.farFocusEnd.value, "DepthOfField");
        _configOverrideFarFocusEnd = new ConfigElement<bool>("OverrideFarFocusEnd", "Override default for FarFocusEnd", _setting.farFocusEnd.overrideState, "DepthOfField");
        _configM_NearMaxBlur = new ConfigElement<float>("m_NearMaxBlur", "M_NearMaxBlur", _setting.m_NearMaxBlur.value, "DepthOfField");
        _configOverrideM_NearMaxBlur = new ConfigElement<bool>("OverrideM_NearMaxBlur", "Override default for M_NearMaxBlur", _setting.m_NearMaxBlur.overrideState, "DepthOfField");
        _configM_FarMaxBlur = new ConfigElement<float>("m_FarMaxBlur", "M_FarMaxBlur", _setting.m_FarMaxBlur.value, "DepthOfField");
        _configOverrideM_FarMaxBlur = new ConfigElement<bool>("OverrideM_FarMaxBlur", "Override default for M_FarMaxBlur", _setting.m_FarMaxBlur.overrideState, "DepthOfField");
        _configM_HighQualityFiltering = new ConfigElement<bool>("m_HighQualityFiltering", "M_HighQualityFiltering", _setting.m_HighQualityFiltering.value, "DepthOfField");
        _configOverrideM_HighQualityFiltering = new ConfigElement<bool>("OverrideM_HighQualityFiltering", "Override default for M_HighQualityFiltering", _setting.m_HighQualityFiltering.overrideState, "DepthOfField");
        _configM_PhysicallyBased = new ConfigElement<bool>("m_PhysicallyBased", "M_PhysicallyBased", _setting.m_PhysicallyBased.value, "DepthOfField");
        _configOverrideM_PhysicallyBased = new ConfigElement<bool>("OverrideM_PhysicallyBased", "Override default for M_PhysicallyBased", _setting.m_PhysicallyBased.overrideState, "DepthOfField");
        _configM_LimitManualRangeNearBlur = new ConfigElement<bool>("m_LimitManualRangeNearBlur", "M_LimitManualRangeNearBlur", _setting.m_LimitManualRangeNearBlur.value, "DepthOfField");
        _configOverrideM_LimitManualRangeNearBlur = new ConfigElement<bool>("OverrideM_LimitManualRangeNearBlur", "Override default for M_LimitManualRangeNearBlur", _setting.m_LimitManualRangeNearBlur.overrideState, "DepthOfField");
    }
    
    public void ApplyFromConfig()
    {
        // focusMode is always overridden: enabled true gives Manual and false gives Off. With the
        // element left at false, this call switches depth of field off for this component whatever
        // mode it had.
        _setting.focusMode.Override(_configEnabled.Value ? DepthOfFieldMode.Manual : DepthOfFieldMode.Off);
        // Each parameter gets its flag and then its value, and writing .value directly leaves
        // overrideState as just set. For example, OverrideFocusDistance false with focusDistance
        // 10 stores 10 with overrideState false, so volume blending does not use it.
        _setting.focusDistance.overrideState = _configOverrideFocusDistance.Value;
        _setting.focusDistance.value = _configFocusDistance.Value;
        _setting.nearFocusStart.overrideState = _configOverrideNearFocusStart.Value;
        _setting.nearFocusStart.value = _configNearFocusStart.Value;
        _setting.nearFocusEnd.overrideState = _configOverrideNearFocusEnd.Value;
        _setting.nearFocusEnd.value = _configNearFocusEnd.Value;
        _setting.farFocusStart.overrideState = _configOverrideFarFocusStart.Value;
        _setting.farFocusStart.value = _configFarFocusStart.Value;
        _setting.farFocusEnd.overrideState = _configOverrideFarFocusEnd.Value;
        _setting.farFocusEnd.value = _configFarFocusEnd.Value;
        _setting.m_NearMaxBlur.overrideState = _configOverrideM_NearMaxBlur.Value;
        _setting.m_NearMaxBlur.value = _configM_NearMaxBlur.Value;
        _setting.m_FarMaxBlur.overrideState = _configOverrideM_FarMaxBlur.Value;
        _setting.m_FarMaxBlur.value = _configM_FarMaxBlur.Value;
        _setting.m_HighQualityFiltering.overrideState = _configOverrideM_HighQualityFiltering.Value;
        _setting.m_HighQualityFiltering.value = _configM_HighQualityFiltering.Value;
        _setting.m_PhysicallyBased.overrideState = _configOverrideM_PhysicallyBased.Value;
        _setting.m_PhysicallyBased.value = _configM_PhysicallyBased.Value;
        _setting.m_LimitManualRangeNearBlur.overrideState = _configOverrideM_LimitManualRangeNearBlur.Value;
        _setting.m_LimitManualRangeNearBlur.value = _configM_LimitManualRangeNearBlur.Value;
    }

    /// <summary>
    /// Only swaps the target. The config elements keep the values taken from the first component,
    /// and nothing is written to the new one until ApplyFromConfig runs again.
    /// </summary>
    public void SetSetting(DepthOfField setting)
    {
        _setting = setting;
    }
}
