/*
 * Loads a model file through the native Assimp library and builds a Unity object tree from the
 * resulting scene. Each load attaches a native log stream whose callback forwards error messages
 * to the Unity console. It then imports with fixed flags and one property, marshals the native
 * scene into managed structs, and runs the texture, material, hierarchy, renderer and animation
 * importers in that order on a new AssimpModelContainer. The log stream is detached and freed on
 * every exit path, including failures and exceptions. LoadAsync does the same, but awaits a
 * caller-supplied frame skip between steps and can parent the result.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using AOT;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Assimp
{
	public static class AssimpImporter
	{
		/// <summary>
		/// This is held as a field rather than created on each call, so both loaders hand native
		/// code a pointer to the same long-lived delegate.
		/// </summary>
		private static readonly aiDelegates.aiLogStreamCallback LogCallback = OnLogReceived;

		public static AssimpModelContainer Load(string filePath)
		{
			// The log stream struct lives in unmanaged memory because native code keeps the
			// pointer after aiAttachLogStream returns; DestroyLog frees it.
			IntPtr loggerPtr = Marshal.AllocHGlobal(Marshal.SizeOf<aiLogStream>());
			aiLogStream logger = Marshal.PtrToStructure<aiLogStream>(loggerPtr);
			// The delegate is held by a static field, so it stays alive while the native side may
			// still call it.
			logger.Callback = Marshal.GetFunctionPointerForDelegate<aiDelegates.aiLogStreamCallback>(LogCallback);
			Marshal.StructureToPtr(logger, loggerPtr, true);

			Assimp.aiAttachLogStream(loggerPtr);

			try
			{
				var properties = Assimp.aiCreatePropertyStore();
				// Sets the FBX pivot-preservation property to 0 for this import only; the store is
				// released right after the import call.
				Assimp.aiSetImportPropertyInteger(properties, "IMPORT_FBX_PRESERVE_PIVOTS", 0);

				var flags = 151126024u;
				var scene = Assimp.aiImportFileExWithProperties(filePath, flags, IntPtr.Zero, properties);
				Assimp.aiReleasePropertyStore(properties);
				// A null pointer means the native import failed, and the caller gets null rather
				// than an exception.
				if (scene == IntPtr.Zero)
				{
					DestroyLog(loggerPtr);
					return null;
				}

				var sceneObject = Marshalling.GetValue<aiScene>(scene);
				if (sceneObject == null)
				{
					DestroyLog(loggerPtr);
					return null;
				}

				var container = new GameObject(Path.GetFileNameWithoutExtension(filePath)).AddComponent<AssimpModelContainer>();
				container.ModelPath = filePath;

				TextureImporter.Import(container, sceneObject.Value);
				MaterialImporter.Import(container, sceneObject.Value);
				// The hierarchy step fills container.Objects and container.Renderers, which the
				// renderer and animation steps read, so this order must be kept.
				HierarchyImporter.Import(container, sceneObject.Value);
				RendererImporter.Import(container, sceneObject.Value);
				AnimationImporter.Import(container, sceneObject.Value);

				DestroyLog(loggerPtr);
				// The native scene is released only after every importer has run.
				Assimp.aiReleaseImport(scene);

				return container;
			}
			catch (Exception e)
			{
				DestroyLog(loggerPtr);

				Debug.LogException(e);

				// Rethrown after logging so the caller still sees the failure.
				throw;
			}
		}

		public static async Task<AssimpModelContainer> LoadAsync(string filePath, Func<Task> skipFrameTask, Transform parent = null)
		{
			IntPtr loggerPtr = Marshal.AllocHGlobal(Marshal.SizeOf<aiLogStream>());
			aiLogStream logger = Marshal.PtrToStructure<aiLogStream>(loggerPtr);
			logger.Callback = Marshal.GetFunctionPointerForDelegate<aiDelegates.aiLogStreamCallback>(LogCallback);
			Marshal.StructureToPtr(logger, loggerPtr, true);

			Assimp.aiAttachLogStream(loggerPtr);

			try
			{
				var properties = Assimp.aiCreatePropertyStore();
				Assimp.aiSetImportPropertyInteger(properties, "IMPORT_FBX_PRESERVE_PIVOTS", 0);

				var flags = 151126024u;

				var scene = Assimp.aiImportFileExWithProperties(filePath, flags, IntPtr.Zero, properties);
				Assimp.aiReleasePropertyStore(properties);
				if (scene == IntPtr.Zero)
				{
					DestroyLog(loggerPtr);
					return null;
				}

				var sceneObject = Marshalling.GetValue<aiScene>(scene);
				if (sceneObject == null)
				{
					DestroyLog(loggerPtr);
					return null;
				}

				GameObject go = new GameObject(Path.GetFileNameWithoutExtension(filePath));
				// A null parent leaves the new object at the scene root.
				go.transform.parent = parent;

				var model = go.AddComponent<AssimpModelContainer>();
				model.ModelPath = filePath;

				await TextureImporter.ImportAsync(model, sceneObject.Value, skipFrameTask);
				await MaterialImporter.ImportAsync(model, sceneObject.Value, skipFrameTask);
					  // The hierarchy step has no async form and runs within one frame.
					  HierarchyImporter.Import(model, sceneObject.Value);
				await RendererImporter.ImportAsync(model, sceneObject.Value, skipFrameTask);
				await AnimationImporter.ImportAsync(model, sceneObject.Value, skipFrameTask);

				DestroyLog(loggerPtr);
				Assimp.aiReleaseImport(scene);

				return model;
			}
			catch (Exception e)
			{
				DestroyLog(loggerPtr);

				Debug.LogException(e);

				throw;
			}
		}

		[MonoPInvokeCallback(typeof(aiDelegates.aiLogStreamCallback))]
		private static void OnLogReceived(IntPtr messagePtr, IntPtr userPtr)
		{
			string message = Marshal.PtrToStringUTF8(messagePtr);

			// Only messages starting with "Error" reach the console, as warnings; all other log
			// output is dropped.
			if (message.Substring (0, "Error".Length) == "Error")
			{
				Debug.LogWarning (message);
			}
		}

		private static void DestroyLog(IntPtr loggerPtr)
		{
			// Streams are detached before the memory is freed, so native code holds no pointer to
			// the freed struct.
			Assimp.aiDetachAllLogStreams();
			Marshal.FreeHGlobal(loggerPtr);
		}
	}
}
