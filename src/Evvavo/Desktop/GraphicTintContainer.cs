using System;
using UnityEngine.UI;

namespace Evvavo.Desktop
{
    /// <summary>
    /// A graphic of an AdvancedButton and the colours it takes in each state.
    /// </summary>
    [Serializable]
    public class GraphicTintContainer
    {
        public Graphic TargetGraphic;
        public ColorBlock ColorBlock;
    }
}
