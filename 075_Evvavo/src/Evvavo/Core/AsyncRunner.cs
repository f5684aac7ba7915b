using System.Threading.Tasks;
using UnityEngine;

namespace Evvavo.Core
{
    public static class AsyncRunner
    {
        /// <summary>
        /// Lets the task run on (its awaits resume on the frame loop) and logs its failure.
        /// </summary>
        public static void Execute(Task task)
        {
            task.ContinueWith(x => Debug.LogException(x.Exception.InnerException), TaskContinuationOptions.OnlyOnFaulted);
        }
    }
}
