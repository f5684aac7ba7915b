/*
 * Inspector row for a property that references a resource, showing the resource's localized name
 * and a button that opens ResourceWindow filtered by the property's resource type. A value can be
 * a ResourceDto or a guid string. A dto given to SetFieldValue is committed at once through a
 * resource command. A guid is resolved asynchronously with GraphQLApi.GetResourceByGuid and then
 * only displayed. Guids listed in GameStateData.MissingResourcesGuids show a localized
 * missing-resource text instead.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Evvavo.Commands;
using Evvavo.Core;
using Evvavo.Data;
using Evvavo.Data.ServerData;
using Evvavo.DesktopEditor.Commands;

namespace Evvavo.DesktopEditor.UI
{
    public sealed class ResourcePropertyField : InspectorPropertyField
    {
        public Button Button;
        public TooltipHandler TooltipHandler;

        [SerializeField]
        private TextMeshProUGUI _text;

        private string _memento;

        protected override void SetFieldValue(object value)
        {
            // A null value, or the value already shown, only restores the last text, and nothing
            // is committed.
            if (value == null || PropertyValue != null && PropertyValue.Equals(value))
            {
                SetText(_memento);
                return;
            }

            foreach (InspectorPropertyInfo options in Infos)
            {
                // The baseline is the shown value cast to ResourceDto, which is null when the
                // shown value is a guid string, or else each object's own value.
                options.PreModifyValue = PropertyValue != null ? PropertyValue as ResourceDto : options.GetValue(-1);
            }

            PropertyValue = value;

            // An empty string stops here after becoming PropertyValue, with no command and no
            // lookup.
            if(PropertyValue is string stringValue) 
                if(string.IsNullOrEmpty(stringValue)) return;
            
            if (PropertyValue.GetType() == typeof(ResourceDto))
            {
                GetCommand(value, true, true).Execute();
                return;
            }

            AsyncRunner.Execute(GraphQLApi.GetResourceByGuid(PropertyValue.ToString()), GetResourceCallback);
        }

        protected override void InitCustomPropertyField()
        {
            Button.onClick.AddListener(ShowSelectionWindow);
        }

        /// <summary>
        /// Only updates the display; the index argument is not used.
        /// </summary>
        public override void ModifyPropertyCallback(object value, int index)
        {
            if (!this)
            {
                return;
            }

            bool isMissingResource = false;
            
            string guid = value is string stringGuid ? stringGuid : string.Empty;
            if (value is ResourceDto resourceDto)
            {
                guid = resourceDto.Guid;
            }

            if (!string.IsNullOrEmpty(guid))
            {
                isMissingResource = GameStateData.MissingResourcesGuids.Contains(guid);
            }

            if (isMissingResource)
            {
                // For a missing guid, PropertyValue is replaced only when the resource is in
                // LoadedResources; otherwise it keeps its earlier value.
                if(GameStateData.LoadedResources.Contains(guid)) PropertyValue = GameStateData.GetResourceData(guid);
                var text = SmartLocalization.LanguageManager.Instance.GetTextValue("INSPECTOR_MISSING_RESOURCE");
                SetText(text);
                _memento = text;
                return;
            }
            
            PropertyValue = value;
            if (PropertyValue is string)
            {
                AsyncRunner.Execute(GraphQLApi.GetResourceByGuid(PropertyValue.ToString()), GetResourceCallback);
            }
            else if (PropertyValue is ResourceDto dto)
            {
                GetResourceCallback(dto);
            }
            else
            {
                // Any other value, including null, clears the label and disables the tooltip.
                SetText("");
                _memento = "";
            }
        }

        public void ShowSelectionWindow()
        {
            ResourceWindow.Instance.Show(this, GetResourceType());
        }

        private ResourceRequestType GetResourceType()
        {
            var baseType = Infos.First().Property.PropertyType;
            // For collection elements the element type is looked up, and an unmapped type falls
            // back to ResourceRequestType.Model.
            var itemType = IsArrayMember ? PropertiesConverter.GetCollectionItemType(Infos.First().Property.PropertyType) : baseType;

            return ResourceRequestTypeEx.TypeToRequestType.TryGetValue(itemType, out ResourceRequestType requestType)
                ? requestType
                : ResourceRequestType.Model;
        }

        /// <summary>
        /// Goes through FieldValue and so SetFieldValue, which may reject the value; the label is
        /// set to the new name either way.
        /// </summary>
        public void SetProperty(ResourceDto resourceDto)
        {
            FieldValue = resourceDto;
            SetText(resourceDto?.GetLocalizedName());
        }

        /// <summary>
        /// Commits null through a resource command for every selected object and clears the label;
        /// _memento keeps its old text.
        /// </summary>
        public void DeleteValue()
        {
            foreach (InspectorPropertyInfo options in Infos)
            {
                options.PreModifyValue = PropertyValue ?? options.GetValue(-1);
            }
            
            GetCommand(null, true, true).Execute();
            SetText("");
        }

        private void SetText(string text)
        {
            if (_text)
            {
                _text.text = text;
            }

            if (TooltipHandler)
            {
                TooltipHandler.Text = text;
                // The tooltip is shown only when there is text.
                TooltipHandler.enabled = !string.IsNullOrEmpty(text);
            }
        }

        private void GetResourceCallback(ResourceDto resource)
        {
            // A null lookup result still replaces PropertyValue, but the label keeps its current
            // text.
            PropertyValue = resource;

            if (resource == null)
            {
                return;
            }

            SetText(resource.GetLocalizedName());
            _memento = resource.GetLocalizedName();
        }
    }
}
