/*
 * Wraps a scene object for the logic editor. The constructor resolves, once, the object's
 * descriptor, its EvvavoImage and several helper components looked up by name. The image's sorting
 * order is then exposed as an editor variable. Reads and writes of SortingOrder go straight to the
 * EvvavoImage, and on a server NetworkEvvavoImage publishes the new value on its next FixedUpdate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using Unity.Netcode;
using UnityEngine;
using UnityEngine.SceneManagement;
using Evvavo;
using Evvavo.Data;
using Evvavo.Data.ServerData;
using Evvavo.PlatformAdapter;
using Varwin.PublicAPI;
using Object = UnityEngine.Object;
using Evvavo.Types.EvvavoImage_a04929dca29d4babbbd1fb979d93af47;

namespace Evvavo.Types.EvvavoImage_a04929dca29d4babbbd1fb979d93af47
{
	public class EvvavoImageWrapper : Varwin.Wrapper
	{
		public EvvavoImageWrapper(GameObject gameObject) : base(gameObject)
		{
			EvvavoObjectDescriptor = gameObject.GetComponent<Varwin.Public.VarwinObjectDescriptor>();
			// The `true` argument includes inactive children. The hard cast throws if the first
			// EvvavoObject found is not a EvvavoImage. A missing descriptor fails here with a
			// null reference.
			EvvavoImage_d7a101f7 = (EvvavoImage) EvvavoObjectDescriptor.GetComponentInChildren<Varwin.Public.VarwinObject>(true);
			// Each helper is found by its registered name. If no entry has that name, the ?.
			// yields null and the field stays null. An entry whose component has another type
			// makes the cast throw.
			EvvavoImageSync_0 =
				(NetworkEvvavoImage) EvvavoObjectDescriptor.Components.FirstOrDefault(x => x.Name == "EvvavoImageSync_0")?.Component;
			NetworkObject_0 =
				(NetworkObject) EvvavoObjectDescriptor.Components.FirstOrDefault(x => x.Name == "NetworkObject_0")?.Component;
			OutlineSpriteRenderer_0 =
				(OutlineLibrary.OutlineSpriteRenderer) EvvavoObjectDescriptor.Components.FirstOrDefault(x => x.Name == "OutlineSpriteRenderer_0")?.Component;
			OutlineHighligher_0 = (OutlineLibrary.OutlineHighligher) EvvavoObjectDescriptor.Components.FirstOrDefault(x => x.Name == "OutlineHighligher_0")?.Component;
		}

		/// <summary>
		/// These fields are readonly and set only in the constructor, so they are never looked up
		/// again if the object's hierarchy changes later.
		/// </summary>
		public readonly Varwin.Public.VarwinObjectDescriptor EvvavoObjectDescriptor;
		public readonly EvvavoImage EvvavoImage_d7a101f7;
		public readonly NetworkEvvavoImage EvvavoImageSync_0;
		public readonly NetworkObject NetworkObject_0;
		public readonly OutlineLibrary.OutlineSpriteRenderer OutlineSpriteRenderer_0;
		public readonly OutlineLibrary.OutlineHighligher OutlineHighligher_0;

		/// <summary>
		/// Being static, these two dictionaries are shared by every wrapper instance rather than
		/// held per object.
		/// </summary>
		public static readonly Dictionary<string, object> DynamicCollections = new Dictionary<string, object>();
		public static readonly Dictionary<string, Type> DynamicEnumerations = new Dictionary<string, Type>();

		///<summary>
		///Sorting order
		///<para>en:Sorting order</para>
		///<para>kk:Суретін салу тәртібі</para>
		///<para>zh:排序</para>
		///<para>ko:정렬 순서</para>
		///<para>ru:Порядок отрисовки</para>
		///</summary>
		[IgnoreLogicEditorGetter]
		[Variable("Sorting Order", "Суретін салу тәртібі", null, null, null, null, null, null, "排序", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "정렬 순서", null, null, null, null, null, null, "Порядок отрисовки", null, null, null, null, null, null, null, null, null, null, null)]
		[FullName("SortingOrder")]
		public int SortingOrder
		{
			// If the constructor found no EvvavoImage, the field is null and both accessors throw
			// a NullReferenceException.
			get => EvvavoImage_d7a101f7.SortingOrder;
			set => EvvavoImage_d7a101f7.SortingOrder = value;
		}
	}
}
