// Stand-in of Unity's UnityEngine.UI.Selectable: interactable state, selection and the colour tint of its target graphic.
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler,
        ISelectHandler, IDeselectHandler
    {
        [SerializeField] private bool m_Interactable = true;
        [SerializeField] private ColorBlock m_Colors = ColorBlock.defaultColorBlock;
        [SerializeField] private Graphic m_TargetGraphic;
        private bool m_PointerInside;
        private bool m_PointerDown;
        private bool m_HasSelection;

        public bool interactable
        {
            get => m_Interactable;
            set
            {
                m_Interactable = value;
                var system = EventSystem.current;
                if (!value && system && system.currentSelectedGameObject == gameObject)
                {
                    system.SetSelectedGameObject(null);
                }

                UpdateState();
            }
        }

        public ColorBlock colors
        {
            get => m_Colors;
            set
            {
                m_Colors = value;
                UpdateState();
            }
        }

        public Graphic targetGraphic
        {
            get => m_TargetGraphic;
            set
            {
                m_TargetGraphic = value;
                UpdateState();
            }
        }

        public Image image
        {
            get => m_TargetGraphic as Image;
            set => targetGraphic = value;
        }

        /// <summary>Interactable and not inside a CanvasGroup that blocks interaction.</summary>
        public virtual bool IsInteractable()
        {
            // Unlike Unity, which stops climbing at a CanvasGroup with ignoreParentGroups set,
            // this checks every parent group.
            return m_Interactable && GetComponentsInParent<CanvasGroup>().All(g => g.interactable);
        }

        public virtual void Select()
        {
            var system = EventSystem.current;
            if (system)
            {
                system.SetSelectedGameObject(gameObject);
            }
        }

        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
            {
                return;
            }

            if (IsInteractable() && EventSystem.current)
            {
                EventSystem.current.SetSelectedGameObject(gameObject, eventData);
            }

            m_PointerDown = true;
            UpdateState();
        }

        public virtual void OnPointerUp(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left)
            {
                m_PointerDown = false;
                UpdateState();
            }
        }

        public virtual void OnPointerEnter(PointerEventData eventData)
        {
            m_PointerInside = true;
            UpdateState();
        }

        public virtual void OnPointerExit(PointerEventData eventData)
        {
            m_PointerInside = false;
            UpdateState();
        }

        public virtual void OnSelect(BaseEventData eventData)
        {
            m_HasSelection = true;
            UpdateState();
        }

        public virtual void OnDeselect(BaseEventData eventData)
        {
            m_HasSelection = false;
            UpdateState();
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            UpdateState();
        }

        protected override void OnDisable()
        {
            m_PointerInside = m_PointerDown = m_HasSelection = false;
            UpdateState();
            base.OnDisable();
        }

        private void UpdateState()
        {
            if (!m_TargetGraphic)
            {
                return;
            }

            var color = !IsInteractable() ? m_Colors.disabledColor
                : m_PointerDown ? m_Colors.pressedColor
                : m_HasSelection ? m_Colors.selectedColor
                : m_PointerInside ? m_Colors.highlightedColor
                : m_Colors.normalColor;
            // Unity tints only when transition is ColorTint and scales the colour by
            // colorMultiplier; this stub always tints, unscaled, and its CrossFadeColor applies at
            // once.
            m_TargetGraphic.CrossFadeColor(color, m_Colors.fadeDuration, true, true);
        }
    }
}
