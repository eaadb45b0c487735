/*
 * Holds an HDRP LiftGammaGain component with no config elements. ApplyFromConfig changes nothing,
 * and SetSetting only swaps the stored component.
 */
using SOTFPostProcessing.Loader.Common.Configuration;
using UnityEngine.Rendering.HighDefinition;

namespace SOTFPostProcessing.PostProcessing.Settings.Wrappers;

public class SLiftGammaGain
{
    private LiftGammaGain _setting;

    public SLiftGammaGain(LiftGammaGain setting)
    {
        _setting = setting;
    }
    
    public void ApplyFromConfig()
    {
    }

    public void SetSetting(LiftGammaGain setting)
    {
        _setting = setting;
    }
}
