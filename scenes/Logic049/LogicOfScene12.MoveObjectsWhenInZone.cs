/*
 * Two coroutines each poll, once per frame, whether the zone looked up by that type name holds one
 * object (219 or 221). While the object is outside the zone, its movement is stopped each frame.
 * Once it is inside, the object moves 1.5 along X, the coroutine waits for that move to finish and
 * then exits. Both coroutines run the same flow on the same zone.
 */
#pragma warning disable IDE0051, IDE1006, CS1591
using System.Collections.Generic;
using UnityEngine;

using Varwin;
using Varwin.Public;
using Varwin.Core.Behaviours.ConstructorLib;
using Varwin.Core;

namespace Varwin
{
    /// <summary>
    /// logic
    /// </summary>
    public partial class LogicOfScene12 : SceneLogic
    {
        public IEnumerator<object> MoveObject219WhenInZone()
        {
            // The only way out of this loop is the break, so ExitScope runs only after the move
            // has finished.
            var logger = BlocklyLogger.EnterScope("-W3Wj)V9^D;+ZV-NyY5[");
            logger.Log("^$`^=60Ehw|$lP|EX-!l");
            while (true)
            {
                logger.Log("7c(H1?-q1QJq/xhuQ.z:");
                if (VCompare.NotEmpty(Collection.Get("Varwin.Types.CustomZone_610793b3a89e405daa2ecf1527337d5a.CustomZoneWrapper").IsContainObject(Collection.Get(219))))
                {
                    logger.Log("Rf4I,TNC/.4M6.nvreD.");
                    // Yielding the started coroutine suspends this one until the move ends, and
                    // the break makes sure the move is issued only once.
                    yield return StartCoroutine((Collection.Get(219)).GetBehaviour<MotionBehaviour>().MoveByAxisAtDistance(MotionBehaviour.Axis.X, 1.5f, -1));
                    break;
                }
                logger.Log("L_-82Tx4Bty]bGleFlXt");
                (Collection.Get(219)).GetBehaviour<MotionBehaviour>().StopAnyMovement();
                // Waiting one frame before the next check keeps the loop from stalling the frame.
                yield return null;
            }
            logger.Log(":[(5}VOt:$bfm6tK=NJl");
            BlocklyLogger.ExitScope(logger);
        }

        public IEnumerator<object> MoveObject221WhenInZone()
        {
            var logger = BlocklyLogger.EnterScope("i5I=_K$]uH{/4-,G*gZ}");
            logger.Log("wh#;ytZxlk{}{mom^;OQ");
            while (true)
            {
                logger.Log("Y?[9`!Sl}ocoof+^T0AL");
                if (VCompare.NotEmpty(Collection.Get("Varwin.Types.CustomZone_610793b3a89e405daa2ecf1527337d5a.CustomZoneWrapper").IsContainObject(Collection.Get(221))))
                {
                    logger.Log("9hlhQH78:c@dlO:/Q39:");
                    // This is the same flow as MoveObject219WhenInZone, applied to object 221.
                    yield return StartCoroutine((Collection.Get(221)).GetBehaviour<MotionBehaviour>().MoveByAxisAtDistance(MotionBehaviour.Axis.X, 1.5f, -1));
                    break;
                }
                logger.Log("P1,o,7o|S$!/KqyA*@m~");
                (Collection.Get(221)).GetBehaviour<MotionBehaviour>().StopAnyMovement();
                yield return null;
            }
            logger.Log("soQcrE{_ITg`/e),ll0;");
            BlocklyLogger.ExitScope(logger);
        }
    }
}
