/*
 * Moves a ball, the object fetched as Collection item 192, back and forth across points
 * Tochka_shar_1 to Tochka_shar_5 at speed 3. Each call gets the waypoint just reached and starts
 * the next leg with MoveToObjectAtSpeed, waiting for that move to end before the next test. The
 * _ballReturning flag keeps the direction between calls: it is set at point 5 and cleared at point
 * 1, which gives the loop 1, 2, 3, 4, 5, 4, 3, 2, 1, 2.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Varwin {
    public partial class LogicOfScene15 : SceneLogic
    {
        /// <summary>
        /// Direction shared across calls: false while heading from point 1 to point 5, true on the
        /// way back. It starts false, so the first pass goes outward.
        /// </summary>
        private bool _ballReturning;

        /// <summary>
        /// Runs once per reached waypoint. The checks below run in a fixed order and each compares
        /// against the waypoint argument, not the ball's position; points 2, 3 and 4 are each tested
        /// twice, once per direction, and the direction flag lets only one of the two fire.
        /// </summary>
        private System.Collections.IEnumerator OnPathTargetedMovementFinishedHandler3(int wayPointIndex, 
                    object waypoint, 
                    Wrapper sender)
        {
            // The logging scope opened here is closed by ExitScope only if the coroutine runs to
            // its last line.
            IBlocklyLogger logger = BlocklyLogger.EnterScope("tMT0zfQ|jA9y*EPS;sHg");
            logger.Log("Pa5~uPMGFH$jH;gkV:iR");
            // This move runs on every call, before any waypoint test, and the handler waits until
            // it ends.
            yield return StartCoroutine(Collection.Get(192).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>().MoveToObjectAtSpeed(Tochka_shar_2.Value, 3));
            logger.Log("ebPEfWh$^g`98_8ZY_:b");
            if (!_ballReturning && VCompare.NotEmpty(VCompare.Equals(waypoint, Tochka_shar_2.Value))) {
                logger.Log("nTx0h:@5^K46ANlkKTr5");
                yield return StartCoroutine(Collection.Get(192).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>().MoveToObjectAtSpeed(Tochka_shar_3.Value, 3));
            }
            logger.Log("ON@/Fyoiq8Jd0|Ou=i`]");
            if (!_ballReturning && VCompare.NotEmpty(VCompare.Equals(waypoint, Tochka_shar_3.Value))) {
                logger.Log("AjQ!-VcH](B$8,`K_n1h");
                yield return StartCoroutine(Collection.Get(192).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>().MoveToObjectAtSpeed(Tochka_shar_4.Value, 3));
            }
            logger.Log("qA%!`dH$BF8V^A@/Zka7");
            if (!_ballReturning && VCompare.NotEmpty(VCompare.Equals(waypoint, Tochka_shar_4.Value))) {
                logger.Log("F)(FeosCe`Xy%jxR9j`l");
                yield return StartCoroutine(Collection.Get(192).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>().MoveToObjectAtSpeed(Tochka_shar_5.Value, 3));
            }
            logger.Log("dD-|GoT*i}fd}D-9A],9");
            // Point 5 has no direction test, so reaching it always turns the ball around. Example:
            // with waypoint 5 and the flag false, the three tests above are skipped, the flag is
            // set and the ball heads to 4. The return tests below compare against 4, 3 and 2, so
            // none of them fires in the same call.
            if (VCompare.NotEmpty(VCompare.Equals(waypoint, Tochka_shar_5.Value))) {
                logger.Log("-yAadLrJh]96}KA2J1g;");
                _ballReturning = true;
                yield return StartCoroutine(Collection.Get(192).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>().MoveToObjectAtSpeed(Tochka_shar_4.Value, 3));
            }
            logger.Log("t,=}?U[Qe{bKM-[@UU]#");
            // If the waypoint was point 4 on the way back, this sends the ball on to 3.
            if (_ballReturning && VCompare.NotEmpty(VCompare.Equals(waypoint, Tochka_shar_4.Value))) {
                logger.Log("/x21*c0{.nQ~6E?hN^TT");
                yield return StartCoroutine(Collection.Get(192).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>().MoveToObjectAtSpeed(Tochka_shar_3.Value, 3));
            }
            logger.Log("dt[ig6LO?s7wWZ}Dg[Qh");
            if (_ballReturning && VCompare.NotEmpty(VCompare.Equals(waypoint, Tochka_shar_3.Value))) {
                logger.Log("zDmkf$!07t4ZYYMq,mB)");
                yield return StartCoroutine(Collection.Get(192).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>().MoveToObjectAtSpeed(Tochka_shar_2.Value, 3));
            }
            logger.Log("x)nnY`Gm?)ZG70H~t4EI");
            if (_ballReturning && VCompare.NotEmpty(VCompare.Equals(waypoint, Tochka_shar_2.Value))) {
                logger.Log("o7`$zvW)/IA9T7}1/.:c");
                yield return StartCoroutine(Collection.Get(192).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>().MoveToObjectAtSpeed(Tochka_shar_1.Value, 3));
            }
            logger.Log("YEIhr7LJtAJD:0xp~=Xw");
            // Point 1 is the other turning point: it clears the flag and sends the ball out to 2
            // again. This is the last test, so no further leg starts in this call.
            if (VCompare.NotEmpty(VCompare.Equals(waypoint, Tochka_shar_1.Value))) {
                logger.Log("=QM.V*~.oe@(3aI$;9EO");
                _ballReturning = false;
                yield return StartCoroutine(Collection.Get(192).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>().MoveToObjectAtSpeed(Tochka_shar_2.Value, 3));
            }
            BlocklyLogger.ExitScope(logger);
        }
    }
}
