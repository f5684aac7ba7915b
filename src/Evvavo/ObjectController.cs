using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Evvavo.Data;
using Evvavo.Data.ServerData;
using Evvavo.Models.Data;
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
        public int IdServer { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// The name the scene's logic knows the object by; unique in the scene.
        /// </summary>
        public string VariableName { get; private set; }
        public ObjectController Parent { get; private set; }
        public List<ObjectController> Children { get; } = new List<ObjectController>();
        public GameObject gameObject { get; }
        public GameObject RootGameObject => gameObject;
        public Wrapper Wrapper { get; }

        /// <summary>
        /// The parent's id; 0 at the scene's root.
        /// </summary>
        public int ParentId => Parent?.Id ?? 0;

        /// <summary>
        /// The place among its siblings (the parent's children or the scene's roots).
        /// </summary>
        public int Index { get; set; }

        public bool LockChildren { get; set; }
        public bool SelectableInEditor { get; set; } = true;
        public bool EnableInLogicEditor { get; set; } = true;
        public bool IsSceneTemplateObject { get; set; }
        public bool IsEmbedded { get; set; }
        public bool IsVirtualObject { get; set; }
        public bool IsPlayerObject { get; set; }

        /// <summary>
        /// The nearest parent that locks its children, or null.
        /// </summary>
        public ObjectController LockParent
        {
            get
            {
                ObjectController parent = Parent;
                while (parent != null && !parent.LockChildren)
                {
                    parent = parent.Parent;
                }

                return parent;
            }
        }

        public Vector3 LocalPosition => gameObject.transform.localPosition;
        public Vector3 LocalEulerAngles => gameObject.transform.localEulerAngles;
        public Vector3 LocalScale => gameObject.transform.localScale;
        public bool ActiveSelf => gameObject.activeSelf;
        public bool IsDeleted { get; private set; }

        /// <summary>
        /// Inspector values and resources set on the object, by property name; a respawn sets them
        /// again.
        /// </summary>
        public Dictionary<string, object> InspectorValues { get; } = new Dictionary<string, object>();
        public Dictionary<string, string> Resources { get; } = new Dictionary<string, string>();

        public event Action EditorSelected;
        public event Action ParentChanged;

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

        /// <summary>
        /// Unity-style test: false for a missing or deleted object.
        /// </summary>
        public static implicit operator bool(ObjectController controller) => controller != null && !controller.IsDeleted && controller.gameObject;

        public string GetLocalizedName() => Name;

        public void SetVariableName(string name) => VariableName = name;

        public void SetActive(bool active) => gameObject.SetActive(active);

        public void OnEditorSelect() => EditorSelected?.Invoke();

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

        /// <summary>
        /// No component of the object types listens to the platform mode, so there is no one to
        /// tell.
        /// </summary>
        public void ExecuteSwitchPlatformModeOnObject(PlatformMode newMode, PlatformMode oldMode)
        {
        }

        /// <summary>
        /// Moves the object under another parent (null: the scene's root) at a sibling index; a
        /// negative index appends it.
        /// </summary>
        public void SetParent(ObjectController parent, int index, bool worldPositionStays)
        {
            Parent?.Children.Remove(this);
            Reindex(GetSiblings());
            Parent = parent;
            List<ObjectController> siblings = GetSiblings();
            siblings.Insert(index < 0 || index > siblings.Count ? siblings.Count : index, this);
            Reindex(siblings);
            gameObject.transform.SetParent(parent?.gameObject.transform, worldPositionStays);
            ParentChanged?.Invoke();
        }

        /// <summary>
        /// The parent's children, or a list of the scene's roots, without this object.
        /// </summary>
        private List<ObjectController> GetSiblings()
        {
            if (Parent != null)
            {
                Parent.Children.Sort((a, b) => a.Index.CompareTo(b.Index));
                return Parent.Children;
            }

            return GameStateData.GetRootObjectsScene().Where(x => x != this).ToList();
        }

        private static void Reindex(List<ObjectController> siblings)
        {
            for (int i = 0; i < siblings.Count; i++)
            {
                siblings[i].Index = i;
            }
        }

        public Transform GetAffectedTransform() => gameObject.transform;

        public TransformDT ToLocalTransformDT() => gameObject.transform.ToTransformDT();

        public SpawnInitParams GetSpawnInitParams()
        {
            return new SpawnInitParams
            {
                IdObject = IdObject,
                IdInstance = Id,
                IdScene = ProjectData.SceneId,
                IdServer = IdServer,
                ParentId = Parent?.Id,
                Index = Index,
                Name = Name,
                VariableName = VariableName,
                LocalTransform = ToLocalTransformDT(),
                IsActive = ActiveSelf,
                LockChildren = LockChildren,
                SelectableInEditor = SelectableInEditor,
                EnableInLogicEditor = EnableInLogicEditor,
                InspectorValues = new Dictionary<string, object>(InspectorValues),
                Resources = new Dictionary<string, string>(Resources)
            };
        }

        /// <summary>
        /// The spawn parameters of this object, then of its descendants, parents before children.
        /// </summary>
        public IEnumerable<SpawnInitParams> GetDescendedSpawnInitParams() => GetDescendants().Select(x => x.GetSpawnInitParams()).ToList();

        /// <summary>
        /// This object, then its descendants in sibling order, parents before children.
        /// </summary>
        public IEnumerable<ObjectController> GetDescendants()
        {
            return new[] { this }.Concat(Children.OrderBy(x => x.Index).SelectMany(x => x.GetDescendants()));
        }

        /// <summary>
        /// Removes the object and its descendants from the scene.
        /// </summary>
        public void Delete()
        {
            if (IsDeleted)
            {
                return;
            }

            ProjectData.OnDeletingObject(this);
            foreach (ObjectController child in Children.ToList())
            {
                child.Delete();
            }

            IsDeleted = true;
            if (Parent != null)
            {
                Parent.Children.Remove(this);
            }

            GameStateData.UnregisterObject(this);
            UnityEngine.Object.Destroy(gameObject);
        }

        private readonly Dictionary<string, InspectorPropertyData> _inspectorData = new Dictionary<string, InspectorPropertyData>();
        private bool _inspectorDataComplete;

        /// <summary>
        /// Raised when the object's inspector values changed outside the inspector.
        /// </summary>
        public event Action InspectorRefreshed;

        /// <summary>
        /// Raised with the property's name and its new value (a resource's guid) when it is set.
        /// </summary>
        public event Action<string, object> PropertyValueChanged;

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
                InspectorValues[name] = converted;
                PropertyValueChanged?.Invoke(name, converted);
            }
        }

        /// <summary>
        /// Sets the guid of the resource the property shows; null clears the property.
        /// </summary>
        public void SetResource(string name, string guid)
        {
            GetInspectorPropertyData(name).PropertyValue.ResourceGuid = guid;
            if (guid == null)
            {
                Resources.Remove(name);
            }
            else
            {
                Resources[name] = guid;
            }

            PropertyValueChanged?.Invoke(name, guid);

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
                var guids = data.ResourceGuids?.Cast<object>().ToList() ?? new List<object>();
                edit(guids);
                data.ResourceGuids = guids.Select(x => x is ResourceDto resource ? resource.Guid : x as string).ToList();
                PropertyValueChanged?.Invoke(name, data.ResourceGuids);
                return data.ResourceGuids;
            }

            Type itemType = PropertiesConverter.GetCollectionItemType(property.PropertyType);
            List<object> items = ((IEnumerable) property.GetValue(component))?.Cast<object>().ToList() ?? new List<object>();
            edit(items);
            IList collection = PropertiesConverter.ToCollection(property.PropertyType, items.Select(x => ConvertInspectorValue(x ?? NewInspectorItem(itemType), itemType)));
            property.SetValue(component, collection);
            data.Value = collection;
            InspectorValues[name] = collection;
            PropertyValueChanged?.Invoke(name, collection);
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

        public bool IsResourceProperty(string name) => TryGetInspectorProperty(name, out _, out PropertyInfo property) && IsResourceProperty(property);

        /// <summary>
        /// The loaded resources that the object's resource properties show.
        /// </summary>
        public IEnumerable<ResourceDto> GetUsingResourcesData()
        {
            return GetInspectorPropertiesData().SelectMany(x => x.PropertyValue.ResourceGuids?.Cast<string>() ?? new[] { x.PropertyValue.ResourceGuid })
                .Where(x => x != null).Select(GameStateData.GetResourceData);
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
