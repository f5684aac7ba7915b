/*
 * Runs as a coroutine that copies the current value of proverka into the text of collection item
 * 71 on every frame.
 */
using UnityEngine;

namespace Varwin
{
    public partial class LogicOfScene12 : SceneLogic
    {
        System.Collections.IEnumerator ShowProverka()
        {
            var scope = BlocklyLogger.EnterScope("6}]EpElI;)$EUF]y$!M6");
            scope.Log("$,aV*v:@lTJ4N?vzEjd@");
            // The loop never ends by itself; yielding null resumes it on the next frame, so the
            // text updates until the coroutine is stopped.
            while (true)
            {
                scope.Log("$9W5Jbc-fhgA()AZ.xug");
                Collection.Get(71).SetTextBlockly(proverka.Value);
                yield return null;
            }
        }
    }
}
