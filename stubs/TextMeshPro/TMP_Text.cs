// Stand-in for TextMesh Pro (TMPro), state only: text components keep their text, color and font size; nothing is
// drawn. The text info lists the <link> tags of the text.
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    /// <summary>The base of the text components. Not abstract here, so that a field of this type in a scene stand-in
    /// can be filled with a blank text.</summary>
    public class TMP_Text : MaskableGraphic
    {
        [SerializeField] private string m_text = "";
        [SerializeField] private float m_fontSize = 36f;
        private TMP_TextInfo _textInfo;
        private string _textInfoSource;

        public string text
        {
            get => m_text;
            set => m_text = value ?? "";
        }

        public float fontSize
        {
            get => m_fontSize;
            set => m_fontSize = value;
        }

        /// <summary>What the text shows, rebuilt when the text changed.</summary>
        public TMP_TextInfo textInfo
        {
            get
            {
                if (_textInfo == null || !ReferenceEquals(_textInfoSource, m_text))
                {
                    _textInfo = TMP_TextInfo.Parse(m_text);
                    _textInfoSource = m_text;
                }
                return _textInfo;
            }
        }

        public void SetText(string sourceText) => text = sourceText;
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TMP_TextInfo
    {
        /// <summary>The text as shown: rich-text tags left out.</summary>
        internal string visibleText = "";
        public TMP_LinkInfo[] linkInfo = new TMP_LinkInfo[0];

        /// <summary>Strips the rich-text tags and records each &lt;link="id"&gt;…&lt;/link&gt; with the characters it spans.</summary>
        internal static TMP_TextInfo Parse(string source)
        {
            var shown = new StringBuilder();
            var links = new List<TMP_LinkInfo>();
            var open = new Stack<TMP_LinkInfo>();
            for (int i = 0; i < source.Length; i++)
            {
                int close = source[i] == '<' ? source.IndexOf('>', i + 1) : -1;
                if (close < 0)
                {
                    shown.Append(source[i]);
                    continue;
                }
                var tag = source.Substring(i + 1, close - i - 1).Trim();
                i = close;
                if (tag.StartsWith("link="))
                    open.Push(new TMP_LinkInfo { linkID = tag.Substring(5).Trim('"', '\''), linkTextfirstCharacterIndex = shown.Length });
                else if (tag == "/link" && open.Count > 0)
                {
                    var link = open.Pop();
                    link.linkTextLength = shown.Length - link.linkTextfirstCharacterIndex;
                    links.Add(link);
                }
            }
            return new TMP_TextInfo { visibleText = shown.ToString(), linkInfo = links.ToArray() };
        }
    }

    public struct TMP_LinkInfo
    {
        internal string linkID;
        internal int linkTextfirstCharacterIndex;
        internal int linkTextLength;

        public string GetLinkID() => linkID ?? "";
    }
}
