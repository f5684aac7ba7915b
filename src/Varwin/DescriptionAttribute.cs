using System;

namespace Varwin
{
    /// <summary>The logic block a scene method was made from, by its block id.</summary>
    public class DescriptionAttribute : Attribute
    {
        public string BlockId { get; }

        public DescriptionAttribute(string blockId) => BlockId = blockId;
    }
}
