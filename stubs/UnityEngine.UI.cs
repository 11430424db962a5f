// Stand-in for Unity's UI module (UnityEngine.UI), its event system (UnityEngine.EventSystems) and its
// scene manager (UnityEngine.SceneManagement): only the members the menu scripts call.
namespace UnityEngine.UI {
    public class Graphic : MonoBehaviour {
        public Color color = new Color(1f, 1f, 1f);
    }

    public class Text : Graphic {
        public string text = "";
    }

    public class Image : Graphic {
        public Sprite sprite;
    }

    public class Button : MonoBehaviour {
        public bool interactable = true;
    }
}

namespace UnityEngine.EventSystems {
    public class EventSystem : MonoBehaviour {
        public static EventSystem current;
        public GameObject currentSelectedGameObject { get; private set; }

        void Awake() {
            current = this;
        }

        public void SetSelectedGameObject(GameObject selected) {
            currentSelectedGameObject = selected;
        }
    }
}

namespace UnityEngine.SceneManagement {
    /// <summary>Records the scene asked for: the scenes other than Menu are not part of this project.</summary>
    public static class SceneManager {
        public static string requested;

        public static void LoadScene(string sceneName) {
            requested = sceneName;
        }

        public static void LoadSceneAsync(string sceneName) {
            requested = sceneName;
        }
    }
}
