/*
 * Links an HDRP ContactShadows volume component to a set of config entries, with one value entry
 * and one override-flag entry for each exposed parameter. The constructor seeds every entry from
 * the component's current value and overrideState. ApplyFromConfig later copies all entries back
 * onto whichever component is currently held, and the properties read or override single
 * parameters directly. SetSetting swaps the held component without rebuilding the entries, so
 * their defaults stay those captured from the first component while ApplyFromConfig writes to the
 * new one.
 */
using SOTFPostProcessing.Loader.Common.Configuration;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.HighDefinition;

namespace SOTFPostProcessing.Volumetrics {
    public class SContactShadows {
        /// <summary>
        /// Every property and ApplyFromConfig dereferences this, so it must be non-null before any
        /// of them is called; SetSetting replaces it.
        /// </summary>
        ContactShadows _setting;

        /// <summary>
        /// Parameters come in pairs: the value entry and a bool entry for whether that value should
        /// override the volume default. ApplyFromConfig writes each pair onto the parameter's value
        /// and overrideState respectively.
        /// </summary>
        ConfigElement<bool> _configEnable;
        ConfigElement<bool> _configOverrideEnable;
        ConfigElement<float> _configLength;
        ConfigElement<bool> _configOverrideLength;
        ConfigElement<float> _configOpacity;
        ConfigElement<bool> _configOverrideOpacity;
        ConfigElement<float> _configDistanceScaleFactor;
        ConfigElement<bool> _configOverrideDistanceScaleFactor;
        ConfigElement<float> _configMaxDistance;
        ConfigElement<bool> _configOverrideMaxDistance;
        ConfigElement<float> _configMinDistance;
        ConfigElement<bool> _configOverrideMinDistance;
        ConfigElement<float> _configFadeDistance;
        ConfigElement<bool> _configOverrideFadeDistance;
        ConfigElement<float> _configFadeInDistance;
        ConfigElement<bool> _configOverrideFadeInDistance;
        ConfigElement<float> _configRayBias;
        ConfigElement<bool> _configOverrideRayBias;
        ConfigElement<float> _configThicknessScale;
        ConfigElement<bool> _configOverrideThicknessScale;

        /// <summary>
        /// The getter returns the stored value even when overrideState is false. The setter goes
        /// through Override, which also sets overrideState to true, so a value set here takes
        /// effect at once. It does not update the config entries, so the next ApplyFromConfig
        /// replaces it.
        /// </summary>
        public bool Enable {
            get => _setting.enable.value;
            set => _setting.enable.Override(value);
        }
        /// <summary>
        /// Every float property below follows the same pattern as Enable: reads ignore the override
        /// flag, and writes force the override on until ApplyFromConfig runs again.
        /// </summary>
        public float Length {
            get => _setting.length.value;
            set => _setting.length.Override(value);
        }
        public float Opacity {
            get => _setting.opacity.value;
            set => _setting.opacity.Override(value);
        }
        public float DistanceScaleFactor {
            get => _setting.distanceScaleFactor.value;
            set => _setting.distanceScaleFactor.Override(value);
        }
        public float MaxDistance {
            get => _setting.maxDistance.value;
            set => _setting.maxDistance.Override(value);
        }
        public float MinDistance {
            get => _setting.minDistance.value;
            set => _setting.minDistance.Override(value);
        }
        public float FadeDistance {
            get => _setting.fadeDistance.value;
            set => _setting.fadeDistance.Override(value);
        }
        public float FadeInDistance {
            get => _setting.fadeInDistance.value;
            set => _setting.fadeInDistance.Override(value);
        }
        public float RayBias {
            get => _setting.rayBias.value;
            set => _setting.rayBias.Override(value);
        }
        public float ThicknessScale {
            get => _setting.thicknessScale.value;
            set => _setting.thicknessScale.Override(value);
        }

