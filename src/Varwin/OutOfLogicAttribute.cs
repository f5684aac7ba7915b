using System;

namespace Varwin
{
    /// <summary>Marks a scene variable that the logic blocks do not list.</summary>
    public class OutOfLogicAttribute : Attribute
    {
    }
}
