/*
 * Declares the native import library's entry points as static P/Invoke calls. Each created
 * property store is freed with aiReleasePropertyStore, and each non-null scene from the import is
 * freed with aiReleaseImport once it has been read.
 */
using System;
using System.Runtime.InteropServices;

namespace Assimp
{
    /// <summary>
    /// The native import library's C functions that the importer calls (Debian's libassimp5).
    /// </summary>
    public static class Assimp
    {
        /// <summary>
        /// The name is resolved through the system loader's search path, so this shared object must
        /// be findable by the running process.
        /// </summary>
        private const string Library = "libassimp.so.5";

        [DllImport(Library)]
        public static extern IntPtr aiCreatePropertyStore();

        [DllImport(Library)]
        public static extern void aiReleasePropertyStore(IntPtr store);

        [DllImport(Library)]
        public static extern void aiSetImportPropertyInteger(IntPtr store, [MarshalAs(UnmanagedType.LPUTF8Str)] string name, int value);

        /// <summary>
        /// Returns IntPtr.Zero when the import fails. Passing IntPtr.Zero as fileIO makes the
        /// library use its default file access.
        /// </summary>
        [DllImport(Library)]
        public static extern IntPtr aiImportFileExWithProperties([MarshalAs(UnmanagedType.LPUTF8Str)] string file, uint flags, IntPtr fileIO, IntPtr properties);

        [DllImport(Library)]
        public static extern void aiReleaseImport(IntPtr scene);

        /// <summary>
        /// The pointer refers to an aiLogStream whose callback matches aiLogStreamCallback. The
        /// delegate behind it must stay referenced while the stream is attached.
        /// </summary>
        [DllImport(Library)]
        public static extern void aiAttachLogStream(IntPtr stream);

        [DllImport(Library)]
        public static extern void aiDetachAllLogStreams();
    }
}
