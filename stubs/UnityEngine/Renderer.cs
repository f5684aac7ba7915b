// Stand-in of Unity's Renderer: materials and the enabled flag (nothing is drawn).
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material[] m_materials = new Material[0];
        private bool m_instanced;

        public bool enabled { get; set; } = true;

        public int sortingOrder { get; set; }

        public Material sharedMaterial
        {
            get => m_materials.FirstOrDefault();
            set => sharedMaterials = new[] { value };
        }

        public Material[] sharedMaterials
        {
            get => (Material[])m_materials.Clone();
            set
            {
                m_materials = (Material[])value.Clone();
                m_instanced = false;
            }
        }

        /// <summary>This renderer's own copies of the shared materials, made on first use as the engine does.</summary>
        public Material material
        {
            get => materials.FirstOrDefault();
            set => sharedMaterial = value;
        }

        public Material[] materials
        {
            get
            {
                if (!m_instanced)
                {
                    m_materials = m_materials.Select(m => m == null ? null : new Material(m) { name = m.name + " (Instance)" }).ToArray();
                    m_instanced = true;
                }

                return (Material[])m_materials.Clone();
            }
            set => sharedMaterials = value;
        }
    }
}
