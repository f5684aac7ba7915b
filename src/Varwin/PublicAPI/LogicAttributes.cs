using System;

namespace Varwin.PublicAPI
{
    /// <summary>
    /// Members shown together as one block in the logic editor.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    public class VariableGroupAttribute : Attribute
    {
        public string GroupName { get; }

        public VariableGroupAttribute(string groupName)
        {
            GroupName = groupName;
        }
    }

    /// <summary>
    /// A parameter whose values come from the named value list (an enumeration of the type).
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property)]
    public class UseValueListAttribute : Attribute
    {
        public string ValueListName { get; }

        public UseValueListAttribute(string valueListName)
        {
            ValueListName = valueListName;
        }
    }

    /// <summary>
    /// A property that the logic editor offers no getter block for.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class IgnoreLogicEditorGetterAttribute : Attribute
    {
    }

    /// <summary>
    /// The member's name as the logic sees it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method | AttributeTargets.Event)]
    public class FullNameAttribute : Attribute
    {
        public string Name { get; }

        public FullNameAttribute(string name)
        {
            Name = name;
        }
    }

    /// <summary>
    /// A property whose value is saved with the object and restored when it is spawned.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class EvvavoSerializableAttribute : Attribute
    {
    }
}
