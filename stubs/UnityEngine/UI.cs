// A stand-in for the Unity engine's UI, TextMeshPro, event and scene modules: the members the
// project calls. Nothing is drawn; the texts and states are kept for the host to show.
namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.MonoBehaviour
    {
        public string text;
        public void SetText(string sourceText) => text = sourceText;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Debug.Log("Loading scene " + sceneName);
    }
}
