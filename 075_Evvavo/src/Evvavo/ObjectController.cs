using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Evvavo.Data.ServerData;
using Evvavo.Types;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Varwin;
using Varwin.Public;

namespace Evvavo
{
    /// <summary>
    /// A spawned object of the scene: its instance id, library object, name, place in the
    /// hierarchy, GameObject and wrapper.
    /// </summary>
    public class ObjectController
    {
        public int Id { get; }
        public int IdObject { get; }
        public string Name { get; set; }
        public ObjectController Parent { get; }
        public List<ObjectController> Children { get; } = new List<ObjectController>();
        public GameObject gameObject { get; }
        public GameObject RootGameObject => gameObject;
        public Wrapper Wrapper { get; }

        public ObjectController(int id, int idObject, string name, ObjectController parent, GameObject gameObject, Wrapper wrapper)
        {
            Id = id;
            IdObject = idObject;
            Name = name;
            Parent = parent;
            this.gameObject = gameObject;
            Wrapper = wrapper;
            parent?.Children.Add(this);
        }

        public string GetLocalizedName() => Name;

        /// <summary>
        /// Tells the object's mode subscribers, inactive ones included, of the game mode change.
        /// </summary>
        public void ExecuteSwitchGameModeOnObject(GameMode newMode, GameMode oldMode)
        {
            foreach (ISwitchModeSubscriber subscriber in gameObject.GetComponentsInChildren<ISwitchModeSubscriber>(true))
            {
                // A nested object's subscribers belong to its own controller.
                if (((Component) subscriber).GetComponentInParent<VarwinObjectDescriptor>(true).gameObject == gameObject)
                {
                    subscriber.OnSwitchMode(newMode, oldMode);
                }
            }
        }

        private readonly Dictionary<string, InspectorPropertyData> _inspectorData = new Dictionary<string, InspectorPropertyData>();
        private bool _inspectorDataComplete;

        /// <summary>
        /// Raised when the object's inspector values changed outside the inspector.
        /// </summary>
        public event Action InspectorRefreshed;

        public void RefreshInspector() => InspectorRefreshed?.Invoke();

        /// <summary>
        /// The saved value of each of the object's inspector properties.
        /// </summary>
        public IEnumerable<InspectorPropertyData> GetInspectorPropertiesData()
        {
            if (!_inspectorDataComplete)
            {
                new InspectorController(this);
                _inspectorDataComplete = true;
            }

            return _inspectorData.Values.ToList();
        }

        public InspectorPropertyData GetInspectorPropertyData(string name)
        {
            if (!_inspectorData.TryGetValue(name, out InspectorPropertyData data))
            {
                data = new InspectorPropertyData { ComponentPropertyName = name };
                if (TryGetInspectorProperty(name, out Component component, out PropertyInfo property))
                {
                    if (IsResourceProperty(property))
                    {
                        data.PropertyValue.ResourceGuids = PropertiesConverter.IsCollection(property.PropertyType) ? new List<string>() : null;
                    }
                    else
                    {
                        data.PropertyValue.Value = property.GetValue(component);
                    }
                }

                _inspectorData[name] = data;
            }

            return data;
        }

        /// <summary>
        /// The property's value; for a resource property its guid, or the list of guids.
        /// </summary>
        public object GetRawValue(string name)
        {
            if (!TryGetInspectorProperty(name, out Component component, out PropertyInfo property))
            {
                return null;
            }

            InspectorPropertyValue value = GetInspectorPropertyData(name).PropertyValue;
            return !IsResourceProperty(property) ? property.GetValue(component) : (object) value.ResourceGuids ?? value.ResourceGuid;
        }

        public object GetArrayRawValue(string name, int index)
        {
            return GetRawValue(name) is IList list && index >= 0 && index < list.Count ? list[index] : null;
        }

        public void SetInspectorPropertyValue(string name, object value, bool isResource = false, bool isArray = false, int arrayIndex = -1)
        {
            if (isArray)
            {
                SetArrayFromInspector(name, value, arrayIndex);
            }
            else if (isResource)
            {
                SetResource(name, value is ResourceDto resource ? resource.Guid : value?.ToString());
            }
            else if (TryGetInspectorProperty(name, out Component component, out PropertyInfo property))
            {
                object converted = ConvertInspectorValue(value, property.PropertyType);
                property.SetValue(component, converted);
                GetInspectorPropertyData(name).PropertyValue.Value = converted;
            }
        }

