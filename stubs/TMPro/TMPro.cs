// Stand-in for TextMesh Pro (the engine's text package, not rebuilt): text labels, font assets and
// the dropdown; no glyphs are laid out.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_FontAsset : UnityEngine.Object { }

    public enum TextAlignmentOptions
    {
        TopLeft, TopRight, Left, Right, Justified, BaselineLeft, BaselineRight,
        BottomLeft, BottomRight, CaplineLeft, CaplineRight, MidlineLeft, MidlineRight,
    }

    public class TMP_Text : Graphic
    {
        /// <summary>
        /// A plain field in this stub, so assigning it sets off nothing; in TextMesh Pro, text is a
        /// property whose setter marks the text for a new layout and mesh.
        /// </summary>
        public string text = "";
        public TMP_FontAsset font;
        public TextAlignmentOptions alignment = TextAlignmentOptions.TopLeft;
        public bool enableWordWrapping = true;
        public bool enableAutoSizing;
        public float fontSize = 36;
        public float fontSizeMax = 72;
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TMP_Dropdown : Selectable
    {
        public TMP_Text captionText;
        public TMP_Text itemText;
        public List<OptionData> options = new List<OptionData>();
        public DropdownEvent onValueChanged = new DropdownEvent();
        [SerializeField] int m_Value;

        /// <summary>Clamped to the options; a new value updates the caption and raises onValueChanged.</summary>
        public int value
        {
            get => m_Value;
            set
            {
                value = Math.Clamp(value, 0, Math.Max(0, options.Count - 1));
                if (m_Value == value) return;
                m_Value = value;
                if (captionText != null && options.Count > 0) captionText.text = options[value].text;
                onValueChanged.Invoke(value);
            }
        }

        public class DropdownEvent : UnityEvent<int> { }

        public class OptionData
        {
            public string text;
            public OptionData(string text) { this.text = text; }
        }
    }
}
