// Stand-in for TextMesh Pro, written for this project; it is not TextMesh Pro's code.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TMPro
{
    public class TextMeshProUGUI : Graphic
    {
        public string text = "";
    }

    // A left click selects the field.
    public class TMP_InputField : Selectable, IPointerClickHandler
    {
        string current = "";
        public int characterLimit;
        public UnityEvent<string> onValueChanged = new UnityEvent<string>();

        public string text
        {
            get { return current; }
            set
            {
                string next = value ?? "";
                if (next != current)
                {
                    current = next;
                    onValueChanged.Invoke(current);
                }
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (Clickable(eventData))
            {
                Select();
            }
        }
    }
}
