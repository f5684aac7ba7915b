/*
 * Outlines a UI Graphic by surrounding its geometry with shifted, tinted copies of itself. As a
 * mesh modifier it turns the graphic's triangles into rings of copies, each offset by Width in an
 * evenly spaced direction and coloured EffectColor, and ends with an untouched copy of the source.
 * As a material modifier it swaps in Material while active. Changes to Width, EffectColor, enabled
 * state or world scale mark the graphic dirty, so both modifiers run again on its next rebuild.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Pool;
using UnityEngine.UI;

namespace OutlineLibrary
{
    /// <summary> Шейдерный контур для 2д-объектов (Image, RawImage, Text) </summary>
    [ExecuteAlways]
    public class OutlineImage : UIBehaviour, IOutline, IMaterialModifier, IMeshModifier
    {
        public Material Material;

        private float _width = 0.0005f;
        /// <summary>
        /// Passes step by the integer 360 / ShadowCount degrees, so keep it between 1 and 360. A
        /// value of 24 gives 24 passes 15° apart, while 7 gives a 51° step and 8 passes.
        /// </summary>
        public int ShadowCount = 24;

        private Color _effectColor;

        private Graphic _graphic;
        private Vector3 _oldLossyScale;
        public bool IsEnabled { get { return enabled; } set { enabled = value; } }

        public float Width
        {
            get { return _width; }
            set
            {
                _width = value;
                TargetGraphic.SetMaterialDirty();
                TargetGraphic.SetVerticesDirty();
            }
        }

        public Color EffectColor
        {
            get { return _effectColor; }
            set
            {
                _effectColor = value;
                TargetGraphic.SetMaterialDirty();
                TargetGraphic.SetVerticesDirty();
            }
        }

        public Graphic TargetGraphic
        {
            get { if (!_graphic) _graphic = GetComponent<Graphic>(); return _graphic; }
        }

        protected override void OnEnable()
        {
            TargetGraphic.SetMaterialDirty();
            TargetGraphic.SetVerticesDirty();
            base.OnEnable();
        }

        protected override void OnDisable()
        {
            TargetGraphic.SetMaterialDirty();
            TargetGraphic.SetVerticesDirty();
            base.OnDisable();
        }

        public Material GetModifiedMaterial(Material baseMaterial)
        {
            if (!IsActive())
                return baseMaterial;
            return Material;
        }


        public void ModifyMesh(Mesh mesh)
        {
            using (var vh = new VertexHelper(mesh))
            {
                ModifyMesh(vh);
                vh.FillMesh(mesh);
            }
        }

        /// <summary>
        /// Each vertex in [start, end) is first appended unchanged at the end of the list and then
        /// replaced in place by its outline version. The processed slice becomes an outline layer,
        /// and a fresh copy of the source lands after it.
        /// </summary>
        protected void AppendOutlineVertices(List<UIVertex> verts, Color32 color, int start, int end, float x, float y)
        {
            UIVertex vt;
            //Добавляем копии вершин контура
            var neededCapacity = verts.Count + end - start;
            if (verts.Capacity < neededCapacity)
                verts.Capacity = neededCapacity;
            for (var i = start; i < end; ++i)
            {
                vt = verts[i];
                verts.Add(vt);
                //Смещаем координаты вершин на заранее рассчитанную дельту
                var position = vt.position;
                // Dividing by lossy scale keeps the shift fixed in world units: x = 0.0005 with
                // lossyScale.x = 0.001 moves the vertex 0.5 in local space.
                position.x += x / transform.lossyScale.x;
                position.y += y / transform.lossyScale.y;
                position.z += 1000; //По оси Z домещаем на дельту, чтобы в последующем отсечь по ней оригинальные вершины спрайта, оставляя в меше только контурные
                vt.position = position;

                //Задаём новым вершинам цвет контура
                vt.color = color;
                verts[i] = vt;
            }
        }

        public void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive())
                return;

            //Создаём временный буфер состоящий из вершин исходного меша
            var verts = ListPool<UIVertex>.Get();
            vh.GetUIVertexStream(verts);

            //Нам нужно задублировать исходные вершины количество раз, равное количеству проходов обводки.
            //Таким образом, получим мнного-слойный контур, покрывающий исходный спрайт сплошной обводкой
            var neededCapacity = verts.Count * 5; //Дополнительная ёмкость, необходимая для хранения не менее n<2> * src.verts.Count вершин (p>2, для квадрата p=4)
            if (verts.Capacity < neededCapacity)
            {
                verts.Capacity = neededCapacity;
            }

            // count and vertex_count bound the latest untouched copy of the source. With N source
            // vertices the first pass turns [0, N) into outline and appends [N, 2N), the next
            // turns [N, 2N) into outline and appends [2N, 3N), and so on.
            var count = 0;
            var vertex_count = verts.Count;
            for (var i = 0; i < 360; i += 360 / ShadowCount)
            {
                var r = i * Mathf.Deg2Rad;
                AppendOutlineVertices(verts, EffectColor, count, verts.Count, Mathf.Cos(r) * Width, Mathf.Sin(r) * Width);
                count = vertex_count;
                vertex_count = verts.Count;
            }

            // The stream now holds every outline layer in pass order, with one plain copy of the
            // source last; 24 passes give 25 times the source vertex count.
            vh.Clear();
            vh.AddUIVertexTriangleStream(verts);
            ListPool<UIVertex>.Release(verts);
        }

        private void Update()
        {
            // Offsets depend on lossy scale, so a scale change triggers a rebuild. _oldLossyScale
            // starts at zero, so the first Update rebuilds too.
            if (_oldLossyScale != transform.lossyScale)
            {
                TargetGraphic.SetMaterialDirty();
                TargetGraphic.SetVerticesDirty();
                _oldLossyScale = transform.lossyScale;
            }
        }

        public void SetOutline(Color color, float width)
        {
            Width = width;
            EffectColor = color;
        }
    }
}
