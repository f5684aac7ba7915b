/*
 * Two coroutine handlers react to an object being used, each toggling a shared scene value between
 * 0 and 1. The first arms a delayed sequence on gaz: after ten real-time seconds, if gaz is still
 * 1, it plays object 119, clears gaz and moves object 382 out, waits, then lowers it back. The
 * second flips pilesos and starts or stops the Z-axis movement of object 13. Each opens a logger
 * scope at entry and closes it before finishing.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;
using Varwin;
using Varwin.Public;
using Varwin.Types;

namespace Varwin
{
    //Varwin Logic
    public partial class LogicOfScene10 : Varwin.SceneLogic
    {
        IEnumerator OnObjectUsedHandler1 (object hand, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("k]uAX,@W#/hXG*pGGWtO");
            logger.Log("975?Vz^![U{aq~?w.:*G");
            {
                // A use while gaz is already 1 takes the else branch and clears it.
                if (VCompare.NotEmpty(VCompare.Equals(0, gaz.Value)))
                {
                    logger.Log("Em(lH@h{d6[vD/#m0p*T");
                    gaz.Value = 1;
                    logger.Log("yNh)/NMizF4Z2ry@gX7J");
                    // Real-time wait, so Time.timeScale does not stretch it.
                    yield return new WaitForSecondsRealtime(10f);
                    logger.Log("66^d=Aw=6YhZVwz1a|57");
                    // Rechecked because another use during the wait may have reset gaz to 0, which
                    // cancels the rest of the sequence.
                    if (VCompare.NotEmpty(VCompare.Equals(gaz.Value, 1)))
                    {
                        logger.Log("mY.-|o(B_LEaNOwQH_`j");
                        Collection.Get(119).Play();
                        logger.Log("OT`N(7l%[C(N4@/7!Y;s");
                        gaz.Value = 0;
                        logger.Log("[#=4}GpIO+Et-^*TGP{k");
                        // Yielding the started coroutine makes the 17-second pause begin only
                        // after this move completes.
                        yield return StartCoroutine(Collection.Get(382).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>().MoveToCoordinatesAtSpeed (new Vector3(1.644276f,2.576571f,-24.42465f), 3));
                        logger.Log("Xv-@uz4ZZW8kRI!bOxJo");
                        yield return new WaitForSecondsRealtime(17f);
                        logger.Log("Q,%:/$JOP0S5?@-yN$jS");
                        // The target differs from the previous one only in Y, one unit lower, so
                        // object 382 ends by dropping 1 unit at the slower speed.
                        yield return StartCoroutine(Collection.Get(382).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>().MoveToCoordinatesAtSpeed (new Vector3(1.644276f,1.576571f,-24.42465f), 0.5f));
                    }
                }
                else
                {
                    logger.Log("I?*_m-=c}CGVbmS`+B9B");
                    gaz.Value = 0;
                }
            }
            BlocklyLogger.ExitScope(logger);
            yield break;
        }
        IEnumerator OnObjectUsedHandler2 (object hand, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("dGsL-fq#!FXtzk*RmfvV");
            logger.Log("RYM2kidK$QUj4Ey~:BWj");
            {
                if (VCompare.NotEmpty(VCompare.Equals(pilesos.Value, 0)))
                {
                    logger.Log("]?T21pxK3E4FYdSTT|1H");
                    pilesos.Value = 1;
                    logger.Log("Z*3)^hBT++R{-d_h:cP6");
                    // Not awaited, so the movement continues after the handler returns until the
                    // else branch calls StopAnyMovement.
                    Collection.Get(13).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>().MoveByAxisWithSpeed (Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour.Axis.Z,0.7f);
                }
                else
                {
                    logger.Log("rI+J:.]4+]0lA`zIvL@$");
                    pilesos.Value = 0;
                    logger.Log("*,n#Gs.fk(jl%Z(p:}9O");
                    Collection.Get(13).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>().StopAnyMovement ();
                }
            }
            BlocklyLogger.ExitScope(logger);
            yield break;
        }
    }
}
