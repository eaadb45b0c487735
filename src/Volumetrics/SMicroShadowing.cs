/*
 * Keeps an HDRP MicroShadowing volume component in step with config entries for its two
 * parameters, enable and opacity, each with a value entry and an override-flag entry. It works
 * like the contact-shadow wrapper: the constructor seeds the entries from the component,
 * ApplyFromConfig writes each flag and then its value back, and SetSetting retargets the component
 * without rebuilding the entries.
 */
using SOTFPostProcessing.Loader.Common.Configuration;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.HighDefinition;

namespace SOTFPostProcessing.Volumetrics {
    public class SMicroShadowing {
        MicroShadowing _setting;

        ConfigElement<bool> _configEnable;
        ConfigElement<bool> _configOverrideEnable;
        ConfigElement<float> _configOpacity;
        ConfigElement<bool> _configOverrideOpacity;

        /// <summary>
        /// Setters call Override, which turns overrideState on; getters return the stored value
        /// regardless of the flag.
        /// </summary>
        public bool Enable {
            get => _setting.enable.value;
            set => _setting.enable.Override(value);
        }
        public float Opacity {
            get => _setting.opacity.value;
            set => _setting.opacity.Override(value);
        }


        public SMicroShadowing(MicroShadowing setting) {
            _setting = setting;
            _configEnable = new ConfigElement<bool>("enable", "Enable", _setting.enable.value, nameof(MicroShadowing));
            _configOverrideEnable = new ConfigElement<bool>("OverrideEnable", "Override default for Enable", _setting.enable.overrideState, nameof(MicroShadowing));
            _configOpacity = new ConfigElement<float>("opacity", "Opacity", _setting.opacity.value, nameof(MicroShadowing));
            _configOverrideOpacity = new ConfigElement<bool>("OverrideOpacity", "Override default for Opacity", _setting.opacity.overrideState, nameof(MicroShadowing));
        }

        /// <summary>
        /// A false flag entry leaves the written value stored but not overriding the volume
        /// default.
        /// </summary>
        public void ApplyFromConfig() {
            _setting.enable.overrideState = _configOverrideEnable.Value;
            _setting.enable.value = _configEnable.Value;

            _setting.opacity.overrideState = _configOverrideOpacity.Value;
            _setting.opacity.value = _configOpacity.Value;
        }

        public void SetSetting(MicroShadowing setting) {
            _setting = setting;
        }
    }
}
