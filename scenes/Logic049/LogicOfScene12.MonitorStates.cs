/*
 * Polls scene values each frame in a logging scope: while XP equals 5 it sets sborka to 2, and
 * when moment equals 2 it moves object 140 along Y, waits for that, and ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Varwin;
using Varwin.Core.Behaviours.ConstructorLib;
using Varwin.Core.Behaviours;

namespace Varwin
{
    public partial class LogicOfScene12 : SceneLogic
    {
        private IEnumerator MonitorStates()
        {
            var logger = BlocklyLogger.EnterScope("Mp-n.cl:s7Te~3AahW/|");
            logger.Log("G?RyFL,C/g=R=q0Uk)C=");
            while (true)
            {
                logger.Log("DnV5/nQNOJe;U1{JI)q{");
                if (VCompare.NotEmpty(VCompare.Equals(XP.Value, 5)))
                {
                    logger.Log("Xh%NRq0ft7X3rSxg?$0E");
                    sborka.Value = 2;
                }
                logger.Log("N[p;/3~Y:LZ,T~XPBb_;");
                if (VCompare.NotEmpty(VCompare.Equals(moment.Value, 2)))
                {
                    logger.Log("-6:,z4M:}Oz}sQ4t^kBe");
                    yield return StartCoroutine(Collection.Get(140).GetBehaviour<MotionBehaviour>().MoveByAxisAtDistance(MotionBehaviour.Axis.Y, 3, 2));
                    // Leaves the loop only after the move finishes, so the scope closes after the
                    // motion.
                    break;
                }
                // Waits one frame per pass; without it the endless loop would hang the frame.
                yield return null;
            }
            logger.Log("K~[p@SC9yAX^dsn[mc1V");
            BlocklyLogger.ExitScope(logger);
        }
    }
}