        /// <summary>
        /// Each entry gets a key, a text, the component's current value or overrideState, and
        /// nameof(ContactShadows). Value keys reuse the parameter's field name, while flag keys are
        /// prefixed with Override. The entries are created only here, so a later SetSetting reuses
        /// them as they are.
        /// </summary>
        public SContactShadows(ContactShadows setting) {
            _setting = setting;

            _configEnable = new ConfigElement<bool>("enable", "Enable", _setting.enable.value, nameof(ContactShadows));
            _configOverrideEnable = new ConfigElement<bool>("OverrideEnable", "Override default for Enable", _setting.enable.overrideState, nameof(ContactShadows));
            _configLength = new ConfigElement<float>("length", "Length", _setting.length.value, nameof(ContactShadows));
            _configOverrideLength = new ConfigElement<bool>("OverrideLength", "Override default for Length", _setting.length.overrideState, nameof(ContactShadows));
            _configOpacity = new ConfigElement<float>("opacity", "Opacity", _setting.opacity.value, nameof(ContactShadows));
            _configOverrideOpacity = new ConfigElement<bool>("OverrideOpacity", "Override default for Opacity", _setting.opacity.overrideState, nameof(ContactShadows));
            _configDistanceScaleFactor = new ConfigElement<float>("distanceScaleFactor", "DistanceScaleFactor", _setting.distanceScaleFactor.value, nameof(ContactShadows));
            _configOverrideDistanceScaleFactor = new ConfigElement<bool>("OverrideDistanceScaleFactor", "Override default for DistanceScaleFactor", _setting.distanceScaleFactor.overrideState, nameof(ContactShadows));
            _configMaxDistance = new ConfigElement<float>("maxDistance", "MaxDistance", _setting.maxDistance.value, nameof(ContactShadows));
            _configOverrideMaxDistance = new ConfigElement<bool>("OverrideMaxDistance", "Override default for MaxDistance", _setting.maxDistance.overrideState, nameof(ContactShadows));
            _configMinDistance = new ConfigElement<float>("minDistance", "MinDistance", _setting.minDistance.value, nameof(ContactShadows));
            _configOverrideMinDistance = new ConfigElement<bool>("OverrideMinDistance", "Override default for MinDistance", _setting.minDistance.overrideState, nameof(ContactShadows));
            _configFadeDistance = new ConfigElement<float>("fadeDistance", "FadeDistance", _setting.fadeDistance.value, nameof(ContactShadows));
            _configOverrideFadeDistance = new ConfigElement<bool>("OverrideFadeDistance", "Override default for FadeDistance", _setting.fadeDistance.overrideState, nameof(ContactShadows));
            _configFadeInDistance = new ConfigElement<float>("fadeInDistance", "FadeInDistance", _setting.fadeInDistance.value, nameof(ContactShadows));
            _configOverrideFadeInDistance = new ConfigElement<bool>("OverrideFadeInDistance", "Override default for FadeInDistance", _setting.fadeInDistance.overrideState, nameof(ContactShadows));
            _configRayBias = new ConfigElement<float>("rayBias", "RayBias", _setting.rayBias.value, nameof(ContactShadows));
            _configOverrideRayBias = new ConfigElement<bool>("OverrideRayBias", "Override default for RayBias", _setting.rayBias.overrideState, nameof(ContactShadows));
            _configThicknessScale = new ConfigElement<float>("thicknessScale", "ThicknessScale", _setting.thicknessScale.value, nameof(ContactShadows));
            _configOverrideThicknessScale = new ConfigElement<bool>("OverrideThicknessScale", "Override default for ThicknessScale", _setting.thicknessScale.overrideState, nameof(ContactShadows));
        }

        /// <summary>
        /// Copies every entry pair onto _setting, setting the flag first and then the value.
        /// Assigning .value directly leaves overrideState as the line before set it. For example,
        /// with OverrideOpacity false and opacity 0.5, opacity.value becomes 0.5 but the volume
        /// keeps using its default for that parameter.
        /// </summary>
        public void ApplyFromConfig() {
            // Enable is handled like the floats, so a false OverrideEnable leaves the volume's own
            // enable state in charge whatever the enable entry says.
            _setting.enable.overrideState = _configOverrideEnable.Value;
            _setting.enable.value = _configEnable.Value;

            _setting.length.overrideState = _configOverrideLength.Value;
            _setting.length.value = _configLength.Value;

            _setting.opacity.overrideState = _configOverrideOpacity.Value;
            _setting.opacity.value = _configOpacity.Value;

            _setting.distanceScaleFactor.overrideState = _configOverrideDistanceScaleFactor.Value;
            _setting.distanceScaleFactor.value = _configDistanceScaleFactor.Value;

            _setting.maxDistance.overrideState = _configOverrideMaxDistance.Value;
            _setting.maxDistance.value = _configMaxDistance.Value;

            _setting.minDistance.overrideState = _configOverrideMinDistance.Value;
            _setting.minDistance.value = _configMinDistance.Value;

            _setting.fadeDistance.overrideState = _configOverrideFadeDistance.Value;
            _setting.fadeDistance.value = _configFadeDistance.Value;

            _setting.fadeInDistance.overrideState = _configOverrideFadeInDistance.Value;
            _setting.fadeInDistance.value = _configFadeInDistance.Value;

            _setting.rayBias.overrideState = _configOverrideRayBias.Value;
            _setting.rayBias.value = _configRayBias.Value;

            // Last pair; adding a parameter means adding its two entries, constructor lines, and a
            // pair here, or its config values are never applied.
            _setting.thicknessScale.overrideState = _configOverrideThicknessScale.Value;
            _setting.thicknessScale.value = _configThicknessScale.Value;
        }

        /// <summary>
        /// Only the reference changes: the entries keep the defaults captured from the original
        /// component, and the new component is left untouched. Call ApplyFromConfig afterwards if
        /// it should receive the configured values.
        /// </summary>
        public void SetSetting(ContactShadows setting) {
            _setting = setting;
        }
    }
}
