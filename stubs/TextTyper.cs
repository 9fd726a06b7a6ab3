// Stand-in for the TextTyper asset, written for this project; it is not TextTyper's code.
using UnityEngine;
using UnityEngine.UI;

namespace RedBlueGames.Tools.TextTyper
{
    // Reveals a text into the Text on its own object, a character at a time in game time.
    public class TextTyper : MonoBehaviour
    {
        const float DefaultDelay = 0.05f;
        string fullText = "";
        int shown;
        float delay;
        float elapsed;

        bool IsTyping
        {
            get { return shown < fullText.Length; }
        }

        public void TypeText(string text, float printDelay)
        {
            fullText = text;
            shown = 0;
            elapsed = 0;
            delay = printDelay > 0 ? printDelay : DefaultDelay;
            GetComponent<Text>().text = "";
        }

        public void Skip()
        {
            shown = fullText.Length;
            GetComponent<Text>().text = fullText;
        }

        void Update()
        {
            if (!IsTyping)
            {
                return;
            }
            elapsed += Time.deltaTime;
            while (IsTyping && elapsed >= delay)
            {
                elapsed -= delay;
                shown++;
            }
            GetComponent<Text>().text = fullText.Substring(0, shown);
        }
    }
}
