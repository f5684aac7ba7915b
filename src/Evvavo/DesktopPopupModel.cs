/*
 * A plain serializable record of one popup: the prefab to instantiate, a title, description text
 * and up to three button titles, each with an optional action. Only DesktopPopupManager builds it
 * here, after choosing the prefab from its PopupType map.
 */
using UnityEngine;
using Object = UnityEngine.Object;

namespace Evvavo
{
    [System.Serializable]
    public class DesktopPopupModel
    {
        public string Title;
        public string Description;
        public string OkButtonTitle;
        public string CancelButtonTitle;
        public string SecondButtonTitle;
        public System.Action OkButtonAction;
        public System.Action CancelButtonAction;
        public System.Action SecondButtonAction;

        public GameObject Prefab;

        /// <summary>
        /// Parameter order is ok, cancel, second, so positional callers must match it. Only the OK
        /// title has a non-null default, "OK".
        /// </summary>
        public DesktopPopupModel(GameObject prefab, string title, string description, string okButton = "OK", System.Action okButtonAction = null, string cancelButton = null, System.Action cancelButtonAction = null, string secondButton = null, System.Action secondButtonAction = null)
        {
            Prefab = prefab;
            Title = title;
            Description = description;
            OkButtonTitle = okButton;
            CancelButtonTitle = cancelButton;
            OkButtonAction = okButtonAction;
            CancelButtonAction = cancelButtonAction;
            SecondButtonTitle = secondButton;
            SecondButtonAction = secondButtonAction;
        }
    }
}
