/*
 * Builds the editor's attribute inspector panel for the current selection. When the editor
 * controller reports a new selection, the manager hides open windows, moves its refresh hooks from
 * the old objects to the new ones, and rebuilds the panel. A rebuild finds the component types
 * shared by all selected objects through cached inspector controllers, clones one wrapper from a
 * template for each type, and turns each property-name group and each method-name group into one
 * field or button that is bound to every selected object. Built fields are indexed by property
 * name for later lookup, and the controller cache is emptied when the scene is cleared.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Evvavo.DesktopEditor.UI;
using Evvavo.Types;
using Object = UnityEngine.Object;

namespace Evvavo.DesktopEditor
{
    public class EditorAttributeInspectorManager : MonoBehaviour
    {
        /// <summary>
        /// Set by the first instance to wake; later instances leave it unchanged.
        /// </summary>
        public static EditorAttributeInspectorManager Instance;
        /// <summary>
        /// Property types listed here get a resource picker field instead of a generic one.
        /// </summary>
        private static readonly HashSet<Type> ResourceTypes = new HashSet<Type>
        {
            typeof(Texture), 
            typeof(TextureOnDemand),
            typeof(Sprite),
            typeof(SpriteOnDemand), 
            typeof(AudioClip),
            typeof(AudioClipOnDemand),
            typeof(TextAsset),
            typeof(EvvavoVideoClip),
            typeof(VideoOnDemand),
            typeof(GameObject)
        };
        
        [SerializeField] private EditorController _editorController;
        /// <summary>
        /// Template for the per-component wrappers. Clones are created under its parent and
        /// activated, and only clones are added to the tracked set.
        /// </summary>
        [SerializeField] private UI.AttributeInspector WrapperRoot;

        /// <summary>
        /// Inspector controllers are cached per object and dropped only when the scene is cleared.
        /// </summary>
        private readonly Dictionary<ObjectController, InspectorController> _inspectors = new Dictionary<ObjectController, InspectorController>();

        /// <summary>
        /// Wrappers built by the current redraw; ClearAttributeInspector destroys them at the start
        /// of the next one.
        /// </summary>
        private readonly HashSet<UI.AttributeInspector> _wrappers = new HashSet<UI.AttributeInspector>();
        /// <summary>
        /// Keys are property names; a duplicate name within one redraw makes Add throw, which the
        /// per-group catch logs.
        /// </summary>
        private readonly Dictionary<string, InspectorPropertyField> _nameToProperty = new Dictionary<string, InspectorPropertyField>();
        /// <summary>
        /// The selection list as received from the editor. Its reference is compared on each
        /// change, and its objects are the ones hooked for refresh events.
        /// </summary>
        private List<ObjectController> _controllers;

        /// <summary>
        /// Clones and layout rebuilds use the template's parent, so the wrappers sit beside the
        /// template.
        /// </summary>
        private Transform WrapperRootParent => WrapperRoot.transform.parent;

        private void Awake()
        {
            // Unity's object truth test treats a destroyed instance like null, so a destroyed
            // manager's slot is taken over.
            if (!Instance)
            {
                Instance = this;
            }
        }

        private void OnEnable()
        {
            // The hooks exist only while the manager is enabled, so a disabled manager neither
            // rebuilds on selection change nor drops its cache on scene clear.
            _editorController.SelectedObjectsChanged += UpdateDrawAttributeInspector;
            
            ProjectData.SceneCleared += ClearInspectors;
        }

        private void OnDisable()
        {
            _editorController.SelectedObjectsChanged -= UpdateDrawAttributeInspector;
            
            ProjectData.SceneCleared -= ClearInspectors;
        }

        private void UpdateDrawAttributeInspector(List<ObjectController> obj)
        {
            // Any selection change hides every open window before the inspector is rebuilt.
            foreach (BaseWindow window in BaseWindow.AllWindows)
            {
                window.HideWindow();
            }
            UpdateAttributeInspector(obj);
        }
        
        /// <summary>
        /// Keeps the refresh subscriptions in step with the selection, then draws once. Later
        /// redraws come from the objects' own refresh events.
        /// </summary>
        private void UpdateAttributeInspector(List<ObjectController> controllers)
        {
            // Compares list references, so the same list instance is skipped even if its contents
            // changed.
            if (Equals(_controllers, controllers))
            {
                return;
            }

            // Unhooks the old selection before storing the new one so removed objects no longer
            // trigger redraws.
            if (_controllers != null)
            {
                foreach (ObjectController controller in _controllers)
                {
                    if (controller != null)
                        controller.InspectorRefreshed -= TryRedrawAttributeInspector;
                }  
            }
            
            // The caller's list is stored as is, not copied, which is why the reference check
            // above works.
            _controllers = controllers;
            
            // A null or empty selection clears the inspector and leaves no refresh hooks.
            if (_controllers == null || _controllers.Count == 0)
            {
                ClearAttributeInspector();
                return;
            }
            
            // Each object's refresh event triggers a full redraw, so a change on any one selected
            // object rebuilds every wrapper.
            foreach (ObjectController controller in _controllers)
            {
                if (controller != null)
                    controller.InspectorRefreshed += TryRedrawAttributeInspector;
            }  
            TryRedrawAttributeInspector();
        }

        /// <summary>
        /// Any exception in the rebuild is logged. When the redraw throws, the late layout pass is
        /// not started.
        /// </summary>
        private void TryRedrawAttributeInspector()
        {
            try
            {
                RedrawAttributeInspector();
                // Layout is rebuilt again at the end of the frame, after the new UI elements have
                // been sized.
                StartCoroutine(LateUIRedraw());
            }
            catch (Exception e)
            {
                Debug.LogError($"Can't draw inspector\n{e}");
            }
        }

        private IEnumerator LateUIRedraw()
        {
            yield return new WaitForEndOfFrame();
            // Runs one frame after the redraw, once the new children have sizes to lay out.
            UiUtils.RebuildLayouts(gameObject, true);
        }

        private void ClearAttributeInspector()
        {
            foreach (UI.AttributeInspector wrapper in _wrappers)
            {
                // Destroyed immediately so old wrappers are gone before new ones are made in the
                // same frame.
                DestroyImmediate(wrapper.gameObject);
            }
            _wrappers.Clear();
            _nameToProperty.Clear();
        }
        
        /// <summary>
        /// Each call rebuilds the panel from scratch: old wrappers and the name index are cleared,
        /// then at most one wrapper is made for each component type that can be shown.
        /// </summary>
        public void RedrawAttributeInspector()
        {
            ClearAttributeInspector();

            // Only components present on every selected object are shown, and their properties
            // from all selected objects are grouped together.
            Dictionary<Type, InspectorPropertyMethodData> data = GetCommonAttributes();

            // GetCommonAttributes returns null when the selected objects share no component type,
            // which leaves the panel empty.
            if (data == null || data.Count == 0)
            {
                return;
            }

            foreach ((Type componentType, InspectorPropertyMethodData propertyMethodData) in data)
            {
                // Избегаем устаревших компонентов
                ObsoleteAttribute[] obsoleteAttributes = componentType.GetCustomAttributes<ObsoleteAttribute>(true).ToArray();
                // Component types marked obsolete, directly or through inheritance, get no
                // wrapper.
                if (obsoleteAttributes != null && obsoleteAttributes.Length > 0)
                {
                    continue;
                }
                
                // A component type with no properties and no methods on any selected object gets
                // no wrapper.
                if (propertyMethodData.InspectorMethods.Count == 0 && propertyMethodData.InspectorProperties.Count == 0)
                {
                    continue;
                }
                
                UI.AttributeInspector wrapper = CreateAttributeInspectorForComponent(componentType);
                _wrappers.Add(wrapper);

                // Grouping by property name puts the same property from each selected object into
                // one group. For example, with three selected objects sharing a component, each
                // group holds three entries, and one field edits all three values.
                IEnumerable<IGrouping<string, InspectorProperty>> propertyGroups =
                    propertyMethodData.InspectorProperties.GroupBy(x => x.PropertyInfoName);
                foreach (IGrouping<string, InspectorProperty> group in propertyGroups)
                {
                    try
                    {
                        // The first entry's type decides the field kind for the whole group.
                        var groupType = group.First().PropertyType;

                        // A collection is shown only if its item type is an inspector type.
                        if (PropertiesConverter.IsCollection(groupType))
                        {
                            groupType = PropertiesConverter.GetCollectionItemType(groupType);
                        }
   
                        if (groupType.IsInspectorType())
                        {
                            // The field builder returns null for obsolete or unsupported
                            // properties. In that case the name is still indexed, with a null
                            // value.
                            InspectorPropertyField field = CreateInspectorProperty(group.ToList(), wrapper);

                            // The index key comes from the first entry. Groups with a null or
                            // empty name are not indexed.
                            string name = group.FirstOrDefault()?.Name;
                            if (!string.IsNullOrEmpty(name))
                            {
                                _nameToProperty.Add(name, field);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // A failing property is logged and skipped so the rest of the component
                        // still draws.
                        InspectorProperty property = group.ToList().FirstOrDefault();
                        string propertyName = property?.PropertyInfoName ?? "<unknown>";
                        string propertyId = property?.Name ?? string.Empty;
                        // Builds a log label from the property name, the group key and the
                        // property's own name.
                        string fullProperty = $"\"{propertyName}\" ({group.Key}; \"{propertyId}\")";
                        Debug.LogError($"Can't create property field for {fullProperty}\n{e}");
                    }
                }

                // Methods are grouped by method name, so one button covers the same method on
                // every selected object.
                IEnumerable<IGrouping<string, InspectorMethod>> methodGroups =
                    propertyMethodData.InspectorMethods.GroupBy(x => x.MethodInfo.Name);
                foreach (IGrouping<string, InspectorMethod> group in methodGroups)
                {
                    try
                    {
                        CreateInspectorMethod(group.ToList(), wrapper);
                    }
                    catch (Exception e)
                    {
                        Debug.LogError($"Can't create method button for \"{group.Key}\"\n{e}");
                    }
                }
                
                // Remove wrapper if it's empty
                try
                {
                    // A wrapper with no fields or buttons is removed from the tracked set.
                    if (wrapper.Body.childCount == 0)
                    {
                        // Removing the wrapper from the set first means the next
                        // ClearAttributeInspector will not try to destroy it again. Destroy itself
                        // takes effect only later in the frame.
                        _wrappers.Remove(wrapper);
                        Destroy(wrapper.gameObject);
                    }
                }
                catch (Exception) { }
            }

            // One layout pass after all wrappers are built, rather than one per field.
            UiUtils.RebuildLayouts(WrapperRootParent);
        }

        public void ForceRebuildLayout()
        {
            UiUtils.RebuildLayouts(WrapperRootParent, true);
        }
        
        /// <summary>
        /// Expects _controllers to hold at least one object; UpdateAttributeInspector redraws only
        /// after checking this. For example, if object A has component types {X, Y} and B has {Y,
        /// Z}, the set starts as {X, Y} and becomes {Y}, so only Y's members are gathered.
        /// </summary>
        private Dictionary<Type, InspectorPropertyMethodData> GetCommonAttributes()
        {
            var commonComponents = new HashSet<Type>();

            // Starts from the first object's component types and intersects with each object; an
            // empty result means nothing is shown.
            foreach (Type type in GetInspectorFor(_controllers.First()).InspectorComponentsTypes)
            {
                commonComponents.Add(type);
            }

            // The loop also visits the first object again; intersecting a set with itself leaves
            // it unchanged.
            foreach (ObjectController controller in _controllers)
            {
                commonComponents.IntersectWith(GetInspectorFor(controller).InspectorComponentsTypes);
            }

            if (commonComponents.Count == 0)
            {
                return null;
            }

            var allControllerProperties = new List<InspectorProperty>();
            var allControllerMethods = new List<InspectorMethod>();

            // The properties and methods of every selected object are collected into flat lists,
            // so each entry still points to its own object's component.
            foreach (ObjectController controller in _controllers)
            {
                InspectorController inspectorController = GetInspectorFor(controller);
                // Keeps only members of the common component types, so an object's extra
                // components add no fields.
                IEnumerable<InspectorProperty> controllerProperties = inspectorController.InspectorProperties.Values.Where(x => commonComponents.Contains(x.ComponentReference.Type));
                IEnumerable<InspectorMethod> controllerMethods = inspectorController.InspectorMethods.Values.Where(x => commonComponents.Contains(x.ComponentReference.Type));

                allControllerProperties.AddRange(controllerProperties.ToList());
                allControllerMethods.AddRange(controllerMethods.ToList());
            }

            // Keys are the common types. Each value holds that type's properties and methods from
            // all selected objects, ready for grouping by name.
            Dictionary<Type, InspectorPropertyMethodData> dictionaryTypePropertyHashSetMethod = 
                commonComponents.ToDictionary(type => type, 
                    type => new InspectorPropertyMethodData()
                    {
                        InspectorProperties = allControllerProperties.Where(x => x.ComponentReference.Type == type).ToList(),
                        InspectorMethods = allControllerMethods.Where(x => x.ComponentReference.Type == type).ToList()
                    });
            
            return dictionaryTypePropertyHashSetMethod;
        }
        
        private AttributeInspector CreateAttributeInspectorForComponent(Type componentType)
        {
            // Cloned under the template's parent, then activated, because the template itself can
            // be inactive.
            AttributeInspector inspector = Instantiate(WrapperRoot, WrapperRootParent);
            inspector.gameObject.SetActive(true);
            inspector.SetWrapperNameByType(componentType);
            return inspector;
        }

        /// <summary>
        /// Holds the properties and methods gathered for one component type across the selection.
        /// </summary>
        private class InspectorPropertyMethodData
        {
            public List<InspectorProperty> InspectorProperties;
            public List<InspectorMethod> InspectorMethods;
        }
        
        /// <summary>
        /// The field kind comes from the first property's declared type. The range and text-area
        /// attributes are read from that entry alone.
        /// </summary>
        private InspectorPropertyField CreateInspectorProperty(List<InspectorProperty> properties, AttributeInspector attributeInspector)
        {
            InspectorProperty firstProperty = properties[0];
            
            Type propertyType = firstProperty.PropertyType;
            bool isObsolete = firstProperty.ObsoleteAttribute != null;
            EvvavoInspectorRangeAttribute attribute = firstProperty.InspectorRangeAttribute;
            
            // Obsolete properties produce no field and a null result.
            if (isObsolete)
            {
                return null;
            }
            
            // Case order matters: string and the resource types also match later checks such as
            // IEnumerable, so they must be tested first.
            switch (propertyType)
            {
                case Type t when t == typeof(bool):
                    return attributeInspector.AddBoolField(properties, _controllers);
                
                // Numeric types get a range field when a range attribute is present, using its
                // bounds (for example MinValue 0 and MaxValue 10); otherwise they get a plain text
                // field.
                case Type t when t == typeof(byte) ||
                                 t == typeof(sbyte) ||
                                 t == typeof(short) ||
                                 t == typeof(ushort) ||
                                 t == typeof(int) || 
                                 t == typeof(uint) || 
                                 t == typeof(long) ||
                                 t == typeof(ulong) ||
                                 t == typeof(float) || 
                                 t == typeof(double) ||
                                 t == typeof(decimal):
                    
                    if (attribute != null)
                    {
                        return attributeInspector.AddRangeField(properties, _controllers, attribute.MinValue, attribute.MaxValue);
                    }
                    
                    return attributeInspector.AddTextField(properties, _controllers);

                case Type t when t == typeof(string):
                    if (firstProperty.TextAreaAttribute != null)
                    {
                        return attributeInspector.AddTextAreaField(properties, _controllers);
                    }
                    return attributeInspector.AddTextField(properties, _controllers);

                // Integer vectors share the same two- and three-component fields as float vectors.
                case Type t when t == typeof(Vector2) || t == typeof(Vector2Int):
                    return attributeInspector.AddVector2Field(properties, _controllers);
                
                case Type t when t == typeof(Vector3) || t == typeof(Vector3Int):
                    return attributeInspector.AddVector3Field(properties, _controllers);

                // The case matches any non-null type; the guard alone decides whether this is a
                // resource field.
                case not null when IsResourceType(propertyType):
                    return attributeInspector.AddResourceField(properties, _controllers);

                case Type t when t == typeof(Color):
                    return attributeInspector.AddColorField(properties, _controllers);
                
                // Catches lists, arrays and other enumerables that no earlier case has claimed.
                case Type t when t.ImplementsInterface<IEnumerable>():
                    return attributeInspector.AddArrayField(properties, _controllers);
                    
                // Only enums whose direct base is Enum match here.
                case Type t when t.BaseType == typeof(Enum):
                    return attributeInspector.AddEnumField(properties, _controllers);                    
                // Types that match no case get no field, and the caller indexes a null entry under
                // the name.
                default:
                    return null;
            }
        }

        private static void CreateInspectorMethod(List<InspectorMethod> methods, AttributeInspector attributeInspector)
        {
            // The whole name group is passed, so the button can reach the method on every selected
            // object.
            attributeInspector.AddMethodButton(methods);
        }

        /// <summary>
        /// The type must match exactly. A derived type such as Texture2D is not in the set and
        /// falls through to the later cases.
        /// </summary>
        private static bool IsResourceType(Type type)
        {
            return ResourceTypes.Contains(type);
        }
        
        public I18n GetPropertyLocalization(ObjectController objectController, string propertyName)
        {
            // Builds or reuses the object's inspector controller, then returns the default value
            // when no localization exists for the name.
            return GetInspectorFor(objectController).PropertyLocalizations.GetValueOrDefault(propertyName);
        }

        public InspectorPropertyField GetInspectorPropertyField(string componentPropertyName)
        {
            // Returns null for names not built in the latest redraw, as well as for names whose
            // stored field is null.
            return _nameToProperty.GetValueOrDefault(componentPropertyName);
        }

        /// <summary>
        /// Null controllers give null; otherwise an inspector is built once and reused until the
        /// scene is cleared.
        /// </summary>
        public InspectorController GetInspectorFor(ObjectController controller)
        {
            if (controller == null)
            {
                return null;
            }

            if (_inspectors.TryGetValue(controller, out InspectorController inspector))
            {
                return inspector;
            }

            var newInspector = new InspectorController(controller);
            _inspectors.Add(controller, newInspector);
            return newInspector;
        }
        
        private void ClearInspectors()
        {
            // Drops only the cached controllers. The current wrappers, the name index and the
            // selection hooks stay until the next redraw.
            _inspectors.Clear();
        }
    }
}
