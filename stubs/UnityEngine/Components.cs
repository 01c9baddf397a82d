// Plain stand-in for the Unity engine's camera, sound, animation and UI components, not the engine:
// nothing is drawn or heard here (art and sound are blank placeholders); sound prints what it plays.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { return FrameDriver.Scene.Where(found => found.activeInHierarchy).Select(found => found.GetComponent<Camera>()).FirstOrDefault(camera => camera != null && camera.enabled); }
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public float time;

        public void Play()
        {
            Console.WriteLine("Sound: " + clip.name + " plays from " + time + " s");
        }

        public void Stop()
        {
            Console.WriteLine("Sound: " + clip.name + " stops");
        }

        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("Sound: " + clip.name + " plays once");
        }
    }

    // No animation is drawn here.
    public class Animator : Behaviour
    {
        public void SetTrigger(string name)
        {
        }
    }

    public class Canvas : Behaviour
    {
    }

    public class CanvasGroup : Component
    {
        public bool blocksRaycasts = true;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
        public bool raycastTarget = true;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
