/*
 * A library tile for an uploaded resource (picture, model, text, audio or video) that shows a
 * preview and, when dragged, spawns a prefab and binds the resource to it. Init picks the visual:
 * pictures and models fetch a preview texture asynchronously and turn it into a sprite, while
 * audio and video use fixed icons. On drag, a coroutine starts fetching the resource, spawns the
 * prefab and waits for the spawn point and its object controller. It then waits for the resource
 * and writes its Guid into the inspector property whose name ends with the type's suffix. The
 * resource is requested once per tile and reused afterwards.
 */
using System.Collections;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Evvavo.Core;
using Evvavo.Data;
using Evvavo.Data.ServerData;

namespace Evvavo.DesktopEditor
{
    // ReSharper disable once InconsistentNaming
    public class LibraryResourcePreview : MonoBehaviour, IBeginDragHandler, IDragHandler
    {
        /// <summary>
        /// Inspector property key under which the spawned model's collider quality is recorded,
        /// alongside the value set by reflection.
        /// </summary>
        private const string EvvavoModelQualityPropertyName = "EvvavoModel_ee6c6e9e__ColliderQuality";
        
        /// <summary>
        /// Scale for preview sprites: a 200-pixel-wide texture becomes 2 units wide.
        /// </summary>
        private const float PixelsPerUnit = 100.0f;
        public TextMeshProUGUI Text;
        public Image Image;

        [Space, SerializeField]
        private Image TypeImage = null;

        [SerializeField]
        private Sprite PictureIcon = null;

        [SerializeField]
        private Sprite ModelIcon = null;

        [SerializeField]
        private Sprite TextIcon = null;

        [SerializeField]
        private Sprite AudioIcon = null;
        
        [SerializeField]
        private Sprite VideoIcon = null;

        /// <summary>
        /// Set from the async texture callback; LoadWaitForImage polls it every frame.
        /// </summary>
        public Texture2D Texture { get; private set; } = null;

        /// <summary>
        /// Guards GetResource so that repeated drags send at most one lookup.
        /// </summary>
        private bool _resourceRequested;
        private string _resourceGuid;
        private ResourceObject _resourceObject;
        private PrefabObject _prefabObject;
        private EditorController _editorController;
        private string _jsonConfig;

        public void Init(EditorController editorController, PrefabObject prefabObject, ResourceDto resourceDto)
        {
            _editorController = editorController;
            _jsonConfig = JsonSerializer.ToJson(prefabObject);
            _prefabObject = prefabObject;

            _resourceGuid = resourceDto.Guid;
            Text.text = resourceDto.GetLocalizedName();
            gameObject.SetActive(true);

            // Transparent until a preview or icon is ready, so text resources and pictures still
            // loading show no image.
            Image.color = Color.clear;
            
            // The activeInHierarchy check covers an inactive parent, since StartCoroutine fails on
            // an object that is inactive in the hierarchy; such tiles keep a clear image.
            if ((resourceDto.IsPicture() || resourceDto.IsModel()) && gameObject.activeInHierarchy)
            {
                StartCoroutine(LoadWaitForImage(resourceDto));
            }
            else if (resourceDto.IsAudio())
            {
                Image.sprite = AudioIcon;
                Image.color = Color.white;
            }
            else if (resourceDto.IsVideo())
            {
                Image.sprite = VideoIcon;
                Image.color = Color.white;
            }

            // The small type badge is set for every resource, and is null for types not
            // recognised.
            TypeImage.sprite = GetTypeImageIcon(resourceDto);
        }

        private IEnumerator LoadWaitForImage(ResourceDto resourceDto)
        {
            RequestTexture(resourceDto);

            // Unity's bool conversion treats a null or destroyed texture as false, so the loop
            // ends only after the callback has stored a live texture.
            while (!Texture)
            {
                yield return null;
            }

            CreateSprite(Texture);
        }

        private void CreateSprite(Texture2D texture)
        {
            // The sprite covers the whole texture, with its pivot at the bottom-left corner.
            Sprite sprite = Sprite.Create(
                                          texture,
                                          new Rect(
                                                   0f,
                                                   0f,
                                                   texture.width,
                                                   texture.height
                                                  ),
                                          Vector2.zero,
                                          PixelsPerUnit
                                         );

            Image.sprite = sprite;
            Image.color = Color.white;
        }

        private void RequestTexture(ResourceDto resource)
        {
            // The preview URL is the API host with the resource's Preview path appended.
            AsyncRunner.Execute(
                                new RequestTexture(Settings.Instance.ApiHost + resource.Preview),
                                arg => { Texture = arg; }
                               );
        }

        public void OnBeginDrag(PointerEventData eventData)
        {

        }

        public void OnDrag(PointerEventData eventData)
        {
            // Every drag event that passes this check starts another SpawnObject coroutine.
            if (EditorCanvasEventSystem.IsPointerOverUI || EditorSpawnManager.IsSpawnBlocked) return;

            StartCoroutine(SpawnObject());
        }

