// Stands in for TextMesh Pro: TMP_Text/TextMeshProUGUI keep their text; TMP_InputField keeps text and raises its events.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_Text : MaskableGraphic
    {
        private string _text = "";
        public virtual string text { get => _text; set => _text = value ?? ""; }
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TMP_InputField : Selectable
    {
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }

        private string _text = "";
        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();
        public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();

        /// <summary>Setting the text raises onValueChanged when it changes.</summary>
        public string text
        {
            get => _text;
            set
            {
                string v = value ?? "";
                if (v == _text) return;
                _text = v;
                onValueChanged.Invoke(v);
            }
        }

        /// <summary>Host input (not in TMP): the player types the text and confirms it; onEndEdit follows.</summary>
        public void SubmitText(string value)
        {
            text = value;
            onEndEdit.Invoke(_text);
        }
    }
}
