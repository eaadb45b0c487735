// Stands in for the game and its mod loader: builds the game's volume profile, hands it to the mod once in game, prints what the mod applied.
using SOTFPostProcessing;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.HighDefinition;

var profile = new VolumeProfile();
profile.Add<AtmosphericScattering>().color.value = new Color(0.6f, 0.7f, 0.8f, 1f);
profile.Add<ContactShadows>().length.value = 0.15f;
profile.Add<MicroShadowing>().opacity.value = 1f;
profile.Add<Exposure>().adaptationSpeedDarkToLight.value = 3f;
profile.Add<LiftGammaGain>();
profile.Add<MotionBlur>().intensity.value = 0.5f;
profile.Add<Tonemapping>().gamma.value = 1f;

new Plugin(args.Length > 0 ? args[0] : "SOTFPostProcessing.cfg").OnInGame(profile);

foreach (var component in profile.components)
{
    foreach (var field in component.GetType().GetFields())
    {
        Console.WriteLine($"{component.GetType().Name}.{field.Name} = {field.GetValue(component)}");
    }
}
