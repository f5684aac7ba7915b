/*
 * Copies the field prefab references from one AttributeInspector into a static instance at Awake.
 * Code without an inspector reference can then clone the same prefabs through
 * AttributeInspectorReferences.Instance.
 */
using UnityEngine;

namespace Evvavo.DesktopEditor.UI
{
    public class AttributeInspectorReferences : MonoBehaviour
    {
        [SerializeField] private AttributeInspector _referenceSource;

        /// <summary>
        /// Null until the first instance's Awake runs. Unity's object truth test also treats a
        /// destroyed instance as empty, which lets a later instance take over.
        /// </summary>
        public static AttributeInspectorReferences Instance { get; private set; }

        public GameObject TextField;
        public GameObject TextAreaField;
        public GameObject ResourceField;
        public GameObject BoolField;
        public GameObject ColorField;
        public GameObject EnumField;
        public GameObject ArrayField;
        public GameObject Vector2Field;
        public GameObject Vector3Field;
        public GameObject RangeField;
        
        private void Awake()
        {
            // Later copies remove only this component, not their GameObject, and their fields stay
            // unfilled.
            if (Instance)
            {
                Destroy(this);

                return;
            }

            Instance = this;

            TextField = _referenceSource.TextField;
            TextAreaField = _referenceSource.TextAreaField;
            ResourceField = _referenceSource.ResourceField;
            BoolField = _referenceSource.BoolField;
            ColorField = _referenceSource.ColorField;
            EnumField = _referenceSource.EnumField;
            ArrayField = _referenceSource.ArrayField;
            Vector2Field = _referenceSource.Vector2Field;
            Vector3Field = _referenceSource.Vector3Field;
            RangeField = _referenceSource.RangeField;
        }
    }
}