        /// <summary>
        /// Sets the guid of the resource the property shows; null clears the property.
        /// </summary>
        public void SetResource(string name, string guid)
        {
            GetInspectorPropertyData(name).PropertyValue.ResourceGuid = guid;
            if (guid == null && TryGetInspectorProperty(name, out Component component, out PropertyInfo property))
            {
                property.SetValue(component, null);
            }
        }

        public void SetArrayFromInspector(string name, object value, int index)
        {
            EditInspectorCollection(name, items => items[index] = value);
        }

        /// <summary>
        /// Inserts the item at the index, or adds a new blank one at the end; returns the new list.
        /// </summary>
        public IEnumerable AddItemToCollection(string name, object value = null, int index = -1)
        {
            return EditInspectorCollection(name, items => items.Insert(index < 0 ? items.Count : index, value));
        }

        public IEnumerable RemoveItemFromCollection(string name, int index)
        {
            return EditInspectorCollection(name, items => items.RemoveAt(index));
        }

        private IEnumerable EditInspectorCollection(string name, Action<List<object>> edit)
        {
            if (!TryGetInspectorProperty(name, out Component component, out PropertyInfo property))
            {
                return null;
            }

            InspectorPropertyValue data = GetInspectorPropertyData(name).PropertyValue;
            if (IsResourceProperty(property))
            {
                var guids = new List<object>(data.ResourceGuids ?? new List<string>());
                edit(guids);
                data.ResourceGuids = guids.Select(x => x is ResourceDto resource ? resource.Guid : x as string).ToList();
                return data.ResourceGuids;
            }

            Type itemType = PropertiesConverter.GetCollectionItemType(property.PropertyType);
            List<object> items = ((IEnumerable) property.GetValue(component))?.Cast<object>().ToList() ?? new List<object>();
            edit(items);
            IList collection = PropertiesConverter.ToCollection(property.PropertyType, items.Select(x => ConvertInspectorValue(x ?? NewInspectorItem(itemType), itemType)));
            property.SetValue(component, collection);
            data.Value = collection;
            return collection;
        }

        private static object NewInspectorItem(Type itemType)
        {
            return itemType == typeof(Color) ? Color.white : itemType == typeof(string) ? string.Empty : itemType.IsValueType ? Activator.CreateInstance(itemType) : null;
        }

        private static object ConvertInspectorValue(object value, Type type)
        {
            switch (value)
            {
                case null:
                    return type.IsValueType ? Activator.CreateInstance(type) : null;
                case JToken token:
                    return token.ToObject(type);
                case Vector3 vector when type == typeof(Vector3Int):
                    return new Vector3Int(Mathf.RoundToInt(vector.x), Mathf.RoundToInt(vector.y), Mathf.RoundToInt(vector.z));
                case Vector2 vector when type == typeof(Vector2Int):
                    return new Vector2Int(Mathf.RoundToInt(vector.x), Mathf.RoundToInt(vector.y));
                case string text when type.IsEnum:
                    return Enum.Parse(type, text);
                case IConvertible _ when !type.IsInstanceOfType(value) && typeof(IConvertible).IsAssignableFrom(type):
                    return type.IsEnum ? Enum.ToObject(type, value) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
                default:
                    return value;
            }
        }

        private static bool IsResourceProperty(PropertyInfo property)
        {
            Type type = property.PropertyType;
            return (PropertiesConverter.IsCollection(type) ? PropertiesConverter.GetCollectionItemType(type) : type).IsResource();
        }

        /// <summary>
        /// Finds the property by its inspector name, the wrapper's member name of the component and
        /// the property's name joined by "__".
        /// </summary>
        private bool TryGetInspectorProperty(string name, out Component component, out PropertyInfo property)
        {
            int split = name.LastIndexOf("__", StringComparison.Ordinal);
            component = split < 0 ? null : InspectorController.GetComponentReferences(Wrapper).FirstOrDefault(x => x.Name == name.Substring(0, split))?.Component;
            property = component ? component.GetType().GetProperty(name.Substring(split + 2), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
            return property != null;
        }
    }
}
