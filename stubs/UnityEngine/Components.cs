// Stand-in for Unity's built-in components (animation, colliders, renderers) and collision data:
// not Unity, no physics and no rendering; they hold and record what the game scripts set.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public string state;

        public void Play(string stateName)
        {
            state = stateName;
            Debug.Log(name + " plays " + stateName);
        }
    }

    public enum WrapMode { Default, Once, Loop }
    public enum PlayMode { StopSameLayer, StopAll }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class AnimationState
    {
        public float length;
    }

    public class Animation : Behaviour
    {
        public string playing;
        public WrapMode wrapMode;
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name] => states[name];
        public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState { length = clip.length };

        public void CrossFade(string animation, float fadeLength = 0.3f, PlayMode mode = PlayMode.StopSameLayer)
        {
            playing = animation;
            Debug.Log(name + " cross-fades to " + animation);
        }
    }

    public class Collider : Behaviour { }
    public class BoxCollider : Collider { }
    public class SphereCollider : Collider { }

    public class CharacterController : Collider
    {
        public bool isGrounded;

        // As in Unity, a disabled controller does not move.
        public void Move(Vector3 motion)
        {
            if (enabled)
                transform.position += motion;
        }
    }

    public class Material : Object { }

    public class Renderer : Behaviour
    {
        public Material material;
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public struct ContactPoint
    {
        public Vector3 point, normal;
    }

    // Made by the host for a hit, as the physics engine would.
    public class Collision
    {
        public readonly Collider collider;
        public readonly ContactPoint[] contacts;

        public Collision(Collider collider, params ContactPoint[] contacts)
        {
            this.collider = collider;
            this.contacts = contacts;
        }

        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
    }

    public class Text : Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    // The current scene's objects go and the scene the host registered for that build index is built.
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Host.Load(sceneBuildIndex);
    }
}
