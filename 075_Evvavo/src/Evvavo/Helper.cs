using System;

namespace Evvavo
{
    public static class Helper
    {
        /// <summary>
        /// Raised with a command for the host application (the launcher that started the client).
        /// </summary>
        public static event Action<object> CommandRequested;
    }
}
