/*
 * Each frame, checks whether object 217 is inside the custom zone, stopping its movement while it
 * is outside; once it is inside, the coroutine waits for a 1.5 move along X and ends, logging each
 * step within one Blockly logger scope.
 */
using System.Collections;
using Varwin.Core.Behaviours.ConstructorLib;
using Varwin;
using UnityEngine;

namespace Varwin
{
    public partial class LogicOfScene12 : SceneLogic
    {
        public IEnumerator Start()
        {
            IBlocklyLogger enclosingLogger = BlocklyLogger.EnterScope("0Gjo$nl`m)W)-1M3K:7t");
    
            enclosingLogger.Log("?$+sj!(~TgM7_#e}x=`W");
            
            while (true)
            {
                enclosingLogger.Log("C{tT%?-oa2Z{(E7md2!3");
                if (VCompare.NotEmpty(Collection.Get("Varwin.Types.CustomZone_610793b3a89e405daa2ecf1527337d5a.CustomZoneWrapper").IsContainObject(Collection.Get(217))))
                {
                    enclosingLogger.Log("yod@[|o6:`+43w4@_x8c");
                    // Yielding the started coroutine waits for the move to finish before leaving
                    // the loop.
                    yield return this.StartCoroutine(Collection.Get(217).GetBehaviour<MotionBehaviour>().MoveByAxisAtDistance(MotionBehaviour.Axis.X, 1.5f, -1));
                    break;
                }
                else
                {
                    enclosingLogger.Log("t+/f^]K#bF]dMKEb_+g3");
                    Collection.Get(217).GetBehaviour<MotionBehaviour>().StopAnyMovement();
                }
                // Waiting one frame per pass keeps the endless poll from blocking the frame.
                yield return null;
            }

            enclosingLogger.Log(".]cUHBiqc=njN5Og^l#X");
            // Closes the scope opened at the start; it is reached only after the break.
            BlocklyLogger.ExitScope(enclosingLogger);
            yield break;
        }
    }
}
