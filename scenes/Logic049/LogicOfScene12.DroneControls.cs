/*
 * Polls six held controls each frame and steers object 313 with them. Objects 12 and 14 move it
 * along X at speed 3 and -3. Objects 10 and 7 turn it about Y at 90 and -90. Objects 289 and 290
 * move it along Y at 3 and -3. Each branch calls StopAnyForce on the physics behaviour, then the
 * move or turn, then the matching stop, all within the same pass. The only shared state read here
 * is env.Value, which is reread on every pass, so a change made elsewhere takes effect on the next
 * frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using Varwin;
using Varwin.Core.Behaviours.ConstructorLib;
using Varwin.Data;
using Varwin.Data.ServerData;
using Varwin.Public;
using Varwin.WWW;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Varwin
{
    public partial class LogicOfScene12 : SceneLogic
    {
        /// <summary>
        /// Coroutine that never finishes: each pass checks the mode and the six controls, then
        /// yields one frame, so it runs until the scene logic stops it.
        /// </summary>
        private IEnumerator DriveDroneFromControls()
        {
            // Every step is logged within this scope before it runs, so the log shows how far a
            // pass got.
            var logger = BlocklyLogger.EnterScope("]+ae-A0`se)l2Z-`7ro+");
            // Logged once before the loop, so it marks the start of the coroutine rather than any
            // single pass.
            logger.Log("wt0k3G@cVyi!ynVZX$Hk");
            // No local state carries over between passes; every check reads env.Value and the six
            // controls afresh from Collection.
            while (true)
            {
                // Logged on every frame before the mode check, so it appears even while env.Value
                // is not 0.
                logger.Log("%H4Jg?LD/J_#{HfE*}Bo");
                // Controls are read only while env.Value equals 0; any other value leaves object
                // 313 untouched but the loop keeps polling.
                if (VCompare.NotEmpty(VCompare.Equals(env.Value, 0)))
                {
                    logger.Log("[HqEzM]F_kLl.*b8bp5}");
                    // The six checks are independent ifs, not else-ifs, so several held controls
                    // all act on object 313 within the same frame, in this fixed order.
                    if (VCompare.NotEmpty(((dynamic) Collection.Get(12).GetBehaviour<InteractionBehaviour>()).IsUsing()))
                    {
                        // Every branch uses the same order: StopAnyForce on the physics behaviour
                        // of object 313, then the move or turn, then the stop call.
                        logger.Log("_1va?:p(KAqnPSQ[xvDo");
                        ((dynamic) Collection.Get(313).GetBehaviour<PhysicsBehaviour>()).StopAnyForce();
                        logger.Log("X]R1@En~{Xc7/T!#Nhvx");
                        ((dynamic) Collection.Get(313).GetBehaviour<MotionBehaviour>()).MoveByAxisWithSpeed(MotionBehaviour.Axis.X, 3);
                        // The move is stopped in the same pass that started it, so while the
                        // control stays held the start and stop pair is issued again on each
                        // frame.
                        logger.Log("*%VC$X9:[ou`1v(6RRT5");
                        ((dynamic) Collection.Get(313).GetBehaviour<MotionBehaviour>()).StopAnyMovement();
                    }
                    logger.Log("+#d]Jd#;w/vmS$L]X]8I");
                    // Object 14 mirrors object 12 with speed -3, so holding both in one frame
                    // issues the X move twice with opposite signs, first +3 and then -3.
                    if (VCompare.NotEmpty(((dynamic) Collection.Get(14).GetBehaviour<InteractionBehaviour>()).IsUsing()))
                    {
                        logger.Log("Z[mVulS_6,B2jg,r{*^h");
                        ((dynamic) Collection.Get(313).GetBehaviour<PhysicsBehaviour>()).StopAnyForce();
                        logger.Log("mjtK;Pomk8:sx:WsSczs");
                        ((dynamic) Collection.Get(313).GetBehaviour<MotionBehaviour>()).MoveByAxisWithSpeed(MotionBehaviour.Axis.X, -3);
                        logger.Log("zrK1q.ud[}m_XtSKFM9z");
                        ((dynamic) Collection.Get(313).GetBehaviour<MotionBehaviour>()).StopAnyMovement();
                    }
                    logger.Log("}u%?$=Aj=eMNSm![%XyK");
                    // Object 10 turns object 313 about Y at 90, and object 7 below uses -90, so
                    // the two form a left and right pair.
                    if (VCompare.NotEmpty(((dynamic) Collection.Get(10).GetBehaviour<InteractionBehaviour>()).IsUsing()))
                    {
                        logger.Log("Hy0S-DCW}O)v},|,/5I1");
                        ((dynamic) Collection.Get(313).GetBehaviour<PhysicsBehaviour>()).StopAnyForce();
                        // Turning goes through RotateBehaviour rather than MotionBehaviour, so
                        // StopAnyRotation, not StopAnyMovement, ends it.
                        logger.Log("]f^uW4*oh8|NGV@!Pvo5");
                        ((dynamic) Collection.Get(313).GetBehaviour<RotateBehaviour>()).RotateAroundAxisWithSpeed(RotateBehaviour.Axis.Y, 90);
                        logger.Log("BcVTaOC)SLDD0kZ(RWyf");
                        ((dynamic) Collection.Get(313).GetBehaviour<RotateBehaviour>()).StopAnyRotation();
                    }
                    logger.Log("CIKAfF8XN(8yF~2fL^~p");
                    if (VCompare.NotEmpty(((dynamic) Collection.Get(7).GetBehaviour<InteractionBehaviour>()).IsUsing()))
                    {
                        logger.Log("2a@Ki${E=r6:]*zMjZy6");
                        ((dynamic) Collection.Get(313).GetBehaviour<PhysicsBehaviour>()).StopAnyForce();
                        logger.Log("pQnJ+lG{w.JnQSUe;6Q5");
                        ((dynamic) Collection.Get(313).GetBehaviour<RotateBehaviour>()).RotateAroundAxisWithSpeed(RotateBehaviour.Axis.Y, -90);
                        logger.Log("i_hyM2=})/]Q?I8smT;5");
                        ((dynamic) Collection.Get(313).GetBehaviour<RotateBehaviour>()).StopAnyRotation();
                    }
                    logger.Log("W5I=#CbIafi#-}yvNU;:");
                    // Objects 289 and 290 drive the Y axis at +3 and -3, the same speed as the X
                    // pair.
                    if (VCompare.NotEmpty(((dynamic) Collection.Get(289).GetBehaviour<InteractionBehaviour>()).IsUsing()))
                    {
                        logger.Log("^nBgA]-c:niw^bo:i[k@");
                        ((dynamic) Collection.Get(313).GetBehaviour<PhysicsBehaviour>()).StopAnyForce();
                        logger.Log("A7r-i`k8S,lyki!y2ZsI");
                        ((dynamic) Collection.Get(313).GetBehaviour<MotionBehaviour>()).MoveByAxisWithSpeed(MotionBehaviour.Axis.Y, 3);
                        logger.Log("#N^aks:ohnI$t5SG[kC8");
                        ((dynamic) Collection.Get(313).GetBehaviour<MotionBehaviour>()).StopAnyMovement();
                    }
                    // Logged whether or not object 289 was held, since each check is reached in
                    // turn.
                    logger.Log("SS}#FG_F*8D]N2KrVX/w");
                    if (VCompare.NotEmpty(((dynamic) Collection.Get(290).GetBehaviour<InteractionBehaviour>()).IsUsing()))
                    {
                        logger.Log("E;aoO+aEeCMe*?ht29Y@");
                        ((dynamic) Collection.Get(313).GetBehaviour<PhysicsBehaviour>()).StopAnyForce();
                        logger.Log("=Wyq.1jnQ)biiQbSA3=m");
                        ((dynamic) Collection.Get(313).GetBehaviour<MotionBehaviour>()).MoveByAxisWithSpeed(MotionBehaviour.Axis.Y, -3);
                        logger.Log("LAV?`+)vf*JP`fxVgAG|");
                        ((dynamic) Collection.Get(313).GetBehaviour<MotionBehaviour>()).StopAnyMovement();
                    }
                }
                // Yielding null hands control back for exactly one frame; without it the endless
                // loop would never return and the frame would hang.
                yield return null;
            }
        }
    }
}
