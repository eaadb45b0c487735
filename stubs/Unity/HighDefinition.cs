// Stands in for the volume components of Unity's HDRP: each holds the parameters the mod reads, nothing is rendered.
namespace UnityEngine.Rendering.HighDefinition;

public enum DepthOfFieldMode
{
    Off,
    UsePhysicalCamera,
    Manual
}

/// <summary>
/// Parameters here are plain VolumeParameter fields with no range limits, where HDRP uses typed
/// parameters such as ClampedFloatParameter that keep values in range.
/// </summary>
public class AtmosphericScattering : VolumeComponent
{
    public VolumeParameter<Color> color = new();
    public VolumeParameter<Color> tint = new();
    public VolumeParameter<float> density = new();
    public VolumeParameter<float> maxFogDistance = new();
    public VolumeParameter<float> mipFogMaxMip = new();
    public VolumeParameter<float> mipFogNear = new();
    public VolumeParameter<float> mipFogFar = new();
}

public class DepthOfField : VolumeComponent
{
    public VolumeParameter<DepthOfFieldMode> focusMode = new();
    public VolumeParameter<float> focusDistance = new();
    public VolumeParameter<float> nearFocusStart = new();
    public VolumeParameter<float> nearFocusEnd = new();
    public VolumeParameter<float> farFocusStart = new();
    public VolumeParameter<float> farFocusEnd = new();
    /// <summary>
    /// These fields are public here, whereas in HDRP they are private serialized fields exposed
    /// through properties such as nearMaxBlur.
    /// </summary>
    public VolumeParameter<float> m_NearMaxBlur = new();
    public VolumeParameter<float> m_FarMaxBlur = new();
    public VolumeParameter<bool> m_HighQualityFiltering = new();
    public VolumeParameter<bool> m_PhysicallyBased = new();
    public VolumeParameter<bool> m_LimitManualRangeNearBlur = new();
}

public class Exposure : VolumeComponent
{
    public VolumeParameter<float> adaptationSpeedDarkToLight = new();
    public VolumeParameter<float> adaptationSpeedLightToDark = new();
    public VolumeParameter<bool> histogramUseCurveRemapping = new();
    public VolumeParameter<bool> centerAroundExposureTarget = new();
}

/// <summary>
/// This class is empty here, while HDRP's LiftGammaGain carries lift, gamma and gain parameters.
/// </summary>
public class LiftGammaGain : VolumeComponent
{
}

public class MotionBlur : VolumeComponent
{
    public VolumeParameter<float> intensity = new();
    public VolumeParameter<float> maximumVelocity = new();
    public VolumeParameter<float> minimumVelocity = new();
    public VolumeParameter<bool> cameraMotionBlur = new();
    public VolumeParameter<float> cameraVelocityClamp = new();
    public VolumeParameter<float> cameraTranslationVelocityClamp = new();
    public VolumeParameter<float> cameraRotationVelocityClamp = new();
    public VolumeParameter<float> depthComparisonExtent = new();
}

public class Tonemapping : VolumeComponent
{
    public VolumeParameter<bool> useFullACES = new();
    public VolumeParameter<float> toeStrength = new();
    public VolumeParameter<float> toeLength = new();
    public VolumeParameter<float> shoulderStrength = new();
    public VolumeParameter<float> shoulderLength = new();
    public VolumeParameter<float> shoulderAngle = new();
    public VolumeParameter<float> gamma = new();
    public VolumeParameter<float> lutContribution = new();
    public VolumeParameter<float> hueShiftAmount = new();
    public VolumeParameter<bool> detectPaperWhite = new();
    public VolumeParameter<float> paperWhite = new();
    public VolumeParameter<bool> detectBrightnessLimits = new();
    public VolumeParameter<float> minNits = new();
    public VolumeParameter<float> maxNits = new();
}

public class ContactShadows : VolumeComponent
{
    public VolumeParameter<bool> enable = new();
    public VolumeParameter<float> length = new();
    public VolumeParameter<float> opacity = new();
    public VolumeParameter<float> distanceScaleFactor = new();
    public VolumeParameter<float> maxDistance = new();
    public VolumeParameter<float> minDistance = new();
    public VolumeParameter<float> fadeDistance = new();
    public VolumeParameter<float> fadeInDistance = new();
    public VolumeParameter<float> rayBias = new();
    public VolumeParameter<float> thicknessScale = new();
}

public class MicroShadowing : VolumeComponent
{
    public VolumeParameter<bool> enable = new();
    public VolumeParameter<float> opacity = new();
}
