/*
 * Wraps each supported HDRP volume component of a profile in a settings object and drives them
 * together. The constructor creates a wrapper only for the components the profile already has and
 * leaves the rest null. Depth of field is the exception: it is added to the profile when missing,
 * so its wrapper always exists. SetSettings later hands the existing wrappers another profile's
 * components, and ApplyFromConfig pushes the config values through each wrapper. A wrapper left
 * null at construction stays null, so a component that first appears in a later profile is never
 * handled.
 */
using SOTFPostProcessing.PostProcessing.Settings.Wrappers;
using SOTFPostProcessing.Volumetrics;
using UnityEngine.Rendering;
using UnityEngine.Rendering.HighDefinition;

namespace SOTFPostProcessing.PostProcessing.Settings;

public class PostProcessingSettings
{
    public SAtmosphericScattering SAtmosphericScattering;
    public SContactShadows SContactShadows;
    public SMicroShadowing SMicroShadowing;
    public SDepthOfField SDepthOfField;
    public SExposure SExposure;
    public SLiftGammaGain SLiftGammaGain;
    public SMotionBlur SMotionBlur;
    public STonemapping STonemapping;

    public PostProcessingSettings(VolumeProfile profile)
    {
        if (profile.TryGet(out AtmosphericScattering atmosphericScattering))
        {
            SAtmosphericScattering = new SAtmosphericScattering(atmosphericScattering);
        }
        if (profile.TryGet(out ContactShadows contactShadows))
        {
            SContactShadows = new SContactShadows(contactShadows);
        }
        if (profile.TryGet(out MicroShadowing microShadowing))
        {
            SMicroShadowing = new SMicroShadowing(microShadowing);
        }
        // Depth of field is forced into the profile, so SDepthOfField is never null and is called
        // below without the null-conditional operator.
        SDepthOfField = new SDepthOfField(GetOrAddDepthOfField(profile));
        if (profile.TryGet(out Exposure exposure))
        {
            SExposure = new SExposure(exposure);
        }
        if (profile.TryGet(out LiftGammaGain liftGammaGain))
        {
            SLiftGammaGain = new SLiftGammaGain(liftGammaGain);
        }
        if (profile.TryGet(out MotionBlur motionBlur))
        {
            SMotionBlur = new SMotionBlur(motionBlur);
        }
        if (profile.TryGet(out Tonemapping tonemapping))
        {
            STonemapping = new STonemapping(tonemapping);
        }
    }

    public void ApplyFromConfig()
    {
        SAtmosphericScattering?.ApplyFromConfig();
        SContactShadows?.ApplyFromConfig();
        SMicroShadowing?.ApplyFromConfig();
        SDepthOfField.ApplyFromConfig();
        SExposure?.ApplyFromConfig();
        SLiftGammaGain?.ApplyFromConfig();
        SMotionBlur?.ApplyFromConfig();
        STonemapping?.ApplyFromConfig();
    }

    public void SetSettings(VolumeProfile profile)
    {
        // When a component is missing from the new profile, its wrapper is not given anything and
        // stays as it was.
        if (profile.TryGet(out AtmosphericScattering atmosphericScattering))
        {
            SAtmosphericScattering?.SetSetting(atmosphericScattering);
        }
        if (profile.TryGet(out ContactShadows contactShadows))
        {
            SContactShadows?.SetSetting(contactShadows);
        }
        if (profile.TryGet(out MicroShadowing microShadowing))
        {
            SMicroShadowing?.SetSetting(microShadowing);
        }
        SDepthOfField.SetSetting(GetOrAddDepthOfField(profile));
        if (profile.TryGet(out Exposure exposure))
        {
            SExposure?.SetSetting(exposure);
        }
        if (profile.TryGet(out LiftGammaGain liftGammaGain))
        {
            SLiftGammaGain?.SetSetting(liftGammaGain);
        }
        if (profile.TryGet(out MotionBlur motionBlur))
        {
            SMotionBlur?.SetSetting(motionBlur);
        }
        if (profile.TryGet(out Tonemapping tonemapping))
        {
            STonemapping?.SetSetting(tonemapping);
        }
    }

    private static DepthOfField GetOrAddDepthOfField(VolumeProfile profile)
    {
        // Reuses an existing depth of field rather than appending a second one, so repeated calls
        // on one profile add it at most once.
        return profile.TryGet(out DepthOfField depthOfField) ? depthOfField : profile.Add<DepthOfField>();
    }
}
