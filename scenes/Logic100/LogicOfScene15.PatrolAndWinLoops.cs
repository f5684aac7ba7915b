/*
 * Two endless coroutines: one moves the item from Collection.Get(48) to the items for 45, 46 and
 * 47 in turn at speed 1; the other reruns Pobeda_ili_porazhenie, each waiting on every step.
 */
using Varwin;
using Varwin.Core.Behaviours.ConstructorLib;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
namespace Varwin
{
    public partial class LogicOfScene15 : SceneLogic
    {
        IEnumerator Enemy_patrol_looped()
        {
            var logger = BlocklyLogger.EnterScope("f{U$.Dx#8=ofDwYH|^_(");
            logger.Log("^x?7j]G+Xd![GW/T#CE=");
            while (true)
            {
                logger.Log("k#RJ=(LYA0u)@M63??6z");
                // Yielding the started coroutine holds this loop until the move ends, so the three
                // legs run one after another.
                yield return  StartCoroutine(Collection.Get(48).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(Collection.Get(45), 1));
                logger.Log("2QXjG.8~C](^o6Meu6C|");
                yield return  StartCoroutine(Collection.Get(48).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(Collection.Get(46), 1));
                logger.Log("D%@]8^cOHk.DUkXv/}Ue");
                yield return  StartCoroutine(Collection.Get(48).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(Collection.Get(47), 1));
                // Waits one frame per cycle, so the loop cannot spin within one frame if the moves
                // end at once.
                yield return  null;
            }
        }
        IEnumerator Pobeda_ili_porazhenie_looped()
        {
            var logger = BlocklyLogger.EnterScope("2|=2eq}jb@SWcQl9(^/?");
            logger.Log("Mgc*/j(i{F#?L52xn5Qu");
            while (true)
            {
                logger.Log("Y~%N3mZq9q%#vy9|/[Iq");
                // Each run finishes before the next one starts, and a frame passes between runs.
                yield return  StartCoroutine(Pobeda_ili_porazhenie());
                yield return  null;
            }
        }
    }
}
