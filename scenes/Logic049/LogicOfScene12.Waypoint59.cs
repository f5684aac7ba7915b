/*
 * Polls once per frame in an endless coroutine until the shared field mozhno equals 1 and object
 * 68 contains object 59. It then waits 2 seconds, deactivates 59, sets punkt to 2, turns object 8
 * to face object 60 and moves it there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.CompilerServices;
using Varwin;
using Microsoft.CSharp.RuntimeBinder;

namespace Varwin
{
    public partial class LogicOfScene12 : SceneLogic
    {
        /// <summary>
        /// The loop has no break, so this coroutine never ends by itself.
        /// </summary>
        public IEnumerator GoFromWaypoint59To60()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("1-0$O!H@VWaH4ayy.l6c");
            logger.Log("56x;KTa[2F;GkZZkj@P^");
            while (true)
            {
                logger.Log("l$C;tk{(C])_9=s)CHg,");
                if ((VCompare.NotEmpty(VCompare.Equals(mozhno.Value, 1))))
                {
                    logger.Log("S2ieng@vQRlD+%sZ8*F`");
                    if ((VCompare.NotEmpty(((dynamic)Collection.Get(68)).IsContainObject(Collection.Get(59)))))
                    {
                        logger.Log("b0e{X8,54ryoPRX,`:nm");
                        // Real-time wait, so the 2-second pause ignores Time.timeScale.
                        yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(2));
                        logger.Log("N)I;q7{9MBuZ]nKJ42^G");
                        Collection.Get(59).Deactivate();
                        logger.Log("%f$dG2tj27oo.,]%+1gT");
                        punkt.Value = 2;
                        logger.Log("xfhyS(;tW(=vO%HsrZ81");
                        // Each nested coroutine is awaited, so the turn completes before the move
                        // begins, and polling resumes only after arrival.
                        yield return this.StartCoroutine(
                            Collection.Get(8).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.RotateBehaviour>()
                                .LookAtObjectWithSpeedAtAxis(Collection.Get(60), 90, Varwin.Core.Behaviours.ConstructorLib.RotateBehaviour.RotationToObjectAroundAxis.Z)
                        );
                        logger.Log("^vKd`Ul5p_(a,tJ.v3@U");
                        yield return this.StartCoroutine(
                            Collection.Get(8).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>()
                                .MoveToObjectAtSpeed(Collection.Get(60), 3)
                        );
                    }
                }
                // Waits one frame per pass so the endless loop never blocks the main thread.
                yield return null;
            }
        }
    }
}
