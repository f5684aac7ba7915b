/*
 * Builds the rows of an object inspector panel. Each Add method clones one prefab under Body and
 * initialises it with the properties being edited and the controllers that own them. It then
 * renames the clone for the scene hierarchy and records it in Properties under the first
 * property's name. Method buttons follow the same clone, init and rename path but are not
 * recorded. SetWrapperNameByType sets the panel title, preferring a localised name over the raw
 * type name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SmartLocalization;
using TMPro;
using UnityEngine;

namespace Evvavo.DesktopEditor.UI
{
    /// <summary>
    /// Holds one prefab per field kind, and the Add method a caller picks decides which prefab is
    /// cloned. The field each Add method returns is the same object it stores in Properties.
    /// </summary>
    public class AttributeInspector : MonoBehaviour
    {
        [Header("Structure")] 
        public RectTransform Header;
        /// <summary>
        /// Parent of every cloned row; Instantiate with a parent appends the clone as the last
        /// child, so rows appear in the order their Add methods are called.
        /// </summary>
        public RectTransform Body;
        /// <summary>
        /// Title label that SetWrapperNameByType writes to.
        /// </summary>
        public TextMeshProUGUI WrapperName;

        [Header("Properties")] 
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
        
        [Header("Methods")]
        public GameObject MethodButton;

        /// <summary>
        /// Lets callers find a row by property name after the panel is built. Keys are the Name of
        /// the first property in each Add call, and method buttons are never stored here.
        /// </summary>
        public Dictionary<string, InspectorPropertyField> Properties { get; } = new Dictionary<string, InspectorPropertyField>();

        /// <summary>
        /// Every Add*Field method takes the same two lists: the properties to show and the
        /// controllers being edited. The property list needs at least one entry, because First() on
        /// an empty list throws after the row has already been cloned and initialised.
        /// </summary>
        public InspectorPropertyField AddTextField(List<InspectorProperty> inspectorProperties,
            List<ObjectController> controllers)
        {
            var textPropertyField = Instantiate(TextField, Body).GetComponent<TextPropertyField>();
            textPropertyField.Init(inspectorProperties, controllers);
            SetupGameObjectName(textPropertyField, TextField, inspectorProperties);
            SaveField(inspectorProperties.First().Name, textPropertyField);
            
            return textPropertyField;
        }
        
        /// <summary>
        /// Bounds default to 0 and 1. InitRange runs before Init, so the limits are already set
        /// when Init receives the properties.
        /// </summary>
        public InspectorPropertyField AddRangeField(List<InspectorProperty> inspectorProperties,
            List<ObjectController> controllers, float minValue = 0.0f, float maxValue = 1.0f)
        {
            var rangePropertyField = Instantiate(RangeField, Body).GetComponent<RangePropertyField>();
            rangePropertyField.InitRange(minValue, maxValue);
            rangePropertyField.Init(inspectorProperties, controllers);
            SetupGameObjectName(rangePropertyField, RangeField, inspectorProperties);
            SaveField(inspectorProperties.First().Name, rangePropertyField);

            return rangePropertyField;
        }
        
        /// <summary>
        /// Uses the same component type as AddTextField but clones the multi-line prefab, so
        /// callers get a TextPropertyField either way.
        /// </summary>
        public InspectorPropertyField AddTextAreaField(List<InspectorProperty> inspectorProperties,
            List<ObjectController> controllers)
        {
            var textPropertyField = Instantiate(TextAreaField, Body).GetComponent<TextPropertyField>();
            textPropertyField.Init(inspectorProperties, controllers);
            SetupGameObjectName(textPropertyField, TextAreaField, inspectorProperties);
            SaveField(inspectorProperties.First().Name, textPropertyField);
            
            return textPropertyField;
        }
        
        public InspectorPropertyField AddResourceField(List<InspectorProperty> inspectorProperties,
            List<ObjectController> controllers)
        {
            var resourcePropertyField = Instantiate(ResourceField, Body).GetComponent<ResourcePropertyField>();
            resourcePropertyField.Init(inspectorProperties, controllers);
            SetupGameObjectName(resourcePropertyField, ResourceField, inspectorProperties);
            SaveField(inspectorProperties.First().Name, resourcePropertyField);

            return resourcePropertyField;
        }
        
        public InspectorPropertyField AddBoolField(List<InspectorProperty> inspectorProperties,
            List<ObjectController> controllers)
        {
            var boolPropertyField = Instantiate(BoolField, Body).GetComponent<BoolPropertyField>();
            boolPropertyField.Init(inspectorProperties, controllers);
            SetupGameObjectName(boolPropertyField, BoolField, inspectorProperties);
            SaveField(inspectorProperties.First().Name, boolPropertyField);

            return boolPropertyField;
        }
        
        public InspectorPropertyField AddColorField(List<InspectorProperty> inspectorProperties,
            List<ObjectController> controllers)
        {
            var colorPropertyField = Instantiate(ColorField, Body).GetComponent<ColorPropertyField>();
            colorPropertyField.Init(inspectorProperties, controllers);
            SetupGameObjectName(colorPropertyField, ColorField, inspectorProperties);
            SaveField(inspectorProperties.First().Name, colorPropertyField);

            return colorPropertyField;
        }
        
        public InspectorPropertyField AddEnumField(List<InspectorProperty> inspectorProperties,
            List<ObjectController> controllers)
        {
            var enumPropertyField = Instantiate(EnumField, Body).GetComponent<EnumPropertyField>();
            enumPropertyField.Init(inspectorProperties, controllers);
            SetupGameObjectName(enumPropertyField, EnumField, inspectorProperties);
            SaveField(inspectorProperties.First().Name, enumPropertyField);

            return enumPropertyField;
        }
        
        public InspectorPropertyField AddArrayField(List<InspectorProperty> inspectorProperties,
            List<ObjectController> controllers)
        {
            var arrayPropertyField = Instantiate(ArrayField, Body).GetComponent<ArrayPropertyField>();
            arrayPropertyField.Init(inspectorProperties, controllers);
            SetupGameObjectName(arrayPropertyField, ArrayField, inspectorProperties);
            SaveField(inspectorProperties.First().Name, arrayPropertyField);

            return arrayPropertyField;
        }
        
        public InspectorPropertyField AddVector2Field(List<InspectorProperty> inspectorProperties,
            List<ObjectController> controllers)
        {
            var vector2PropertyField = Instantiate(Vector2Field, Body).GetComponent<Vector2PropertyField>();
            vector2PropertyField.Init(inspectorProperties, controllers);
            SetupGameObjectName(vector2PropertyField, Vector2Field, inspectorProperties);
            SaveField(inspectorProperties.First().Name, vector2PropertyField);

            return vector2PropertyField;
        }
        
        public InspectorPropertyField AddVector3Field(List<InspectorProperty> inspectorProperties,
            List<ObjectController> controllers)
        {
            var vector3PropertyField = Instantiate(Vector3Field, Body).GetComponent<Vector3PropertyField>();
            vector3PropertyField.Init(inspectorProperties, controllers);
            SetupGameObjectName(vector3PropertyField, Vector3Field, inspectorProperties);
            SaveField(inspectorProperties.First().Name, vector3PropertyField);

            return vector3PropertyField;
        }

        /// <summary>
        /// Expects at least one method, since the renaming overload reads MethodInfo from the first
        /// entry directly. The button is not added to Properties, so it cannot be looked up by name
        /// later.
        /// </summary>
        public void AddMethodButton(List<InspectorMethod> inspectorMethods)
        {
            var methodButton = Instantiate(MethodButton, Body).GetComponent<InspectorMethodButton>();
            methodButton.Init(inspectorMethods);
            SetupGameObjectName(methodButton, MethodButton, inspectorMethods);
        }
        
        
        /// <summary>
        /// Falls back to the CLR type name when the type has no localisation entry or its
        /// current-locale text is null or empty. For example, an unlocalised type named
        /// LightWrapper shows "LightWrapper".
        /// </summary>
        public void SetWrapperNameByType(Type type)
        {
            var name = type.Name;

            // Both the entry and its text for the current locale must be present; if either is
            // missing, control drops to the fallback below.
            if (!LocalizationUtils.GetI18n(type).IsEmpty())
            {
                var readableName = LocalizationUtils.GetI18n(type).GetCurrentLocale();

                if (!string.IsNullOrEmpty(readableName))
                {
                    WrapperName.text = readableName;

                    return;
                }
            }
            
            WrapperName.text = name;
        }
        
        /// <summary>
        /// Names the clone "&lt;first property name&gt; [&lt;prefab name&gt;]", e.g. "Color
        /// [ColorField]". A null or empty list leaves the name part blank, giving " [ColorField]".
        /// </summary>
        private static void SetupGameObjectName(Component monoBehaviour, UnityEngine.Object origin, IEnumerable<InspectorProperty> inspectorProperties)
        {
            monoBehaviour.gameObject.name = $"{inspectorProperties?.FirstOrDefault()?.Name} [{origin.name}]";
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException on a repeated key, so each first property name
        /// can own only one row.
        /// </summary>
        private void SaveField(string propertyName, InspectorPropertyField field)
        {
            Properties.Add(propertyName, field);
        }
        
        /// <summary>
        /// Method-button version of the naming rule, "&lt;first method name&gt; [&lt;prefab
        /// name&gt;]". It reads the first entry without null checks, so the list must be neither
        /// null nor empty.
        /// </summary>
        private static void SetupGameObjectName(Component monoBehaviour, UnityEngine.Object origin, IEnumerable<InspectorMethod> inspectorMethods)
        {
            monoBehaviour.gameObject.name = $"{inspectorMethods.FirstOrDefault().MethodInfo.Name} [{origin.name}]";
        }
    }
}
