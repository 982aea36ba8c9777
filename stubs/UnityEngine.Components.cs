// Stand-in for Unity's built-in components that the scripts use: audio, sprites, animators and the
// canvas. They only keep their state, which the example's show command prints; nothing plays or draws.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
    }

    public class Animator : Behaviour
    {
        /// <summary>The state last played.</summary>
        public string state;

        public void Play(string stateName)
        {
            state = stateName;
        }

        public void StopPlayback()
        {
            state = null;
        }
    }

    public class Animation : Behaviour
    {
    }

    public class Canvas : Behaviour
    {
    }
}
