/*
 * Drives object 130 around a fixed circuit forever: it moves it toward objects 147, 145, 143, 141,
 * 139, 137, 135 and 133 in turn at speed 3, waiting for each move to finish before starting the
 * next. Between steps it logs markers inside one logger scope.
 */
using System.Collections;
using UnityEngine;
using Varwin.Core.Behaviours.ConstructorLib;
using System;
using Varwin;
using Varwin.Core.Behaviours;
using Varwin.Public;
using Object = UnityEngine.Object;

namespace Varwin
{
    public partial class LogicOfScene52 : SceneLogic
    {
        /// <summary>
        /// Runs as a coroutine, and nothing in its loop breaks out, so the circuit repeats for as
        /// long as the coroutine is kept running.
        /// </summary>
        private IEnumerator LoopRoute130()
        {
            using (var blocklyLogger = BlocklyLogger.EnterScope("171867590"))
            {
                blocklyLogger.Log("cLID]i`r5xcoG|[dx%%5");
                while (true)
                {
                    blocklyLogger.Log("%!?y1C%nU;S+*EDZb:LJ");
                    // Starting the move as a coroutine and yielding on it makes this loop wait
                    // until the move completes, so the stops are visited strictly in order.
                    yield return StartCoroutine(Collection.Get(130).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed( Collection.Get(147), 3  ));
                    blocklyLogger.Log("1745391309");
                    yield return StartCoroutine(Collection.Get(130).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed( Collection.Get(145), 3  ));
                    blocklyLogger.Log("1553956434");
                    yield return StartCoroutine(Collection.Get(130).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed( Collection.Get(143), 3  ));
                    blocklyLogger.Log("1832418956");
                    yield return StartCoroutine(Collection.Get(130).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed( Collection.Get(141), 3  ));
                    blocklyLogger.Log("389682661");
                    yield return StartCoroutine(Collection.Get(130).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed( Collection.Get(139), 3  ));
                    blocklyLogger.Log("397131578");
                    yield return StartCoroutine(Collection.Get(130).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed( Collection.Get(137), 3  ));
                    blocklyLogger.Log("1376218481");
                    yield return StartCoroutine(Collection.Get(130).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed( Collection.Get(135), 3  ));
                    blocklyLogger.Log("925732274");
                    yield return StartCoroutine(Collection.Get(130).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed( Collection.Get(133), 3  ));
                    // Yields one frame before the next pass starts again at 147.
                    yield return null;
                }
            }
        }
    }
}
