/*
 * Uses reflection to collect what the inspector shows for one object. It takes each distinct
 * component that the object's wrapper holds in a field or readable property. On each one, readable
 * and writable non-indexed properties marked EvvavoInspector become InspectorProperty entries
 * keyed by their Name. Marked parameterless methods become InspectorMethod entries keyed by member
 * name, "__", then method name. InspectorComponentsTypes records each component type that added an
 * entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Evvavo.Core;
using UnityEngine;
using Varwin;
using Varwin.Public;

namespace Evvavo
{
    /// <summary>
    /// What the inspector shows of one object: the properties and methods marked
    /// EvvavoInspector on the components that its wrapper reaches, under the wrapper's names.
    /// </summary>
    public class InspectorController
    {
        /// <summary>
        /// Both public and non-public instance members are searched; static members are never
        /// considered.
        /// </summary>
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public readonly HashSet<Type> InspectorComponentsTypes = new HashSet<Type>();
        public readonly Dictionary<string, InspectorProperty> InspectorProperties = new Dictionary<string, InspectorProperty>();
        public readonly Dictionary<string, InspectorMethod> InspectorMethods = new Dictionary<string, InspectorMethod>();
        public readonly Dictionary<string, I18n> PropertyLocalizations = new Dictionary<string, I18n>();

        public InspectorController(ObjectController controller)
        {
            foreach (ComponentReference reference in GetComponentReferences(controller.Wrapper))
            {
                Type type = reference.Type;
                foreach (PropertyInfo propertyInfo in type.GetProperties(Members))
                {
                    var attribute = propertyInfo.FastGetCustomAttribute<EvvavoInspectorAttribute>(true);
                    // Skips unmarked, read-only, write-only and indexer properties, since the
                    // inspector must both read and set a single value.
                    if (attribute == null || !propertyInfo.CanRead || !propertyInfo.CanWrite || propertyInfo.GetIndexParameters().Length > 0)
                    {
                        continue;
                    }

                    var property = new InspectorProperty(reference, propertyInfo) { LocalizedName = attribute.LocalizedNames };
                    // GetInspectorPropertyData stores the data in the controller's cache, so
                    // building this class fills that cache;
                    // ObjectController.GetInspectorPropertiesData relies on this.
                    property.Data = controller.GetInspectorPropertyData(property.Name);
                    // If a later property has the same Name, it overwrites the earlier entry.
                    InspectorProperties[property.Name] = property;
                    PropertyLocalizations[property.Name] = attribute.LocalizedNames;
                    InspectorComponentsTypes.Add(type);
                }

                foreach (MethodInfo methodInfo in type.GetMethods(Members))
                {
                    var attribute = methodInfo.FastGetCustomAttribute<EvvavoInspectorAttribute>(true);
                    // Only parameterless methods are taken, because they can be invoked with no
                    // input.
                    if (attribute != null && methodInfo.GetParameters().Length == 0)
                    {
                        // For example, a wrapper member named light with a method Toggle gives the
                        // key light__Toggle.
                        InspectorMethods[$"{reference.Name}__{methodInfo.Name}"] = new InspectorMethod(reference, methodInfo, attribute.LocalizedNames);
                        InspectorComponentsTypes.Add(type);
                    }
                }
            }
        }

        /// <summary>
        /// The components in the wrapper's fields and properties, each once, named by the member.
        /// </summary>
        public static List<ComponentReference> GetComponentReferences(Wrapper wrapper)
        {
            var references = new List<ComponentReference>();
            // A null wrapper gives an empty list rather than an exception.
            if (wrapper == null)
            {
                return references;
            }

            // Takes fields of any declaring type, then readable non-indexed properties not
            // declared on Wrapper itself; getters are deferred, so only Component-typed members
            // are read.
            IEnumerable<(string Name, Func<object> Get, Type Type)> members = wrapper.GetType().GetFields(Members).Select(x => (x.Name, (Func<object>) (() => x.GetValue(wrapper)), x.FieldType))
                .Concat(wrapper.GetType().GetProperties(Members).Where(x => x.DeclaringType != typeof(Wrapper) && x.CanRead && x.GetIndexParameters().Length == 0)
                    .Select(x => (x.Name, (Func<object>) (() => x.GetValue(wrapper)), x.PropertyType)));
            foreach ((string name, Func<object> get, Type type) in members)
            {
                // The value must be a live Unity object, since the bool check rejects destroyed
                // ones, and not yet listed; as fields come first, the earliest member name wins
                // for a shared component.
                if (typeof(Component).IsAssignableFrom(type) && get() is Component component && component && references.All(x => x.Component != component))
                {
                    references.Add(new ComponentReference { Name = name, Component = component });
                }
            }

            return references;
        }
    }
}
