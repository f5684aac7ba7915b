/*
 * Polls several scene objects once per frame and, when one of them reports being used, sends
 * motion or rotation commands to object 45: movement along X, a turn around Y in either direction
 * combined with movement, movement up or down along Y, or a turn to a fixed orientation. Each
 * check and each command is preceded by a log call on one logger scope opened at start. Object 45
 * receives every command, while objects 48, 50, 51, 53, 55 and 215 act only as triggers read
 * through their interaction behaviour.
 */
namespace Varwin
{
    using System.Collections;
    using System.Linq.Expressions;
    using Microsoft.CSharp.RuntimeBinder;
    using System.Runtime.CompilerServices;
    using Varwin.Core.Behaviours.ConstructorLib;
    using Varwin.Data.ServerData;
    using Varwin.PublicAPI;
    using Varwin.UI;
    using Varwin.WWW;
    using Varwin;
    using UnityEngine;
    
    public class LogicOfScene12 : SceneLogic
    {
        /// <summary>
        /// Returns IEnumerator, so it runs as a Unity coroutine; the loop below has no exit
        /// condition and keeps polling until the coroutine is stopped from outside.
        /// </summary>
        public IEnumerator Start()
        {
            // One logger scope is opened before the loop and reused by every log call on every
            // pass.
            BlocklyLogger logger = BlocklyLogger.EnterScope("]:5k5E3nP,q~:]!h%~%b");

            logger.Log("C0;QFAwK!v##MTkNP=i:");

            while (true)
            {
                logger.Log("Ah,[63EQ[y%fcKRsAEpH");

                // The checks are separate ifs rather than else-ifs, so if several triggers are in
                // use in the same frame, all of their blocks run in the order written during one
                // pass.
                if (VCompare.NotEmpty(Collection.Get(48).GetBehaviour<InteractionBehaviour>().IsUsing()))
                {
                    logger.Log("Lt=C(uG,-QbDvxt2SC}u");
                    // Speed 1 along the X axis; the stop call below follows in the same pass, with
                    // no yield between the two calls.
                    Collection.Get(45).GetBehaviour<MotionBehaviour>().MoveByAxisWithSpeed(MotionBehaviour.Axis.X, 1);

                    logger.Log("B~[L$.RL^2hI=tTfgU)_");
                    Collection.Get(45).GetBehaviour<MotionBehaviour>().StopAnyMovement();
                }

                logger.Log("R59(3%q$f$@+3QJH1E7w");

                if (VCompare.NotEmpty(Collection.Get(50).GetBehaviour<InteractionBehaviour>().IsUsing()))
                {
                    logger.Log("PVc+J=c*|h1`R6i9N7A`");
                    // A speed of +90 here and -90 in the block for object 51 turn object 45 in
                    // opposite directions around Y; each block stops rotation only after it stops
                    // movement.
                    Collection.Get(45).GetBehaviour<RotateBehaviour>().RotateAroundAxisWithSpeed(RotateBehaviour.Axis.Y, 90);

                    logger.Log("#ow3pkKz@5~?86AF?vaN");
                    Collection.Get(45).GetBehaviour<MotionBehaviour>().MoveByAxisWithSpeed(MotionBehaviour.Axis.X, 1);

                    logger.Log("uy~v1-h^QM@aPc3K0sAt");
                    Collection.Get(45).GetBehaviour<MotionBehaviour>().StopAnyMovement();

                    logger.Log(")E@w;B;GX[8,EgbTUq:4");
                    Collection.Get(45).GetBehaviour<RotateBehaviour>().StopAnyRotation();
                }

                logger.Log("j;P:,{;~(p.k++HDW_Z6");

                if (VCompare.NotEmpty(Collection.Get(51).GetBehaviour<InteractionBehaviour>().IsUsing()))
                {
                    logger.Log("`F[,jsLEQwmriYX7VT-p");
                    Collection.Get(45).GetBehaviour<RotateBehaviour>().RotateAroundAxisWithSpeed(RotateBehaviour.Axis.Y, -90);

                    logger.Log("d|gxR)#z-cC3D!%}PFoK");
                    Collection.Get(45).GetBehaviour<MotionBehaviour>().MoveByAxisWithSpeed(MotionBehaviour.Axis.X, 1);

                    logger.Log("RG8[04{qHvnBp+Y-LFOh");
                    Collection.Get(45).GetBehaviour<MotionBehaviour>().StopAnyMovement();

                    logger.Log("%WEh8;rOy*1(=~7(WFYI");
                    Collection.Get(45).GetBehaviour<RotateBehaviour>().StopAnyRotation();
                }

                logger.Log("D^BK$[ll`BMlNCvIwLny");

                if (VCompare.NotEmpty(Collection.Get(53).GetBehaviour<InteractionBehaviour>().IsUsing()))
                {
                    logger.Log("nA1Pz$7rEPnHtcr[rG=f");
                    // Speed 1 along the Y axis; the block for object 55 uses -1 for the opposite
                    // direction.
                    Collection.Get(45).GetBehaviour<MotionBehaviour>().MoveByAxisWithSpeed(MotionBehaviour.Axis.Y, 1);

                    logger.Log("6U`pTXu?RJQ]di5TX0}y");
                    Collection.Get(45).GetBehaviour<MotionBehaviour>().StopAnyMovement();
                }

                logger.Log("8K5=+-N:w?[P0Q,6w4V_");

                if (VCompare.NotEmpty(Collection.Get(55).GetBehaviour<InteractionBehaviour>().IsUsing()))
                {
                    logger.Log("uwZz)#V|9b;]M6-g[;{Q");
                    Collection.Get(45).GetBehaviour<MotionBehaviour>().MoveByAxisWithSpeed(MotionBehaviour.Axis.Y, -1);

                    logger.Log("Ev6Ir:VN-e(~K}=9u3Nl");
                    Collection.Get(45).GetBehaviour<MotionBehaviour>().StopAnyMovement();
                }

                logger.Log("=h0e`IRCLYYwZbuSeey+");

                if (VCompare.NotEmpty(Collection.Get(55).GetBehaviour<InteractionBehaviour>().IsUsing()))
                {
                    logger.Log("3=NgfFAek@_Ij1p=+ohs");
                    Collection.Get(45).GetBehaviour<MotionBehaviour>().MoveByAxisWithSpeed(MotionBehaviour.Axis.Y, -1);

                    logger.Log("Lo*`2%Psq[Werdn40IJ;");
                    Collection.Get(45).GetBehaviour<MotionBehaviour>().StopAnyMovement();
                }

                logger.Log("c:a-_JMI*i=dCB6hl+7A");

                if (VCompare.NotEmpty(Collection.Get(215).GetBehaviour<InteractionBehaviour>().IsUsing()))
                {
                    logger.Log("p%vLa[5p6|GP[]g,878X");
                    // This is the only awaited call: yielding to StartCoroutine suspends the loop
                    // until the rotation towards (0, 90, 0) at speed 180 finishes, and no other
                    // trigger is polled until then.
                    yield return this.StartCoroutine(Collection.Get(45).GetBehaviour<RotateBehaviour>().RotateToVectorWithSpeed(DynamicCast.ConvertToVector3(0, 90, 0), 180));

                    logger.Log("ULg3@Gj47pUt2oV^}q8V");
                    Collection.Get(45).GetBehaviour<RotateBehaviour>().StopAnyRotation();

                    logger.Log("i1Uqop@IqG%;p[g{zL]A");
                    // After the rotation ends, forces are also cleared through the physics
                    // behaviour, not only the rotation.
                    Collection.Get(45).GetBehaviour<PhysicsBehaviour>().StopAnyForce();
                }

                // Yields for one frame so the endless loop hands control back to Unity on every
                // pass; without this yield the main thread would never return from the loop.
                yield return null;
            }
        }
    }
}
