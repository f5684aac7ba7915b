using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Evvavo.Data;
using Evvavo.Models.Data;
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
        public bool ActiveSelf => gameObject.activeSelf;
        public bool IsDeleted { get; private set; }

        /// <summary>
        /// Inspector values and resources set on the object, by property name; a respawn sets them
        /// again.
        /// </summary>
        public Dictionary<string, object> InspectorValues { get; } = new Dictionary<string, object>();
        public Dictionary<string, string> Resources { get; } = new Dictionary<string, string>();

        public event Action EditorSelected;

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

        /// <summary>
        /// The value of an inspector property named "ComponentName__PropertyName".
        /// </summary>
        public object GetRawValue(string name)
        {
            (Component component, PropertyInfo property) = FindProperty(name);
            return property.GetValue(component);
        }

        public object GetArrayRawValue(string name, int index)
        {
            return GetRawValue(name) is IList list && index >= 0 && index < list.Count ? list[index] : null;
        }

        public void SetInspectorPropertyValue(string name, object value, bool isResource)
        {
            (Component component, PropertyInfo property) = FindProperty(name);
            property.SetValue(component, value == null || property.PropertyType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, property.PropertyType));
            InspectorValues[name] = property.GetValue(component);
        }

        public void SetArrayFromInspector(string name, object value, int index)
        {
            var list = (IList) GetRawValue(name);
            list[index] = value;
            InspectorValues[name] = list;
        }

        /// <summary>
        /// Appends a default item to the list property and returns the list.
        /// </summary>
        public IEnumerable AddItemToCollection(string name)
        {
            var list = (IList) GetRawValue(name);
            Type itemType = list.GetType().IsArray ? list.GetType().GetElementType() : list.GetType().GetGenericArguments()[0];
            return AddItemToCollection(name, itemType.IsValueType ? Activator.CreateInstance(itemType) : null, list.Count);
        }

        public IEnumerable AddItemToCollection(string name, object value, int index)
        {
            var list = (IList) GetRawValue(name);
            list.Insert(index, value);
            InspectorValues[name] = list;
            return list;
        }

        public void RemoveItemFromCollection(string name, int index)
        {
            var list = (IList) GetRawValue(name);
            list.RemoveAt(index);
            InspectorValues[name] = list;
        }

        /// <summary>
        /// Sets a resource property by the resource's guid; null clears it.
        /// </summary>
        public void SetResource(string name, string guid)
        {
            if (guid == null)
            {
                Resources.Remove(name);
            }
            else
            {
                Resources[name] = guid;
            }
        }

        private (Component, PropertyInfo) FindProperty(string name)
        {
            int split = name.IndexOf("__", StringComparison.Ordinal);
            string componentName = name.Substring(0, split);
            string propertyName = name.Substring(split + 2);
            Component component = gameObject.GetComponent<VarwinObjectDescriptor>()?.Components.FirstOrDefault(x => x.Name == componentName)?.Component
                                  ?? Wrapper?.GetType().GetProperty(componentName)?.GetValue(Wrapper) as Component;
            PropertyInfo property = component?.GetType().GetProperty(propertyName) ?? throw new ArgumentException($"No inspector property {name} on {Name}");
            return (component, property);
        }
    }
}
