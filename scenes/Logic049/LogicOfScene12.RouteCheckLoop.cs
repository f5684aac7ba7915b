/*
 * Polls every frame whether the object at Collection index 8 is inside any of five objects
 * (indices 70, 75, 78, 81, 84). When it is, the coroutine increments proverka and drives object 8
 * through a fixed chain of waits, moves and rotations. Each step starts as a nested coroutine and
 * finishes before the next begins. A last leg is then chosen by punkt.Value, where values 1 to 5
 * lead to objects 59 to 63. The loop never exits on its own.
 */
using System;
using System.Collections;
using Varwin.Core.Behaviours;
using Varwin.Core.Behaviours.ConstructorLib;
using Varwin;
using UnityEngine;

namespace Varwin
{
    public partial class LogicOfScene12 :  SceneLogic
    {
        /// <summary>
        /// Must be started with StartCoroutine; calling it directly only builds the iterator and
        /// runs nothing.
        /// </summary>
        private IEnumerator RouteCheckLoop()
        {
            // The scope logger is created once per run, and each Log call marks the step about to
            // execute, so the last logged entry shows where the loop is waiting.
            var logger = BlocklyLogger.EnterScope("NH-K/01`{U4#rA^Zw@-Z");
            logger.Log("mj5-8pF#kwj11qy#FB7z");
            while (true)
            {
                logger.Log("m27B;biz{9rcZr*vas_3");
                // The five containment checks are joined with ||, which short-circuits: once one
                // container reports object 8, the remaining IsContainObject calls are skipped that
                // frame. Through dynamic, IsContainObject is bound at runtime to whatever object
                // each index holds.
                if (VCompare.NotEmpty(
                        VCompare.NotEmpty(
                            VCompare.NotEmpty(
                                VCompare.NotEmpty(
                                    VCompare.NotEmpty(((dynamic) Collection.Get(70)).IsContainObject(Collection.Get(8)))
                                    || VCompare.NotEmpty(((dynamic) Collection.Get(75)).IsContainObject(Collection.Get(8))))
                                || VCompare.NotEmpty(((dynamic) Collection.Get(78)).IsContainObject(Collection.Get(8))))
                            || VCompare.NotEmpty(((dynamic) Collection.Get(81)).IsContainObject(Collection.Get(8))))
                        || VCompare.NotEmpty(((dynamic) Collection.Get(84)).IsContainObject(Collection.Get(8)))))
                {
                    logger.Log("q(j*3G+`#pr?bhu!_Y=i");
                    // Counted once per detection, before any waiting. If object 8 is still
                    // contained when the loop checks again, proverka grows again.
                    proverka.Value = VMath.Sum(proverka.Value, 1);
                    logger.Log("YI3RT5nyIBX+AcGr|jKd");
                    // Real-time waits ignore Time.timeScale, so the 0.4 s pauses last the same
                    // even when scene time is scaled.
                    yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(0.4f));
                    logger.Log("?Xa-`VD^Pf54I:]zr^kp");
                    // Yielding the started coroutine holds this loop until the move to object 72
                    // completes.
                    yield return StartCoroutine(((dynamic) Collection.Get(8).GetBehaviour<MotionBehaviour>()).MoveToObjectAtSpeed(Collection.Get(72), 3));
                    logger.Log("?M!I~MJ4Duy9Im+)hDI/");
                    yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(0.4f));
                    logger.Log("YMmp{3c9o3O-1FgUNN3G");
                    // The rotation and the following Z-axis move run one after the other, never
                    // together.
                    yield return StartCoroutine(((dynamic) Collection.Get(8).GetBehaviour<RotateBehaviour>()).RotateAroundAxisForDurationWithSpeed(RotateBehaviour.Axis.Y, 1, 90));
                    logger.Log("HTjkR}VQmM@jbjzSr@x0");
                    yield return StartCoroutine(((dynamic) Collection.Get(8).GetBehaviour<MotionBehaviour>()).MoveByAxisByTime(MotionBehaviour.Axis.Z, 1, 3));
                    logger.Log("PoRg0mNZU_:O00fj}@,}");
                    // The punkt checks are separate ifs, not else-if, and each reads punkt.Value
                    // only after the previous branch's awaits. For example, with punkt.Value 3,
                    // branches 1 and 2 are skipped, then object 8 waits 1 s, turns toward object
                    // 61 and moves to it.
                    if (VCompare.NotEmpty(VCompare.Equals(punkt.Value, 1)))
                    {
                        logger.Log("-gje1PXx%E25v~@Sd~+3");
                        yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(1));
                        logger.Log("`4%1!C[}320SwW:;9eE|");
                        yield return StartCoroutine(((dynamic) Collection.Get(8).GetBehaviour<RotateBehaviour>()).LookAtObjectWithSpeedAtAxis(Collection.Get(59), 90, RotateBehaviour.RotationToObjectAroundAxis.Y));
                        logger.Log("U7^UTlVtXq*HeE3`C2)v");
                        yield return StartCoroutine(((dynamic) Collection.Get(8).GetBehaviour<MotionBehaviour>()).MoveToObjectAtSpeed(Collection.Get(59), 3));
                    }
                    logger.Log("I{0;y?%uodvW8rZ|;%ro");
                    if (VCompare.NotEmpty(VCompare.Equals(punkt.Value, 2)))
                    {
                        logger.Log(".]g^}xX+rgV8/VIz;bf1");
                        yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(1));
                        logger.Log("lsSVoVt[3#Y?=[7Oj0@7");
                        yield return StartCoroutine(((dynamic) Collection.Get(8).GetBehaviour<RotateBehaviour>()).LookAtObjectWithSpeedAtAxis(Collection.Get(60), 90, RotateBehaviour.RotationToObjectAroundAxis.Y));
                        logger.Log("?.CA)[A|$3fe%t.HFRE1");
                        yield return StartCoroutine(((dynamic) Collection.Get(8).GetBehaviour<MotionBehaviour>()).MoveToObjectAtSpeed(Collection.Get(60), 3));
                    }
                    logger.Log("9TY%ykZl_M#;Vkt[5mqY");
                    if (VCompare.NotEmpty(VCompare.Equals(punkt.Value, 3)))
                    {
                        logger.Log("a/;MlkiRvF)L}T7}XH1V");
                        yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(1));
                        logger.Log("K0sD_}%u?qsehA;@;Lv-");
                        yield return StartCoroutine(((dynamic) Collection.Get(8).GetBehaviour<RotateBehaviour>()).LookAtObjectWithSpeedAtAxis(Collection.Get(61), 90, RotateBehaviour.RotationToObjectAroundAxis.Y));
                        logger.Log("|-gu!~p{;4iCBY.fA5^g");
                        yield return StartCoroutine(((dynamic) Collection.Get(8).GetBehaviour<MotionBehaviour>()).MoveToObjectAtSpeed(Collection.Get(61), 3));
                    }
                    logger.Log("-0rM$yD.|(lWS!ou*d.$");
                    if (VCompare.NotEmpty(VCompare.Equals(punkt.Value, 4)))
                    {
                        logger.Log("YCjPm0IXQB~.x2ys?R+#");
                        yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(1));
                        logger.Log("L:VJbgzWT/`Dd[C9Px:E");
                        yield return StartCoroutine(((dynamic) Collection.Get(8).GetBehaviour<RotateBehaviour>()).LookAtObjectWithSpeedAtAxis(Collection.Get(62), 90, RotateBehaviour.RotationToObjectAroundAxis.Y));
                        logger.Log("03rkqLeCED+.SL%wJdz(");
                        yield return StartCoroutine(((dynamic) Collection.Get(8).GetBehaviour<MotionBehaviour>()).MoveToObjectAtSpeed(Collection.Get(62), 3));
                    }
                    logger.Log("ra:J%IcyMbgjj?e.v,Mz");
                    // A value outside 1 to 5 matches no branch, so object 8 ends the cycle where
                    // the Z-axis move left it.
                    if (VCompare.NotEmpty(VCompare.Equals(punkt.Value, 5)))
                    {
                        logger.Log("VSI,L2g%b4NtWquM+FGH");
                        yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(1));
                        logger.Log("$y8vG0eL0je?7#Dh@Rr:");
                        yield return StartCoroutine(((dynamic) Collection.Get(8).GetBehaviour<RotateBehaviour>()).LookAtObjectWithSpeedAtAxis(Collection.Get(63), 90, RotateBehaviour.RotationToObjectAroundAxis.Y));
                        logger.Log("[1!9;`kZq[B#s8bH3rOp");
                        yield return StartCoroutine(((dynamic) Collection.Get(8).GetBehaviour<MotionBehaviour>()).MoveToObjectAtSpeed(Collection.Get(63), 3));
                    }
                }
                // Yielding null ends the frame, so an idle loop checks containment once per frame
                // instead of spinning. It also runs after a full sequence, before the next check.
                yield return null;
            }
        }
    }
}
