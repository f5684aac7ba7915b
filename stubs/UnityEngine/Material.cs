// Stand-in of Unity's Material: shader, keywords, tags and property values kept in dictionaries.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private readonly Dictionary<string, object> m_values = new Dictionary<string, object>();
        private readonly HashSet<string> m_keywords = new HashSet<string>();
        private readonly Dictionary<string, string> m_tags = new Dictionary<string, string>();

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            renderQueue = source.renderQueue;
            m_values = new Dictionary<string, object>(source.m_values);
            m_keywords = new HashSet<string>(source.m_keywords);
            m_tags = new Dictionary<string, string>(source.m_tags);
        }

        public Shader shader { get; set; }

        public int renderQueue { get; set; } = 2000;

        public bool enableInstancing { get; set; }

        public Color color
        {
            get => GetColor("_Color");
            set => SetColor("_Color", value);
        }

        public Texture mainTexture
        {
            get => GetTexture("_MainTex");
            set => SetTexture("_MainTex", value);
        }

        public void SetFloat(string name, float value) => m_values[name] = value;

        public float GetFloat(string name) => m_values.TryGetValue(name, out object v) && v is float f ? f : 0f;

        public void SetColor(string name, Color value) => m_values[name] = value;

        public Color GetColor(string name) => m_values.TryGetValue(name, out object v) && v is Color c ? c : Color.white;

        public void SetTexture(string name, Texture value) => m_values[name] = value;

        public Texture GetTexture(string name) => m_values.TryGetValue(name, out object v) ? v as Texture : null;

        public void EnableKeyword(string keyword) => m_keywords.Add(keyword);

        public void DisableKeyword(string keyword) => m_keywords.Remove(keyword);

        public bool IsKeywordEnabled(string keyword) => m_keywords.Contains(keyword);

        public void SetOverrideTag(string tag, string value) => m_tags[tag] = value;
    }
}
