using UnityEngine;
using Varwin.Public;

namespace Evvavo.Types.EvvavoImage_a04929dca29d4babbbd1fb979d93af47
{
    /// <summary>An image shown by its SpriteRenderer; the sorting order decides which image is drawn on top.</summary>
    [RequireComponent(typeof(SpriteRenderer))]
    public class EvvavoImage : VarwinObject
    {
        [SerializeField] private SpriteRenderer _spriteRenderer;

        /// <summary>The image shown: a library resource that the editor's resource panel sets.</summary>
        [Evvavo.EvvavoInspector("Image")]
        public Sprite Sprite
        {
            get => _spriteRenderer.sprite;
            set => _spriteRenderer.sprite = value;
        }

        public int SortingOrder
        {
            get => _spriteRenderer.sortingOrder;
            set => _spriteRenderer.sortingOrder = value;
        }
    }
}
