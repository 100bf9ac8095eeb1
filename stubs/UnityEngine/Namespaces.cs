// Stand-in for the Unity engine (not Unity's code): UI, navigation and scene loading.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Slider : Behaviour
    {
        float _value;
        public float value { get { return _value; } set { _value = Mathf.Clamp(value, 0, 1); } }
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public bool isStopped;
        public bool hasPath { get; private set; }
        public Vector3 destination { get; private set; }

        /// <summary>
        /// Always returns true and sets hasPath at once, unlike Unity, which plans a NavMesh path
        /// first.
        /// </summary>
        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasPath = true;
            return true;
        }

        public void ResetPath()
        {
            hasPath = false;
            isStopped = false;
        }

        // Walks straight toward the destination.
        internal void Move()
        {
            if (!enabled || !hasPath || isStopped) return;
            Vector3 way = destination - transform.position;
            float step = speed * Time.deltaTime;
            if (way.magnitude <= step)
            {
                transform.position = destination;
                hasPath = false;
            }
            else
                transform.position = transform.position + way.normalized * step;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // For the host to read: the build index last asked for, -1 for none.
        public static int LoadedScene = -1;
        /// <summary>
        /// Only records the index; Unity actually loads the scene.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) { LoadedScene = sceneBuildIndex; }
    }
}
