/*
 * Base component for one inspector row that edits a named property across one or more selected
 * objects, optionally as a single element of a collection. Init pairs each property descriptor
 * with its controller into Infos and shows the row. It then calls LoadValue, which passes either
 * the shared value or null for differing values through InitializeValue to the subclass's
 * ModifyPropertyCallback. Only after that does it call InitCustomPropertyField, so subclasses
 * attach listeners to a field that already shows its value. Edits leave through GetCommand, which
 * picks a property command or a collection-item command by IsArrayMember.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evvavo.Core;
using Evvavo.Data;
using Evvavo.Commands;
using Evvavo.Data.ServerData;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Evvavo.DesktopEditor.Commands;

namespace Evvavo.DesktopEditor.UI
{
    public abstract class InspectorPropertyField : MonoBehaviour
    {
        public TextMeshProUGUI PropertyName;

        public string ItemName;
        public bool IsArrayMember;
        /// <summary>
        /// Stays at NonArrayIndex (-1) unless Init receives an element index.
        /// </summary>
        public int ArrayIndex = -1;
        public const int NonArrayIndex = -1;

        public static Sprite WarningIcon
        {
            get
            {
                // Unity's bool check also treats a destroyed sprite as missing, so the sprite is
                // loaded from Resources on first use and then cached in the static field shared by
                // all rows.
                if (!_warningIcon)
                {
                    _warningIcon = Resources.Load<Sprite>($"Icons/WarningTooltipIcon");
                }

                return _warningIcon;
            }
        }

        private static Sprite _warningIcon;

        /// <summary>
        /// Right inset written into the title label's offsetMax in InitWarningTooltip, so the title
        /// leaves room for the 16x16 icon.
        /// </summary>
        public float OffsetPositionWarningIconForTitle = 16;

        /// <summary>
        /// Subtracted from the icon's anchored x position, so a positive value moves the icon left
        /// of its anchor point.
        /// </summary>
        public float OffsetPositionWarningIconX = 11;
        public float OffsetPositionWarningIconY;
        public Vector2 WarningIconAnchorMax = new Vector2(0.52f, 0.5f);
        public Vector2 WarningIconAnchorMin = new Vector2(0.52f, 0.5f);

        /// <summary>
        /// One entry per selected object; First() serves as the representative for the property
        /// type and for data checks.
        /// </summary>
        protected HashSet<InspectorPropertyInfo> Infos;
        /// <summary>
        /// Value currently shown; null means unset or different across the selection.
        /// </summary>
        protected object PropertyValue;

        protected virtual void Reset()
        {
            PropertyName = GetComponentInChildren<TextMeshProUGUI>(true);
        }

        public void InitWarningTooltip(string tooltipText)
        {
            // The icon is built at runtime as a sibling of the title label; ignoreLayout keeps a
            // parent layout group from moving it, so the anchors and position below place it.
            GameObject warningIcon = new GameObject("WarningIcon");
            LayoutElement warningIconLayout = warningIcon.AddComponent<LayoutElement>();
            warningIconLayout.ignoreLayout = true;

            Image warningIconImage = warningIcon.AddComponent<Image>();
            warningIconImage.sprite = WarningIcon;

            TooltipHandler warningIconTooltip = warningIcon.AddComponent<TooltipHandler>();
            warningIconTooltip.Text = tooltipText;
            
            Transform warningIconTransform = warningIcon.transform;
            // Assigning parent keeps the world transform, so local position, scale and rotation
            // are reset afterwards.
            warningIconTransform.parent = PropertyName.transform.parent;
            warningIconTransform.localPosition = Vector3.zero;
            warningIconTransform.localScale = Vector3.one;
            warningIconTransform.localRotation = Quaternion.identity;

            var OffsetMax = PropertyName.rectTransform.offsetMax;
            OffsetMax.x = -OffsetPositionWarningIconForTitle;
            PropertyName.rectTransform.offsetMax = OffsetMax;

            var warningIconRect = warningIcon.GetComponent<RectTransform>();

            warningIconRect.sizeDelta = Vector2.one * 16f;

            warningIconRect.anchorMax = WarningIconAnchorMax;
            warningIconRect.anchorMin = WarningIconAnchorMin;
            warningIconRect.pivot = new Vector2(0.5f, 0.5f);

            warningIconRect.anchoredPosition = new Vector2(-OffsetPositionWarningIconX, OffsetPositionWarningIconY);
        }

        /// <summary>
        /// The two lists are read in parallel by index, and the first property supplies the name
        /// and label, so both lists need at least one entry and controllers must be no shorter than
        /// inspectorProperties.
        /// </summary>
        public void Init(List<InspectorProperty> inspectorProperties, List<ObjectController> controllers, bool isArray = false, int index = -1)
        {
            IsArrayMember = isArray;
            ArrayIndex = index;
            ItemName = inspectorProperties[0].Name;
            PropertyName.text = I18nEx.GetCurrentLocale(inspectorProperties[0].LocalizedName);

            Infos = new HashSet<InspectorPropertyInfo>();
            WarningTooltipAttribute warningTooltipAttribute;

            for (var i = 0; i < inspectorProperties.Count; i++)
            {
                Infos.Add(new InspectorPropertyInfo(controllers[i], inspectorProperties[i]));
            }

            gameObject.SetActive(true);
            LoadValue();
            InitCustomPropertyField();

            // Collection elements never get the warning icon; only a top-level row can.
            if (IsArrayMember)
            {
                return;
            }

            warningTooltipAttribute = inspectorProperties[0].WarningTooltipAttribute;
            if (warningTooltipAttribute != null)
            {
                InitWarningTooltip(I18nEx.GetCurrentLocale(warningTooltipAttribute.LocalizedNames));
            }
        }

        /// <summary>
        /// Mixed values show as null. Otherwise the first info's value at ArrayIndex is shown, or,
        /// when its Data is null, the type default: 0 for an int, null for a reference type.
        /// </summary>
        public virtual void LoadValue()
        {
            if (!ValuesAreEqual())
            {
                InitializeValue(null);
                return;
            }

            InspectorPropertyInfo options = Infos.First();
            if (options.Property.Data != null)
            {
                InitializeValue(options.GetValue(ArrayIndex));
                return;
            }

            if (options.Property.PropertyType.IsValueType)
            {
                InitializeValue(Activator.CreateInstance(options.Property.PropertyType));
                return;
            }

            InitializeValue(null);
        }

        protected bool ValuesAreEqual()
        {
            // Values are compared by their ToString text, so the int 1 and the string "1" count as
            // equal, and an all-null selection adds one null entry and counts as equal; values 2,
            // 2 and 3 give two entries, so the row shows mixed.
            HashSet<string> valuesHash = new HashSet<string>();
            foreach (InspectorPropertyInfo option in Infos)
            {
                valuesHash.Add(option.GetValue(ArrayIndex)?.ToString());
            }

            return valuesHash.Count == 1;
        }

        protected virtual void InitializeValue(object value)
        {
            ModifyPropertyCallback(value);
        }

        /// <summary>
        /// Snapshots each object's current value as PreModifyValue, the baseline that later edits
        /// compare against.
        /// </summary>
        protected void UpdateInfosStartValues()
        {
            foreach (InspectorPropertyInfo options in Infos)
            {
                options.PreModifyValue = options.GetValue(ArrayIndex);
            }
        }

        protected abstract void SetFieldValue(object value);

        /// <summary>
        /// Reading returns the shown value; writing goes through the subclass's SetFieldValue,
        /// which may execute commands.
        /// </summary>
        public object FieldValue
        {
            get => PropertyValue;
            set => SetFieldValue(value);
        }

        protected abstract void InitCustomPropertyField();

        public abstract void ModifyPropertyCallback(object value, int index = -1);

        /// <summary>
        /// Also false before Init, when Infos is still null.
        /// </summary>
        protected bool IsSelectedSingleProperty => (Infos?.Count == 1);

        /// <summary>
        /// addCommand reaches both command types, but isResource only reaches
        /// ModifyPropertyCommand.
        /// </summary>
        protected ICommand GetCommand(object value, bool addCommand = true, bool isResource = false)
        {
            if (!IsArrayMember)
            {
                return new ModifyPropertyCommand(Infos, value, isResource, addCommand: addCommand);
            }
            
            return new ChangeCollectionItemCommand(Infos, value, ArrayIndex, addCommand);
        }

        /// <summary>
        /// Must run as a coroutine: it waits one frame, rebuilds the layouts of the enclosing
        /// CanvasGroup, then repeats once more a frame later.
        /// </summary>
        public System.Collections.IEnumerator RebuildLayoutOnNextFrame()
        {
            yield return null;
            UiUtils.RebuildLayouts(this.GetComponentInParent<CanvasGroup>(true), true);
            yield return null;
            UiUtils.RebuildLayouts(this.GetComponentInParent<CanvasGroup>(true), true);
        }

        /// <summary>
        /// True for a collection element whose value is itself a collection, and also for a
        /// collection element with a null value; callers add their own null check before indexing.
        /// </summary>
        public bool ValueIsArray(object value)
        {
            if (value == null)
            {
                return IsArrayMember;
            }

            return IsArrayMember && PropertiesConverter.IsCollection(value.GetType());
        }

        public static void ModifyProperty(string propertyName, object value, int arrayIndex = NonArrayIndex)
        {
            // Does nothing when the manager returns no row for this name; the subclasses here
            // index by their own ArrayIndex rather than by arrayIndex.
            InspectorPropertyField field = EditorAttributeInspectorManager.Instance.GetInspectorPropertyField(propertyName);
            if (!field)
            {
                return;
            }

            field.ModifyPropertyCallback(value, arrayIndex);
        }
    }
}
