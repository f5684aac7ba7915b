/*
 * Two coroutines on this partial scene-logic class poll shared counters once per frame and react
 * when a counter equals 6. The first waits for sborka_podlodki to reach 6, sets tsel to 2, swaps
 * which objects are active and then plays a fixed chain of motions, each one waiting for the
 * previous to finish. The second watches sborka_drona and, while it equals 6, activates one object
 * and deactivates another.
 */
namespace Varwin
{
    using System.Collections;
    using Varwin;
    using Varwin.Core.Behaviours.ConstructorLib;
    using UnityEngine;
    using Varwin.Public;
    using Varwin.Core;
    using System.Collections.Generic;

    public partial class LogicOfScene12 : SceneLogic
    {
        /// <summary>
        /// Polls until the condition holds, then leaves the loop with break, so the motion sequence
        /// after the loop runs only once.
        /// </summary>
        IEnumerator Code_GetIn0()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("fWQ8o(k9^R7o=G.r;rDQ");
            logger.Log("Q)Ps[/8/+Mi([|FpZ)@}");
            while (true)
            {
                logger.Log("k3NxQAj8E;4QbO0u_]Ju");
                if (VCompare.NotEmpty(VCompare.Equals(this.sborka_podlodki.Value, 6)))
                {
                    logger.Log("Zb^W{x~,WMIGXM}l]{F1");
                    this.tsel.Value = 2;
                    logger.Log("}Io(([bP_iCn3X.hs4.h");
                    this.Collection.Get(45).Activate();
                    logger.Log("A99)(HmGY4a]e.i.zHD9");
                    this.Collection.Get(193).Deactivate();
                    logger.Log(")[Tre}zc{jh3-?rVZMg3");
                    // Yielding on StartCoroutine suspends this coroutine until the motion
                    // finishes, so the break runs only after the move completes.
                    yield return this.StartCoroutine(this.Collection.Get(197).GetBehaviour<MotionBehaviour>().MoveByAxisAtDistance(MotionBehaviour.Axis.X, 3, 2));
                    break;
                }
                // Waits one frame between checks, so the polling loop does not block the main
                // thread.
                yield return null;
            }
            logger.Log("pAA$]`(BuFpun[Qv;yiO");
            yield return this.StartCoroutine(this.Collection.Get(45).GetBehaviour<MotionBehaviour>().MoveByAxisAtDistance(MotionBehaviour.Axis.Y, 7, -4));
            logger.Log("]`Gan.i2EslzqSoI5y)U");
            // Pauses for 1.5 seconds of unscaled real time, so the wait is unaffected by
            // Time.timeScale.
            yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(1.5f));
            logger.Log(":#,jcL0T3;v37/`%DIp$");
            yield return this.StartCoroutine(this.Collection.Get(197).GetBehaviour<MotionBehaviour>().MoveByAxisAtDistance(MotionBehaviour.Axis.X, 3, -2));
            logger.Log("Wsa~0uxQjuk$n3lrxktJ");
            yield return this.StartCoroutine(this.Collection.Get(194).GetBehaviour<MotionBehaviour>().MoveByAxisAtDistance(MotionBehaviour.Axis.Y, 7, 4));
            logger.Log("CC9FrMHa](6-|h@}@yKp");
            yield return this.StartCoroutine(this.Collection.Get(196).GetBehaviour<MotionBehaviour>().MoveByAxisAtDistance(MotionBehaviour.Axis.Y, 7, 4));
            logger.Log("P_|OInNvadDemIj-3i@W");
            // Closes the logging scope opened on entry; it is reached only after every motion
            // above has finished.
            BlocklyLogger.ExitScope(logger);
        }

        /// <summary>
        /// Has no break, so it keeps checking every frame, and while sborka_drona stays 6 the
        /// activation and deactivation repeat on each frame.
        /// </summary>
        IEnumerator Code_GetIn1()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope(")KrzZ?*EANK8GRXO{=x+");
            logger.Log("n5A5[cVgB+W|TY-iB-mV");
            while (true)
            {
                logger.Log("HBxiA//OjAv|B/%R{W2|");
                if (VCompare.NotEmpty(VCompare.Equals(this.sborka_drona.Value, 6)))
                {
                    logger.Log("BaLmO~sGI8YqszIGHeSM");
                    this.Collection.Get(313).Activate();
                    logger.Log("Wu0@f7{n@$w*tv`?xD-{");
                    this.Collection.Get(293).Deactivate();
                }
                yield return null;
            }
        }
    }
}
