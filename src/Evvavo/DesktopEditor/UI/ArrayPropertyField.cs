/*
 * Builds and maintains the inspector row for a collection-typed property, with one child field per
 * element. InitCustomPropertyField chooses an item prefab from the element type and fills rows
 * from the selected objects' values. When several objects are selected, it builds only as many
 * rows as the shortest list. The plus and minus buttons run add and remove commands, and the
 * static Add/RemovePropertyFieldMember entry points find this field by property name to create or
 * destroy a row. _propertyFields is reordered by sibling index before index-based work, so that
 * list positions, ArrayIndex and on-screen order agree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using SmartLocalization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Evvavo.Commands;
using Evvavo.DesktopEditor.Commands;
using Evvavo.DesktopEditor.Inspector;
using Varwin;
using Evvavo.Types;

namespace Evvavo.DesktopEditor.UI
{
    public sealed class ArrayPropertyField : InspectorPropertyField
    {
        [SerializeField]
        private TextMeshProUGUI _itemsCountLabel;
        [SerializeField]
        private AttributeInspector _attributeInspector;
        [SerializeField]
        private Button _plusButton;
        [SerializeField]
        private Button _minusButton;

        private GameObject _properFieldTypeProto;
        public Selectable ArrayContainer;
        private List<InspectorPropertyField> _propertyFields = new List<InspectorPropertyField>();
        private Type _itemType;
        private bool _isResource;

        /// <summary>
        /// The first selected object's info, used wherever a single value source is enough.
        /// </summary>
        private InspectorPropertyInfo Info => Infos.FirstOrDefault();

        /// <summary>
        /// The plus listener is attached once here; minus buttons are cloned per row in
        /// AddNewItemField.
        /// </summary>
        private void Start()
        {
            _plusButton.onClick.AddListener(PlusButtonClick);
        }

        protected override void InitCustomPropertyField()
        {
            _itemType = PropertiesConverter.GetCollectionItemType(Infos.First().Property.PropertyType);
            _properFieldTypeProto = GetProtoFieldObject(_itemType);
            // Resource rows are detected by comparing the chosen prefab with the inspector's
            // resource field; such rows get their value assigned directly when they are built.
            _isResource = _properFieldTypeProto == _attributeInspector.ResourceField;

            InitArrayFields();
        }

        private void InitArrayFields()
        {
            InspectorPropertyData propertyData = Info.Property.Data;

            if (propertyData == null)
            {
                return;
            }

            // A value still held as a JArray is converted into PropertyValue, and the method
            // returns without building any rows.
            if (propertyData.PropertyValue.Value is JArray)
            {
                PropertyValue = ((JArray) propertyData.PropertyValue.Value).ToObject(typeof(IList));

                return;
            }

            if (IsSelectedSingleProperty)
            {
                PropertyValue = Info.GetValue();
                InitializeSingleArrayProperty();
            }
            else
            {
                InitializeMultipleArrayProperties();
            }
        }

        private void InitializeMultipleArrayProperties()
        {
            List<IList> lists = null;

            if (_isResource)
            {
                // Resource properties are compared by their stored GUID lists rather than by the
                // value from GetValue.
                lists = Infos.Select(info => info.Property.Data?.PropertyValue?.ResourceGuids).ToList();
            }
            else
            {
                lists = Infos.Select(info => info.GetValue()).Cast<IList>().ToList();
            }

            // If any selected object has no list, nothing is built and the count label and plus
            // button are left as they were.
            if (lists.Any(array => array == null))
            {
                return;
            }

            // Only the common prefix is shown. For example, lists of lengths 3 and 5 give
            // minLength 3 and sizesAreTheSame false, so the label reads "-", plus is disabled and
            // three rows are built.
            int minLength = lists.Min(list => list.Count);
            bool sizesAreTheSame = lists.All(list => list.Count == minLength);

            _plusButton.interactable = sizesAreTheSame;
            _itemsCountLabel.text = sizesAreTheSame ? minLength.ToString() : "-";

            for (int i = 0; i < minLength; i++)
            {
                InspectorPropertyField field = AddNewItemField(i);

                if (_isResource)
                {
                    // Resource rows take their value from the first selected object's list only.
                    field.FieldValue = lists[0][i];
                }
            }
        }

        private void InitializeSingleArrayProperty()
        {
            if (PropertyValue == null)
            {
                return;
            }

            IList ilist = (IList) PropertyValue;

            for (int i = 0; i < ilist.Count; i++)
            {
                InspectorPropertyField field = AddNewItemField(i);

                if (_isResource)
                {
                    field.FieldValue = ilist[i];
                }
            }

            // The label is updated only on the single-selection path; the multi-selection path
            // sets it directly above.
            UpdateCountText();
        }

        private InspectorPropertyField AddNewItemField(int index)
        {
            // Each row is a fresh copy of the item prefab parented under ArrayContainer. It is
            // initialised with every selected property and controller, flagged as an array member
            // at this index.
            InspectorPropertyField field = Instantiate(_properFieldTypeProto, ArrayContainer.transform).GetComponent<InspectorPropertyField>();
            List<InspectorProperty> properties = Infos.Select(x => x.Property).ToList();
            List<ObjectController> controllers = Infos.Select(x => x.Controller).ToList();
            field.Init(properties, controllers, isArray: true, index);
            field.PropertyName.text = $"{LanguageManager.Instance.GetTextValue("ARRAY_ELEMENT")} {index}";
            field.gameObject.SetActive(true);

            ArrayMinusButton minusButton = Instantiate(_minusButton.gameObject, field.transform).GetComponent<ArrayMinusButton>();
            minusButton.gameObject.SetActive(true);
            _propertyFields.Add(field);
            // Placing the row at sibling position index keeps the visual order equal to the
            // element index, which later renumbering relies on.
            field.transform.SetSiblingIndex(index);
            
            return field;
        }

        private void PlusButtonClick()
        {
            // The item type and prefab are filled in here when still unset, so that
            // AddNewItemField has a prefab to instantiate.
            if (_itemType == null)
            {
                _itemType = PropertiesConverter.GetCollectionItemType(Infos.First().Property.PropertyType);
            }

            if (_properFieldTypeProto == null)
            {
                _properFieldTypeProto = GetProtoFieldObject(_itemType);
            }

            ICommand addItemCommand = new AddItemToCollectionCommand(Infos);
            addItemCommand.Execute();
        }

        public void MinusButtonClick(int indexToRemove)
        {
            ICommand removePropertyFieldMemberCommand = new RemoveItemFromCollectionCommand(Infos, indexToRemove);
            removePropertyFieldMemberCommand.Execute();
            
            // The remove command runs first; then rows are re-sorted by their current sibling
            // order and each ArrayIndex is reset to its position.
            _propertyFields = _propertyFields.OrderBy(field => field.transform.GetSiblingIndex()).ToList();

            foreach (InspectorPropertyField propertyField in _propertyFields)
            {
                int index = propertyField.transform.GetSiblingIndex();
                propertyField.ArrayIndex = index;
            }

            // Coroutines can only start on an active object, so the layout rebuild is skipped when
            // this field is inactive.
            if (gameObject && gameObject.activeInHierarchy)
            {
                StartCoroutine(RebuildLayoutOnNextFrame());
            }
        }

        public static void AddPropertyFieldMember(string propertyName, int index)
        {
            ArrayPropertyField arrayPropertyField = EditorAttributeInspectorManager.Instance.GetInspectorPropertyField(propertyName) as ArrayPropertyField;

            if (arrayPropertyField == null)
            {
                return;
            }

            arrayPropertyField.AddNewItemField(index);
        }

        public static void RemovePropertyFieldMember(string propertyName, int index)
        {
            ArrayPropertyField arrayPropertyField = EditorAttributeInspectorManager.Instance.GetInspectorPropertyField(propertyName) as ArrayPropertyField;

            if (arrayPropertyField == null)
            {
                return;
            }

            arrayPropertyField.RemovePropertyFieldMember(index);
        }

        /// <summary>
        /// Destroys the row at list position index and renumbers the rest by sibling index; an
        /// index past the end is ignored. DestroyImmediate removes the object at once, so the
        /// sibling indices read afterwards already exclude it.
        /// </summary>
        public void RemovePropertyFieldMember(int index)
        {
            if (index >= _propertyFields.Count)
            {
                return;
            }

            GameObject go = _propertyFields[index].gameObject;
            _propertyFields.RemoveAt(index);

            DestroyImmediate(go);

            foreach (InspectorPropertyField propertyField in _propertyFields)
            {
                int siblingIndex = propertyField.transform.GetSiblingIndex();
                propertyField.ArrayIndex = siblingIndex;
            }

            UpdateCountText();
        }

        /// <summary>
        /// Returns a default value for a new element of itemType. The resource check comes before
        /// the enum check, and the floating-point check comes before the general numeric one, so
        /// float types get a boxed 0f rather than int 0. Enums get their first declared value, and
        /// Color gets white. Other types fall back to a parameterless constructor, or null when
        /// there is none.
        /// </summary>
        public static object GetNewDummyMember(Type itemType)
        {
            if (itemType.IsResource())
            {
                return null;
            }
            
            if (itemType.IsEnum)
            {
                return itemType.GetEnumValues().GetValue(0);
            }

            if (itemType == typeof(Color))
            {
                return Color.white;
            }

            if (itemType == typeof(bool))
            {
                return false;
            }

            if (DynamicCast.TypeIsFloatingPointNumeric(itemType))
            {
                return 0f;
            }

            if (DynamicCast.TypeIsNumeric(itemType))
            {
                return 0;
            }

            if (itemType == typeof(string))
            {
                return string.Empty;
            }
                
            if (itemType == typeof(Vector2))
            {
                return default(Vector2);
            }
                
            if (itemType == typeof(Vector2Int))
            {
                return default(Vector2Int);
            }
            
            if (itemType == typeof(Vector3))
            {
                return default(Vector3);
            }
            
            if (itemType == typeof(Vector3Int))
            {
                return default(Vector3Int);
            }
            
            if (itemType == typeof(Vector4))
            {
                return default(Vector4);
            }
            
            if (itemType == typeof(Quaternion))
            {
                return default(Quaternion);
            }
            
            if (itemType == typeof(Rect))
            {
                return default(Rect);
            }
            
            if (itemType == typeof(RectInt))
            {
                return default(RectInt);
            }
            
            if (itemType == typeof(RectOffset))
            {
                return new RectOffset();
            }
            
            if (itemType.GetConstructor(Type.EmptyTypes) != null)
            {
                return Activator.CreateInstance(itemType);
            }

            return null;
        }

        /// <summary>
        /// Picks the row prefab for an element type, with enums checked before resources. Any type
        /// not listed, including numbers and strings, uses the text field.
        /// </summary>
        private static GameObject GetProtoFieldObject(Type itemType)
        {
            if (itemType.IsEnum)
            {
                return AttributeInspectorReferences.Instance.EnumField;
            }

            if (itemType.IsResource())
            {
                return AttributeInspectorReferences.Instance.ResourceField;
            }

            if (itemType == typeof(Color))
            {
                return AttributeInspectorReferences.Instance.ColorField;
            }

            if (itemType == typeof(bool))
            {
                return AttributeInspectorReferences.Instance.BoolField;
            }

            if (itemType == typeof(Vector2) || itemType == typeof(Vector2Int))
            {
                return AttributeInspectorReferences.Instance.Vector2Field;
            }

            if (itemType == typeof(Vector3) || itemType == typeof(Vector3Int))
            {
                return AttributeInspectorReferences.Instance.Vector3Field;
            }

            return AttributeInspectorReferences.Instance.TextField;
        }

        /// <summary>
        /// Empty: the collection as a whole is never assigned from this field.
        /// </summary>
        protected override void SetFieldValue(object value)
        {
        }

        public override void ModifyPropertyCallback(object value, int index)
        {
            if (value == null)
            {
                // A null value shows the element's stored value, or the type's placeholder when it
                // has none.
                value = Info.GetValue(index) ?? GetNewDummyMember(_itemType);
            }

            // Rows are sorted by sibling index first, so that _propertyFields[index] is the row
            // shown at that position.
            _propertyFields = _propertyFields.OrderBy(field => field.transform.GetSiblingIndex()).ToList();

            if (index != -1)
            {
                // The element value is forwarded to one row with index -1; the loop below then
                // renumbers and relabels every row with its sibling index.
                _propertyFields[index].ModifyPropertyCallback(value, -1);
            }

            foreach (InspectorPropertyField propertyField in _propertyFields)
            {
                int siblingIndex = propertyField.transform.GetSiblingIndex();
                propertyField.ArrayIndex = siblingIndex;
                propertyField.PropertyName.text = $"{LanguageManager.Instance.GetTextValue("ARRAY_ELEMENT")} {siblingIndex}";
            }

            UpdateCountText();

            if (gameObject && gameObject.activeInHierarchy)
            {
                StartCoroutine(RebuildLayoutOnNextFrame());
            }
        }

        private void UpdateCountText()
        {
            // Once the label shows "-", for mixed-length selections, it stays "-"; otherwise it
            // shows the row count.
            _itemsCountLabel.text = _itemsCountLabel.text == "-" ? "-" : _propertyFields.Count.ToString();
        }
        
        private void OnDisable()
        {
            // Stops any pending layout rebuild while the field is disabled.
            StopAllCoroutines();
        }
    }
}
