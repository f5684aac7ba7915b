using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Evvavo.XR
{
    /// <summary>
    /// The rig's move types and the one in use, chosen by name; an unknown name falls back to
    /// FallbackMoveType.
    /// </summary>
    public class EvvavoXRPlayerMoveTypeHandler : MonoBehaviour
    {
        public List<EvvavoXRPlayerMoveType> MoveTypes = new List<EvvavoXRPlayerMoveType>();
        public EvvavoXRPlayerMoveType FallbackMoveType;

        private EvvavoXRPlayerMoveType _moveType;

        public string MoveTypeName
        {
            get => (_moveType ? _moveType : FallbackMoveType)?.LocalizationNameKey;
            set => _moveType = MoveTypes.FirstOrDefault(moveType => moveType.LocalizationNameKey == value);
        }

        public IEnumerable<string> GetMoveTypes() => MoveTypes.Select(moveType => moveType.LocalizationNameKey);
    }
}
