using System;

namespace Varwin
{
    /// <summary>Marks a scene variable shown in the logic inspector: its order and block id.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class InspectAttribute : Attribute
    {
        public int Order { get; }
        public string BlockId { get; }

        public InspectAttribute(int order, string blockId)
        {
            Order = order;
            BlockId = blockId;
        }
    }
}
