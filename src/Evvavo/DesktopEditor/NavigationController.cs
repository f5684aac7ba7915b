/*
 * Moves keyboard focus among registered NavigationElements with Tab and Shift+Tab. Elements are
 * registered into a lookup by GameObject and into a per-group list sorted by Priority. Tab acts
 * only when the current EventSystem selection is a registered element, and moves to the
 * neighbouring priority in that element's group, stopping at either end. The Selectable it moves
 * to is kept as LastSelectable, which ButtonNavigationController falls back to when nothing is
 * selected. A single instance is kept as Instance, and any later instance removes itself.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Evvavo.DesktopEditor
{
    public class NavigationController : MonoBehaviour
    {
        public static NavigationController Instance { get; private set; }

        #region Fields

        /// <summary>
        /// Keyed by the element's GameObject, matching what EventSystem reports as selected.
        /// </summary>
        private readonly Dictionary<GameObject, NavigationElement> _gameObjectsToNavigationElements = new Dictionary<GameObject, NavigationElement>();
        /// <summary>
        /// Within a group, priority is the sort key and must be unique.
        /// </summary>
        private readonly Dictionary<NavigationGroup, SortedList<int, NavigationElement>> _navigationGroupsToNavigationElements = new Dictionary<NavigationGroup, SortedList<int, NavigationElement>>();

        private const bool CycleNavigation = false;
        /// <summary>
        /// Set only by Tab moves in this class, not by mouse selection.
        /// </summary>
        public Selectable LastSelectable { get; private set; }
        #endregion



        #region MonoBehaviour

        private void Awake()
        {
            if (Instance && Instance != this)
            {
                // Destroys only this component, not its GameObject.
                Destroy(this);
                return;
            }

            Instance = this;
        }
        
        private void Update()
        {
            if (!EventSystem.current)
            {
                return;
            }

            if (Input.GetKeyDown(KeyCode.Tab))
            {
                bool controlKey = Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl);
                bool altKey = Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt);
                
                // Tab combined with Ctrl or Alt is ignored.
                if (controlKey || altKey)
                {
                    return;
                }
                
                GameObject currentSelectedGameObject = EventSystem.current.currentSelectedGameObject;

                // When the selection is not a registered element, Tab does nothing here.
                if (!currentSelectedGameObject || !_gameObjectsToNavigationElements.TryGetValue(currentSelectedGameObject, out NavigationElement navigationElement))
                {
                    return;
                }

                if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
                {
                    SelectPreviousNavigationElement(navigationElement);
                    return;
                }

                SelectNextNavigationElement(navigationElement);
            }
        }

        #endregion

        #region Methods
        
        private void SelectNextNavigationElement(NavigationElement currentNavigationElement)
        {
            // The element must be registered, since its group and priority are looked up directly.
            SortedList<int, NavigationElement> navigationElements = _navigationGroupsToNavigationElements[currentNavigationElement.NavigationGroup];

            int indexDestination;

            // Position of the current priority in sorted order: with priorities 10, 20 and 30 and
            // current 20 this is index 1, so Tab selects 30 and Shift+Tab selects 10.
            int currentIndex = navigationElements.IndexOfKey(currentNavigationElement.Priority);
            
            // At the last element the destination is the element itself, so Tab reselects it
            // instead of wrapping.
            if (currentIndex == navigationElements.Keys.Count - 1)
            {
                indexDestination = navigationElements.Keys.Count - 1;
            }
            else
            {
                indexDestination = currentIndex + 1;
            }

            // LastSelectable is updated even when the target has no Selectable, in which case
            // nothing gets selected.
            LastSelectable = navigationElements.Values[indexDestination].Selectable;
            
            if (LastSelectable)
            {
                LastSelectable.Select();
            }
        }
        
        private void SelectPreviousNavigationElement(NavigationElement currentNavigationElement)
        {
            SortedList<int, NavigationElement> navigationElements = _navigationGroupsToNavigationElements[currentNavigationElement.NavigationGroup];

            int indexDestination;

            int currentIndex = navigationElements.IndexOfKey(currentNavigationElement.Priority);

            // At the first element, Shift+Tab stays on it.
            if (currentIndex == 0)
            {
                indexDestination = 0;
            }
            else
            {
                indexDestination = currentIndex - 1;
            }

            LastSelectable = navigationElements.Values[indexDestination].Selectable;
            
            if (LastSelectable)
            {
                LastSelectable.Select();
            }
        }
        
        /// <summary>
        /// Returns false when the group already holds this priority; by then the GameObject has
        /// already been added to the lookup, and registering the same GameObject twice throws from
        /// Dictionary.Add.
        /// </summary>
        public bool RegisterNavigationElement(NavigationElement navigationElement)
        {
            _gameObjectsToNavigationElements.Add(navigationElement.gameObject, navigationElement);
            
            if (!_navigationGroupsToNavigationElements.ContainsKey(navigationElement.NavigationGroup))
            {
                // Groups are created on first use.
                _navigationGroupsToNavigationElements.Add(navigationElement.NavigationGroup, new SortedList<int, NavigationElement>());
            }

            if (_navigationGroupsToNavigationElements[navigationElement.NavigationGroup].ContainsKey(navigationElement.Priority))
            {
                return false;
            }
            
            _navigationGroupsToNavigationElements[navigationElement.NavigationGroup].Add(navigationElement.Priority, navigationElement);

            return true;
        }

        /// <summary>
        /// Removal from the group is by priority alone; the result reports whether that priority
        /// was present.
        /// </summary>
        public bool UnregisterNavigationElement(NavigationElement navigationElement)
        {
            _gameObjectsToNavigationElements.Remove(navigationElement.gameObject);
            
            if (!_navigationGroupsToNavigationElements.ContainsKey(navigationElement.NavigationGroup))
            {
                _navigationGroupsToNavigationElements.Add(navigationElement.NavigationGroup, new SortedList<int, NavigationElement>());
            }

            return _navigationGroupsToNavigationElements[navigationElement.NavigationGroup].Remove(navigationElement.Priority);
        }
        
        #endregion
    }
}
