/*
 * Runs an endless per-frame polling coroutine that waits until mozhno is 1, object 68 contains
 * object 61 and punkt is 3. It then pauses two seconds, deactivates object 61, advances punkt to
 * 4, and turns and drives object 8 toward object 62.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Varwin.Core.Behaviours.ConstructorLib;
using Varwin;
using Varwin.Core.Behaviours;
using Varwin.Public;

namespace Varwin
{
    public partial class LogicOfScene12 : SceneLogic
    {
        
        public IEnumerator GoFromWaypoint61To62()
        {
            IBlocklyLogger logger = null;

            logger = BlocklyLogger.EnterScope("-Vnx0}u1jdO+d#2t-bY#");

            logger.Log("aDy:i;)4+kOchy0+uRGm");

            // The loop never exits by itself; it re-checks the conditions once per frame.
            while (true)
            {
                logger.Log("?_#p:AOT}@/K-M2:4`bq");
                if (VCompare.NotEmpty(VCompare.Equals(mozhno.Value, 1)))
                {
                    logger.Log("76uy$!KlXa5T+^PkWm5g");
                    if (VCompare.NotEmpty(((dynamic)Collection.Get(68)).IsContainObject(Collection.Get(61))))
                    {
                        logger.Log("/6*u$FkYzg%k+TDT8=}6");
                        // Because punkt becomes 4 below, this block runs once unless punkt is set
                        // back to 3.
                        if (VCompare.NotEmpty(VCompare.Equals(punkt.Value, 3)))
                        {
                            logger.Log("jDnw%gR;*=.34#NPS`!1");
                            // Real-time seconds ignore Time.timeScale, so a paused or slowed game
                            // does not lengthen this wait.
                            yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(2));
                            logger.Log(",m_v/*(ZjS$=]@uBYkba");
                            Collection.Get(61).Deactivate();
                            logger.Log("Y+64DW!5XwwJ[DM3/_jO");
                            punkt.Value = 4;
                            logger.Log("_Sk=Hd=Vj/$?/kTm,wL=");
                            // Yielding the started coroutine makes the move begin only after the
                            // rotation finishes.
                            yield return StartCoroutine(((dynamic)Collection.Get(8).GetBehaviour<RotateBehaviour>()).LookAtObjectWithSpeedAtAxis(Collection.Get(62), 90, RotateBehaviour.RotationToObjectAroundAxis.Z));
                            logger.Log("xQDs%[JW.Dvo|gSs-q;q");
                            yield return StartCoroutine(((dynamic)Collection.Get(8).GetBehaviour<MotionBehaviour>()).MoveToObjectAtSpeed(Collection.Get(62), 3));
                        }
                    }
                }

                // Without this yield the infinite loop would block the frame forever.
                yield return null;
            }
        }
          
    }
}