        private IEnumerator SpawnObject()
        {
            // Starts the lookup before spawning so that it runs while the prefab is being placed.
            if (ReferenceEquals(_resourceObject, null)) GetResource();

            _editorController.SpawnNewObject(_prefabObject);
            ObjectSpawnPointOverride spawner = _editorController.SpawnManager.ObjectPlacer.SpawnPoint;

            // The spawn point may appear some frames after SpawnNewObject, so it is read again
            // each frame.
            while (!spawner)
            {
                yield return null;
                spawner = _editorController.SpawnManager.ObjectPlacer.SpawnPoint;
            }

            // Waits for the controller. If the spawn point is destroyed in the meantime, the
            // coroutine stops without binding anything.
            while (!spawner || ReferenceEquals(spawner.ObjectController, null))
            {
                if (!spawner)
                {
                    yield break;
                }

                yield return null;
            }

            var evvavoObject = spawner.ObjectController.gameObject.GetComponentInChildren<Varwin.Public.VarwinObject>();
            // IsLoading is non-public, so it is set by reflection and skipped if the property is
            // absent.
            var isLoadingProperty = evvavoObject.GetType().GetProperty("IsLoading", BindingFlags.NonPublic | BindingFlags.Instance);
            isLoadingProperty?.SetValue(evvavoObject, true);

            // Holds here until GetResource or its callbacks have stored the resource.
            yield return new WaitUntil(() => !ReferenceEquals(_resourceObject, null));

            string propertyName = null;
            
            // Each type binds to the first inspector property ending with its suffix; for example,
            // a picture uses the one ending in _Sprite. Text matches no branch and leaves
            // propertyName null, so nothing is bound.
            if (_resourceObject.Data.IsPicture())
            {
                propertyName = GetPropertyName(spawner.ObjectController, "_Sprite");
            }
            else if (_resourceObject.Data.IsModel())
            {
                // For models, collider quality is forced to the enum member named Medium, both on
                // the object by reflection and in the inspector data.
                var colliderProperty = evvavoObject.GetType().GetProperty("ColliderQuality", BindingFlags.NonPublic | BindingFlags.Instance);

                if (colliderProperty != null)
                {
                    object value = System.Enum.Parse(colliderProperty.PropertyType, "Medium");
                    colliderProperty.SetValue(evvavoObject, value);
                    spawner.ObjectController.SetInspectorPropertyValue(EvvavoModelQualityPropertyName, value);
                }
                
                propertyName = GetPropertyName(spawner.ObjectController, "_GameObject");
            }
            else if (_resourceObject.Data.IsAudio())
            {
                propertyName = GetPropertyName(spawner.ObjectController, "_AudioClip");
            }
            else if (_resourceObject.Data.IsVideo())
            {
                propertyName = GetPropertyName(spawner.ObjectController, "_VideoClip");
            }

            if (propertyName != null)
            {
                spawner.ObjectController.SetResource(propertyName, _resourceObject.Data.Guid);
            }

            // Refreshes only when the spawned object is selected; a null selection list counts as
            // not selected.
            if ((EditorController.Instance.SelectedObjects?.Contains(spawner.ObjectController) ?? false))
            {
                spawner.ObjectController.RefreshInspector();
            }
        }

        private void GetResource()
        {
            // Once a request has been made, later calls return at once, even if the answer has not
            // arrived yet.
            if (_resourceRequested) return;

            // A resource already held in the game state is used directly. Otherwise it is fetched
            // by Guid from the server and then loaded through ProjectLoadSystem.
            ResourceObject resource = GameStateData.GetResource(_resourceGuid);

            if (ReferenceEquals(resource, null))
            {
                AsyncRunner.Execute(GraphQLApi.GetResourceByGuid(_resourceGuid), GetResourceCallback);
            }
            else
            {
                _resourceObject = resource;
            }

            _resourceRequested = true;
        }

        private void GetResourceCallback(ResourceDto resourceData)
        {
            // An empty Guid in the reply means the lookup found nothing; the error is logged and
            // _resourceObject stays null.
            if (string.IsNullOrEmpty(resourceData.Guid))
            {
                Debug.LogError("Resource with " + _resourceGuid + " not found");
                return;
            }

            AsyncRunner.Execute(ProjectLoadSystem.LoadResource(resourceData), resource => { _resourceObject = resource; });
        }

        private Sprite GetTypeImageIcon(ResourceDto resourceDto)
        {
            Sprite sprite;

            // Models are tested before pictures, so a resource matching both gets the model badge.
            if (resourceDto.IsModel())
            {
                sprite = ModelIcon;
            }
            else if (resourceDto.IsPicture())
            {
                sprite = PictureIcon;
            }
            else if (resourceDto.IsText())
            {
                sprite = TextIcon;
            }
            else if (resourceDto.IsAudio())
            {
                sprite = AudioIcon;
            }
            else if (resourceDto.IsVideo())
            {
                sprite = VideoIcon;
            }
            else
            {
                sprite = null;
            }

            return sprite;
        }

        private string GetPropertyName(ObjectController objectController, string propertyEndWith)
        {
            // Returns the name of the first matching inspector property, or null when none ends
            // with the suffix.
            var property = objectController.GetInspectorPropertiesData().FirstOrDefault(
                                                                                        x => x.ComponentPropertyName.EndsWith(propertyEndWith)
                                                                                       );

            return property?.ComponentPropertyName;
        }
    }
}
