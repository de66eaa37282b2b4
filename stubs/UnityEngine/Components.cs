// Stand-in for Unity's built-in components and assets (Animator, AudioSource, ParticleSystem, renderers,
// Material, Sprite, AudioClip, CanvasGroup); not Unity's code. No animation, sound or rendering: each keeps
// what is set on it and writes one log line for each change a player would see or hear (a trigger or bool
// set, a sound played or stopped, particles played or stopped, a material swapped).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Component
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<int, float> layerWeights = new Dictionary<int, float>();

        /// <summary>The layers' names, as Unity's animator controller would give them.</summary>
        public string[] layerNames = { "Base Layer" };

        public void SetFloat(string name, float value) => floats[name] = value;

        public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0f;

        public void SetBool(string name, bool value) => Engine.Log("animator: " + Path + " " + name + " = " + value);

        public void SetTrigger(string name) => Engine.Log("animator: " + Path + " trigger " + name);

        public int GetLayerIndex(string layerName) => Array.IndexOf(layerNames, layerName);

        public void SetLayerWeight(int layerIndex, float weight) => layerWeights[layerIndex] = weight;

        public float GetLayerWeight(int layerIndex) => layerWeights.TryGetValue(layerIndex, out float weight) ? weight : 0f;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float volume { get; set; } = 1f;

        public void Play() => Engine.Log("sound: " + Path + " plays " + clip?.name);

        public void Stop() => Engine.Log("sound: " + Path + " stops");

        public void PlayOneShot(AudioClip oneShot) => Engine.Log("sound: " + Path + " plays " + oneShot?.name + " once");
    }

    public class ParticleSystem : Component
    {
        public void Play() => Engine.Log("particles: " + Path + " play");

        public void Stop() => Engine.Log("particles: " + Path + " stop");
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public void SetColor(string name, Color value) => colors[name] = value;

        public Color GetColor(string name) => colors.TryGetValue(name, out Color value) ? value : default;
    }

    public class Renderer : Component
    {
        Material shared;

        public Material material
        {
            get => shared;
            set => Engine.SetSeen(ref shared, value, "material: " + Path + " " + value?.name);
        }
    }

    public class SkinnedMeshRenderer : Renderer
    {
        readonly Dictionary<int, float> blendShapeWeights = new Dictionary<int, float>();

        public void SetBlendShapeWeight(int index, float value) => blendShapeWeights[index] = value;

        public float GetBlendShapeWeight(int index) => blendShapeWeights.TryGetValue(index, out float value) ? value : 0f;
    }

    public class Sprite : Object
    {
    }

    public class CanvasGroup : Component
    {
        public float alpha { get; set; } = 1f;
    }
}
