using System;

namespace Varwin
{
    /// <summary>
    /// The type that a member typed as object or dynamic really takes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Method)]
    public class SourceTypeContainerAttribute : Attribute
    {
        public Type TargetType { get; }

        public SourceTypeContainerAttribute(Type targetType)
        {
            TargetType = targetType;
        }
    }
}
