/*
 * Scene logic runs as Unity coroutines that poll shared values once per frame. WaitForFinalStage
 * waits for XP to equal 8, then sets tsel to 3, activates object 58, deactivates five other
 * objects, plays object 435 and stops. PlaceGuide keeps object 58 at object 257 every frame, and
 * turns it toward object 256 only while tsel is 0, so the tsel write in WaitForFinalStage ends
 * that turning. FloatObjectUpAndDown moves object 433 back and forth along Z without end.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Varwin.PublicAPI;
using Varwin.Core.Behaviours.ConstructorLib;

namespace Varwin
{
    public partial class LogicOfScene12 : SceneLogic
    {
        /// <summary>
        /// Checks XP once per frame, and stays in the loop and in its logger scope until the check
        /// succeeds.
        /// </summary>
        private IEnumerator WaitForFinalStage()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("C^BSdLFKV(S}Pp:ap1^g");
            logger.Log(".GFF4z^--5(#n3kup5Ei");

            while (true)
            {
                logger.Log("1jhTgSrA;!HLaGRel9:I");
                if (VCompare.NotEmpty(VCompare.Equals(XP.Value, 8)))
                {
                    logger.Log("5v~V*bA!Q!IjxscUX1cQ");
                    // PlaceGuide rotates object 58 only while tsel is 0, so setting it to 3 stops
                    // that rotation.
                    tsel.Value = 3;
                    logger.Log("f-|`,k4MflQ3o|s?yk9^");
                    Collection.Get(58).Activate();
                    logger.Log("lvgPlVfSEh^n!$j-2fN=");
                    Collection.Get(226).Deactivate();
                    logger.Log("@v](HqO-]j$Q~g;lmU:|");
                    Collection.Get(229).Deactivate();
                    logger.Log("?Ob5:~-!qMhJ.P#Z#JkE");
                    Collection.Get(232).Deactivate();
                    logger.Log("/{]*n.NZ30PWg0{sx#4%");
                    Collection.Get(235).Deactivate();
                    logger.Log("MO!=g9e=+PG0Un_(Xu?]");
                    Collection.Get(238).Deactivate();
                    logger.Log("D==I;?Btk[e:K.InJ/F?");
                    ((dynamic)Collection.Get(435)).Play();
                    logger.Log("qTanykq4UHO!HyFQ/3U`");
                    BlocklyLogger.ExitScope(logger);
                    // Leaving the coroutine here makes the final-stage changes happen once.
                    yield break;
                }

                yield return null;
            }
        }

        private IEnumerator FloatObjectUpAndDown()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("ynw(3BYek.]oeh[A67,@");
            logger.Log("Qm19n/:w,~+mp~AX9d]3");

            while (true)
            {
                logger.Log("q=4$DwM+rN(O*g-;9C9.");
                // Yielding the started coroutine waits for each 0.6 move to finish before the next
                // one starts.
                yield return
                    StartCoroutine(Collection.Get(433).GetBehaviour<MotionBehaviour>()
                        .MoveByAxisAtDistance(MotionBehaviour.Axis.Z, 0.6f, 1));

                logger.Log("!Zwq}rto,j%AH^!b^6Mt");
                yield return
                    StartCoroutine(Collection.Get(433).GetBehaviour<MotionBehaviour>()
                        .MoveByAxisAtDistance(MotionBehaviour.Axis.Z, 0.6f, -1));

                yield return null;
            }
        }

        private IEnumerator PlaceGuide()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("/Chd*u${Yo,Mn`u8~{5*");
            logger.Log("3PHh9U)h|H]GpwTxovY8");

            while (true)
            {
                logger.Log("dUC;3)=@1.3o9P]Bmt72");
                Collection.Get(58).GetBehaviour<MotionBehaviour>().TeleportTo(Collection.Get(257));
                logger.Log("dffX#WY36bto2xK!RAy+");

                // If tsel is 3, the object is still teleported each frame but is no longer turned.
                if (VCompare.NotEmpty(VCompare.Equals(tsel.Value, 0)))
                {
                    logger.Log("u~}Oll*+BBU_.~P@]ax$");
                    Collection.Get(58).GetBehaviour<RotateBehaviour>()
                        .RotateToObjectAtAxis(Collection.Get(256), RotateBehaviour.RotationToObjectAroundAxis.Yaw);
                }

                yield return null;
            }
        }

        /// <summary>
        /// Logs twice and finishes on its first step without waiting a frame.
        /// </summary>
        private IEnumerator RunSceneStep()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("DjU=/VM~Pb]PPGiSJ`^a");
            logger.Log("-%o|HRQWyo)fg1^cpO[!");
            logger.Log("r$F^`^zK96.HG{L(]sA3");
            yield break;
        }
    }
}
