using UnityEngine;
using Varwin.Public;

namespace Evvavo.Types.EvvavoImage_a04929dca29d4babbbd1fb979d93af47
{
    /// <summary>An image shown by its SpriteRenderer; the sorting order decides which image is drawn on top.</summary>
    [RequireComponent(typeof(SpriteRenderer))]
    public class EvvavoImage : VarwinObject
    {
        [SerializeField] private SpriteRenderer _spriteRenderer;

        public int SortingOrder
        {
            get => _spriteRenderer.sortingOrder;
            set => _spriteRenderer.sortingOrder = value;
        }
    }
}
