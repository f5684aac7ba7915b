namespace Varwin
{
    public partial class LogicOfScene52 : SceneLogic
    {
        /// <summary>
        /// Runs as a coroutine after the object finishes a path movement. The waypoint it reached
        /// is compared against tochka1..tochka8 in order, and each match sends it on to the next
        /// point, with tochka8 wrapping to tochka1.
        /// </summary>
        private System.Collections.IEnumerator OnPathTargetedMovementFinishedHandler1(int wayPointIndex, dynamic waypoint, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("z2g#.pMTN@YeT;iTcMTa");
            
            #pragma warning disable CS0168
            {
                /*/ Move start (1) /*/
                logger.Log("]=^egOFYi^Ih2s(:nK@F");
                // This move always happens first, whatever waypoint was reached, and the checks
                // below only begin once the object has arrived at tochka2.
                yield return StartCoroutine(Collection.Get(159).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>().MoveToObjectAtSpeed(tochka2.Value, 5));
                /*/ Move end (1) /*/
                // Condition (Compare objects) start (2)
                logger.Log("XGqXmi,qU]Xz8+jXH:A/");
                // The checks are separate ifs, not else-ifs, and they run one after another on the
                // same waypoint value. A single call can therefore make more than one move. For
                // example, reaching tochka2 sends the object to tochka2 and then to tochka3.
                if (VCompare.NotEmpty(VCompare.Equals(waypoint, tochka2.Value))){
                    /*/ Move start (6) /*/
                    logger.Log("e;]q0/e9KO%ae`bpi#_M");
                    // Every move uses speed 5 and targets object 159 from the collection, so
                    // changing the speed or the object means editing all nine calls.
                    yield return StartCoroutine(Collection.Get(159).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>().MoveToObjectAtSpeed(tochka3.Value, 5));
                    /*/ Move end (6) /*/
                }
                // Condition (Compare objects) end (2)
                // Condition (Compare objects) start (7)
                logger.Log("`dmY3g$A8N1$9S%Cm_Nt");
                if (VCompare.NotEmpty(VCompare.Equals(waypoint, tochka3.Value))){
                    /*/ Move start (11) /*/
                    logger.Log("0{,2Fb_,,Gf4BVybmDRq");
                    yield return StartCoroutine(Collection.Get(159).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>().MoveToObjectAtSpeed(tochka4.Value, 5));
                    /*/ Move end (11) /*/
                }
                // Condition (Compare objects) end (7)
                // Condition (Compare objects) start (12)
                logger.Log("IjH*C%[nVBh]yN9F$nNm");
                if (VCompare.NotEmpty(VCompare.Equals(waypoint, tochka4.Value))){
                    /*/ Move start (16) /*/
                    logger.Log("om^Do,#Q@]JS$+Yg.|)`");
                    yield return StartCoroutine(Collection.Get(159).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>().MoveToObjectAtSpeed(tochka5.Value, 5));
                    /*/ Move end (16) /*/
                }
                // Condition (Compare objects) end (12)
                // Condition (Compare objects) start (17)
                logger.Log("+%j{g|[:vA-G29`My54?");
                if (VCompare.NotEmpty(VCompare.Equals(waypoint, tochka5.Value))){
                    /*/ Move start (21) /*/
                    logger.Log("0dQ5|tmc}.7|mz#=O.4a");
                    yield return StartCoroutine(Collection.Get(159).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>().MoveToObjectAtSpeed(tochka6.Value, 5));
                    /*/ Move end (21) /*/
                }
                // Condition (Compare objects) end (17)
                // Condition (Compare objects) start (22)
                logger.Log("gF[-4[OD6N=@}_[A@r^4");
                if (VCompare.NotEmpty(VCompare.Equals(waypoint, tochka6.Value))){
                    /*/ Move start (26) /*/
                    logger.Log("LMS2ZUI1NwheMzXO8^)L");
                    yield return StartCoroutine(Collection.Get(159).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>().MoveToObjectAtSpeed(tochka7.Value, 5));
                    /*/ Move end (26) /*/
                }
                // Condition (Compare objects) end (22)
                // Condition (Compare objects) start (27)
                logger.Log("#T=6mF]6,R[d_l/z/3.D");
                if (VCompare.NotEmpty(VCompare.Equals(waypoint, tochka7.Value))){
                    /*/ Move start (31) /*/
                    logger.Log("]}Yj-D5!Gb*3RajNQwr(");
                    yield return StartCoroutine(Collection.Get(159).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>().MoveToObjectAtSpeed(tochka8.Value, 5));
                    /*/ Move end (31) /*/
                }
                // Condition (Compare objects) end (27)
                // Condition (Compare objects) start (32)
                logger.Log("nCVsbO8+RcKe.kO]t8EC");
                if (VCompare.NotEmpty(VCompare.Equals(waypoint, tochka8.Value))){
                    /*/ Move start (36) /*/
                    logger.Log("ya6~k8P~:o5OfLFHM]}n");
                    // This move closes the loop, so the object never stops on its own.
                    yield return StartCoroutine(Collection.Get(159).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>().MoveToObjectAtSpeed(tochka1.Value, 5));
                    /*/ Move end (36) /*/
                }
                // Condition (Compare objects) end (32)
                // Condition (Compare objects) start (37)
                logger.Log("IQ/vBb=Q_{$9b`o{zpNj");
                // This check comes last, so after reaching tochka1 the object moves to tochka2,
                // even though it was already sent there at the start.
                if (VCompare.NotEmpty(VCompare.Equals(waypoint, tochka1.Value))){
                    /*/ Move start (41) /*/
                    logger.Log(":4=H$F8YrY}A!qBXuieB");
                    yield return StartCoroutine(Collection.Get(159).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>().MoveToObjectAtSpeed(tochka2.Value, 5));
                    /*/ Move end (41) /*/
                }
                // Condition (Compare objects) end (37)
            }
            #pragma warning restore CS0168
            
            // The scope opened above is only exited when the coroutine runs to the end. If the
            // coroutine is stopped early or a move throws, this line is skipped.
            BlocklyLogger.ExitScope(logger);
        }
    }
}
