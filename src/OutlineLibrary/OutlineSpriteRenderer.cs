/*
 * Outlines a SpriteRenderer with SegmentsCount child GameObjects. Each child draws the same sprite
 * with TargetMaterial and the outline colour, shifted by the outline width in an evenly spaced
 * direction. The children are built once in Awake and are shown or hidden with the component's
 * enabled state. Update watches world scale and compares the first child with the source's sprite,
 * flips and sorting order, reapplying every child's settings on any change. SetOutline stores a
 * new colour and width and reapplies them the same way.
 */
using System.Collections.Generic;
using UnityEngine;

namespace OutlineLibrary
{
    [RequireComponent(typeof(SpriteRenderer))]
    public class OutlineSpriteRenderer : MonoBehaviour, IOutline
    {
        public int SegmentsCount = 24;

        private SpriteRenderer _spriteRenderer;

        private List<SpriteRenderer> _outlineSpriteRenderers = new List<SpriteRenderer>();
        public Material TargetMaterial;

        private float _width = 0.001f;
        /// <summary>
        /// default(Color) is transparent black, so the copies are invisible until SetOutline
        /// provides a colour.
        /// </summary>
        private Color _color;
        public bool IsEnabled { get { return enabled; } set { enabled = value; } }

        private Vector3 _oldLossyScale;

        private void Awake()
        {
            _spriteRenderer = GetComponent<SpriteRenderer>();
            CreateOutline();
        }

        private void CreateOutline()
        {
            _outlineSpriteRenderers.Clear();

            for (var i = 0; i < SegmentsCount; i++)
            {
                // Segment i sits at a fraction of a full turn: with 24 segments, i = 6 gives π/2
                // and direction (0, 1).
                var delta = (float)i / SegmentsCount * Mathf.PI * 2;
                var childGo = new GameObject($"Outline part {i}");
                childGo.transform.SetParent(transform);
                var sr = childGo.AddComponent<SpriteRenderer>();
                var dir = new Vector2(Mathf.Cos(delta), Mathf.Sin(delta));
                SetParamsToSpriteRenderer(sr, dir);
                _outlineSpriteRenderers.Add(sr);
            }
        }

        private void UpdateParams()
        {
            for (var i = 0; i < _outlineSpriteRenderers.Count; i++)
            {
                var delta = (float)i / SegmentsCount * Mathf.PI * 2;
                var sr = _outlineSpriteRenderers[i];
                var dir = new Vector2(Mathf.Cos(delta), Mathf.Sin(delta));
                SetParamsToSpriteRenderer(sr, dir);
            }
        }

        private void SetParamsToSpriteRenderer(SpriteRenderer spriteRenderer, Vector2 offset)
        {
            // Keeps children hidden while the component is disabled, so reapplying parameters
            // never shows an outline that is switched off.
            spriteRenderer.gameObject.SetActive(IsEnabled);
            // Dividing by lossy scale keeps the shift fixed in world units: _width 0.001 with
            // lossyScale.y 0.5 gives a local y of 0.002.
            spriteRenderer.transform.localPosition = new Vector3(offset.x * _width / transform.lossyScale.x, offset.y * _width / transform.lossyScale.y, 0);
            spriteRenderer.transform.localRotation = Quaternion.identity;
            // With unit local scale each copy inherits the parent's scale and so matches the
            // source sprite's size.
            spriteRenderer.transform.localScale = Vector3.one;
            spriteRenderer.sprite = _spriteRenderer.sprite;
            spriteRenderer.material = TargetMaterial;
            spriteRenderer.color = _color;
            spriteRenderer.sortingOrder = _spriteRenderer.sortingOrder;
            spriteRenderer.flipX = _spriteRenderer.flipX;
            spriteRenderer.flipY = _spriteRenderer.flipY;
        }

        private void OnEnable()
        {
            foreach (var sr in _outlineSpriteRenderers)
            {
                sr.gameObject.SetActive(true);
            }
        }

        private void OnDisable()
        {
            foreach (var sr in _outlineSpriteRenderers)
            {
                sr.gameObject.SetActive(false);
            }
        }

        private void Update()
        {
            if (_oldLossyScale != transform.lossyScale)
            {
                UpdateParams();
                _oldLossyScale = transform.lossyScale;
            }

            // Every child gets the same sprite, flips and sorting order, so checking the first
            // child is enough. Each mismatch reapplies all children, and the Count guard covers a
            // SegmentsCount of zero.
            if (_outlineSpriteRenderers.Count > 0 && _outlineSpriteRenderers[0].sprite != _spriteRenderer.sprite)
            {
                UpdateParams();
            }

            if (_outlineSpriteRenderers.Count > 0 && _outlineSpriteRenderers[0].flipX != _spriteRenderer.flipX)
            {
                UpdateParams();
            }

            if (_outlineSpriteRenderers.Count > 0 && _outlineSpriteRenderers[0].flipY != _spriteRenderer.flipY)
            {
                UpdateParams();
            }

            if (_outlineSpriteRenderers.Count > 0 && _outlineSpriteRenderers[0].sortingOrder != _spriteRenderer.sortingOrder)
            {
                UpdateParams();
            }
        }

        /// <summary>
        /// The fields are stored first because SetParamsToSpriteRenderer reads them instead of
        /// taking them as arguments.
        /// </summary>
        public void SetOutline(Color color, float width)
        {
            _color = color;
            _width = width;
            UpdateParams();
        }

        private void OnDestroy()
        {
            foreach (var sr in _outlineSpriteRenderers)
            {
                // Needed when only this component is removed, since the child GameObjects would
                // otherwise stay in the hierarchy.
                Destroy(sr.gameObject);
            }
        }
    }
}
