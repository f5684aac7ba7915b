/*
 * Runs when a targeted movement ends. It makes object 48 smile happily, waits while it moves at
 * speed 3 to Treugolnik_2, then sends it on from the reported waypoint to the next triangle
 * corner. Log calls mark each step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using Varwin;
using Varwin.Core.Behaviours;
using Varwin.Core.Behaviours.ConstructorLib;
using Object = UnityEngine.Object;

// ReSharper disable RedundantUsingDirective
// ReSharper disable InconsistentNaming
namespace Varwin
{
    public partial class LogicOfScene15 : SceneLogic
    {
        private IEnumerator OnPathTargetedMovementFinishedHandler2(int wayPointIndex, object waypoint, Wrapper sender)
        {
            var logger = BlocklyLogger.EnterScope("*MqL$!1~/O!b{X9n,IIn");
            logger.Log("QNwh~qeBPC*`#KFs`GtD");
            // Each yield on StartCoroutine waits for that nested coroutine to finish before the
            // next step begins.
            yield return StartCoroutine(Collection.Get(48).SetSmileState(DynamicValueDictionary.Get("Varwin.Types.VSmile_8997586d1eaa4c4d9c845cde69630a07.VSmile.SmileState.Happy")));
            logger.Log("(%Ok,FgFbCbX4|qY.oo2");
            yield return StartCoroutine(Collection.Get(48).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed((Treugolnik_2.Value), 3));
            logger.Log("yiUpZZMJMT8./EZw^xPy");
            // The three separate ifs all test the passed-in waypoint, so the route runs 2 to 3, 3
            // to 1 and 1 to 2. For example, a waypoint equal to Treugolnik_3 skips this block and
            // moves on to Treugolnik_1.
            if (VCompare.NotEmpty(VCompare.Equals(waypoint, Treugolnik_2.Value)))
            {
                logger.Log("XV-!o^6MN5v,5!_MRU1a");
                yield return StartCoroutine(Collection.Get(48).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed((Treugolnik_3.Value), 3));
            }
            logger.Log("J4fa_I)R:xvWD0R*pzo{");
            if (VCompare.NotEmpty(VCompare.Equals(waypoint, Treugolnik_3.Value)))
            {
                logger.Log("yP/]0iQ2B#(@ez.0?E!B");
                yield return StartCoroutine(Collection.Get(48).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed((Treugolnik_1.Value), 3));
            }
            logger.Log("AgkcxzU7#m9rA4_XOgP2");
            if (VCompare.NotEmpty(VCompare.Equals(waypoint, Treugolnik_1.Value)))
            {
                logger.Log("29=0G{:jv%00z73|0A(Z");
                yield return StartCoroutine(Collection.Get(48).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed((Treugolnik_2.Value), 3));
            }
            // The scope closes only if the coroutine runs to its end.
            BlocklyLogger.ExitScope(logger);
        }
    }
}
