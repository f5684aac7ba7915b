using System;

namespace Evvavo
{
    /// <summary>
    /// Tells of errors that stop what the platform was doing, such as a spawn.
    /// </summary>
    public static class CoreErrorManager
    {
        public static event Action<Exception> OnError;

        public static void Error(Exception exception) => OnError?.Invoke(exception);
    }
}
