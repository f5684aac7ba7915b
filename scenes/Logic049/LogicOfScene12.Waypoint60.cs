/*
 * Polls once per frame until mozhno equals 1, object 60 lies inside object 68 and punkt equals 2.
 * It then waits two real seconds, deactivates object 60, sets punkt to 3, turns object 8 toward
 * object 61 and moves it there, logging each step through a scoped Blockly logger.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Varwin;
using Varwin.Core.Behaviours.ConstructorLib;
using Varwin.Public;
using UnityEngine;

namespace Varwin
{
    public partial class LogicOfScene12 : SceneLogic
    {
        /// <summary>
        /// The loop has no exit, so the coroutine runs until it is stopped from outside.
        /// </summary>
        IEnumerator GoFromWaypoint60To61()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("lGZO63j[4uA}4.@0k9gH");
            logger.Log("Jx1yhqV0]yeQAIQ.N.eg");
            while (true)
            {
                logger.Log("ygp(w^hcFvQo5By|Hx.L");
                if (VCompare.NotEmpty(VCompare.Equals(mozhno.Value, 1)))
                {
                    logger.Log("ta/NBX54tOKf|@mZ{cXW");
                    if (VCompare.NotEmpty(((dynamic)Collection.Get(68)).IsContainObject(Collection.Get(60))))
                    {
                        logger.Log("Ge@Q{_LL.yZD%HR7;v-i");
                        // Writing 3 to punkt after this test passes keeps the sequence from
                        // repeating unless punkt is set back to 2.
                        if (VCompare.NotEmpty(VCompare.Equals(punkt.Value, 2)))
                        {
                            logger.Log("JEnI?J2a]Z.HVKo%p,/$");
                            // The realtime wait ignores Time.timeScale.
                            yield return new WaitForSecondsRealtime(Varwin.DynamicCast.ConvertToFloat(2));
                            logger.Log("zDjWh4j:FBi(Y.=O2Zsd");
                            Collection.Get(60).Deactivate();
                            logger.Log("!@QGOGA,|P.GM.awDuJ,");
                            punkt.Value = 3;
                            logger.Log(")Q([(MxzXgL1zw}Lk0UP");
                            // Yielding the nested coroutine makes the rotation finish before the
                            // movement starts.
                            yield return StartCoroutine(Collection.Get(8)
                                    .GetBehaviour<RotateBehaviour>()
                                    .LookAtObjectWithSpeedAtAxis(Collection.Get(61),
                                        90,
                                        RotateBehaviour.RotationToObjectAroundAxis.Z)
                            );
                            logger.Log("M+$!X#~,inq1N;fj)-3u");
                            yield return StartCoroutine(Collection.Get(8)
                                .GetBehaviour<MotionBehaviour>()
                                .MoveToObjectAtSpeed(Collection.Get(61), 3));
                        }
                    }
                }
                // Waits one frame so the polling doesn't block.
                yield return null;
            }
        }
    }
}
