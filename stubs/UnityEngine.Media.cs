// Stand-in for Unity's animation, sound, material and line renderer (UnityEngine). Not Unity's code: nothing is drawn
// or heard. A clip plays for the length that the scene gives it, then stops; an Animation may also swap a sprite, as
// clips that Unity plays on their own do; a sound asked of an enabled source on an active object is written to Engine.Log.
using System.Collections.Generic;

namespace UnityEngine
{
    // Clips by name with their lengths in seconds, as the scene gives them; a clip with no length plays on.
    public class TimedClips : MonoBehaviour
    {
        public Dictionary<string, float> Clips = new Dictionary<string, float>();
        string playing;
        float time;

        public void Play(string name)
        {
            if (IsPlaying(name)) return;
            playing = name;
            time = 0;
        }
        public bool IsPlaying(string name) => playing != null && playing == name && (!Clips.TryGetValue(name, out var length) || time < length);
        public void Stop() => playing = null;
        void Update() => time += Time.deltaTime;
    }

    public class Animation : TimedClips
    {
        // A clip that plays on its own while the component is enabled: it shows each of Frames on Sprite for FrameTime
        // seconds, over and over.
        public tk2dSprite Sprite;
        public string[] Frames;
        public float FrameTime;
        float played;

        void LateUpdate()
        {
            if (Frames == null) return;
            Sprite.SetSprite(Frames[(int)(played / FrameTime) % Frames.Length]);
            played += Time.deltaTime;
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            if (enabled && gameObject.activeInHierarchy) Engine.Log.Add("sound " + clip?.name);
        }
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset, mainTextureScale = new Vector2(1, 1);
    }

    public class LineRenderer : Behaviour
    {
        public Vector3[] positions = new Vector3[2];
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }
}
