using System;

namespace Varwin
{
    /// <summary>The kind and id of the logic block a scene method stands for.</summary>
    public class BlockAttribute : Attribute
    {
        public BlockType Type { get; }
        public string BlockId { get; }

        public BlockAttribute(BlockType type, string blockId)
        {
            Type = type;
            BlockId = blockId;
        }
    }
}
