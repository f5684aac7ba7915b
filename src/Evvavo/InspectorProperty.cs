/*
 * Describes one reflected component property for the inspector. It holds the property type, a name
 * unique per component, several optional attributes read from the PropertyInfo, and whether the
 * property refers to a resource. Everything except ComponentReference, LocalizedName and Data is
 * fixed in the constructor. InspectorPropertyInfo later uses Name to read the live value from an
 * object controller.
 */
using System.Reflection;
using Evvavo.Core;
using Varwin.Public;
using Evvavo.Types;

namespace Evvavo
{
    public class InspectorProperty
    {
        public string Name { get; }
        public string PropertyInfoName { get; }
        public readonly System.Type PropertyType;
        public ComponentReference ComponentReference;
        public I18n LocalizedName;
        public InspectorPropertyData Data;
        public readonly bool IsResource;
        public readonly EvvavoTextAreaAttribute TextAreaAttribute;
        public readonly EvvavoInspectorRangeAttribute InspectorRangeAttribute;
        public readonly System.ObsoleteAttribute ObsoleteAttribute;
        public readonly WarningTooltipAttribute WarningTooltipAttribute;

        public InspectorProperty(ComponentReference reference, PropertyInfo propertyInfo)
        {
            PropertyType = propertyInfo.PropertyType;
            // Joins the reference name and property name with a double underscore; for example,
            // "Light" and "Intensity" give "Light__Intensity". This is the key used for raw value
            // lookups.
            Name = $"{reference.Name}__{propertyInfo.Name}";
            PropertyInfoName = propertyInfo.Name;
            ComponentReference = reference;
            // Each attribute is looked up with inheritance enabled.
            TextAreaAttribute = propertyInfo.FastGetCustomAttribute<EvvavoTextAreaAttribute>(true);
            InspectorRangeAttribute = propertyInfo.FastGetCustomAttribute<EvvavoInspectorRangeAttribute>(true);
            ObsoleteAttribute = propertyInfo.FastGetCustomAttribute<System.ObsoleteAttribute>(true);
            WarningTooltipAttribute = propertyInfo.FastGetCustomAttribute<WarningTooltipAttribute>(true);
            // For a collection, the item type decides, so a list of resources counts as a resource
            // property.
            IsResource = PropertiesConverter.IsCollection(PropertyType)
                ? PropertiesConverter.GetCollectionItemType(PropertyType).IsResource()
                : PropertyType.IsResource();
        }

        /// <summary>
        /// Recomputed from the property type on every read rather than cached.
        /// </summary>
        public bool OnDemand => PropertyType.IsInspectorResourceOnDemand();
    }
}
