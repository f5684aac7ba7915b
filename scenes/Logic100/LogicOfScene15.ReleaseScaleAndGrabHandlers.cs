/*
 * Coroutine handlers drive scene objects fetched from Collection by numeric id. Each handler opens
 * a BlocklyLogger scope, logs before each step, and closes that scope at its end. Some run their
 * steps in sequence by yielding on nested coroutines and realtime waits, so each move or release
 * finishes before the next step starts. Others do all their work at once and end with yield break.
 */
using System.Collections;
using Varwin.Core.Behaviours.ConstructorLib;
using Varwin.Public;
using System;
using Varwin;
using UnityEngine;
using Object = System.Object;
using Varwin.Core.Behaviours;

namespace Varwin
{
    public partial class LogicOfScene15 : SceneLogic
    {
        /// <summary>
        /// Moves object 108 to 113, pauses 3 s, moves it to 109, then teleports it to 113; yielding
        /// on StartCoroutine waits for each move to end before the next starts.
        /// </summary>
        private IEnumerator ButtonReleasedHandler2(Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("8CL4o-/%um(D){R5#s%e");
            logger.Log("SD/wMt_#d;la,r,_*-(u");
            yield return this.StartCoroutine(Collection.Get(108).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(Collection.Get(113), 4));
            logger.Log("#YrRMZYH(C5vBLAq|vk=");
            // WaitForSecondsRealtime counts unscaled time, so the pause stays 3 real seconds even
            // if Time.timeScale changes.
            yield return new WaitForSecondsRealtime(Convert.ToSingle(3));
            logger.Log("NiSy?r(t|7xL75u}a`_?");
            yield return this.StartCoroutine(Collection.Get(108).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(Collection.Get(109), 4));
            logger.Log(".OH,Owuv^3(sRk?JTu*s");
            Collection.Get(108).GetBehaviour<MotionBehaviour>().TeleportTo(Collection.Get(113));
            BlocklyLogger.ExitScope(logger);
        }

        private IEnumerator ButtonReleasedHandler3(Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("(,gAi%NXeIxUybR)?]zl");
            logger.Log("lu#lHtg0oAHSH~2!%0eO");
            // Each item of Pifagor_4_tekst.Value is shown on object 30 for 3 s, so 4 items take
            // about 12 s before the text is cleared; an empty collection goes straight to
            // clearing.
            foreach (dynamic z in Pifagor_4_tekst.Value)
            {
                logger.Log("iR]vpxz!uHswfgCcDiBk");
                ((dynamic)Collection.Get(30)).SetTextBlockly(z);
                logger.Log("f3`0c*[Zp_vy%YRS9^?H");
                yield return new WaitForSecondsRealtime(Convert.ToSingle(3));
            }

            logger.Log("$!@+c!IPV4j1}iI|A0tz");
            ((dynamic)Collection.Get(30)).SetTextBlockly("");
            logger.Log("r$e_![Ti=D15U:IGW,=q");
            // Reached only after the loop and the clearing, and the Release coroutine of object 31
            // is awaited before the scope closes.
            yield return this.StartCoroutine(((dynamic)Collection.Get(31)).Release());
            BlocklyLogger.ExitScope(logger);
        }

        /// <summary>
        /// Same pattern as ButtonReleasedHandler3, but with Pifagor_7, objects 51 and 53, and 2 s
        /// per item.
        /// </summary>
        private IEnumerator ButtonReleasedHandler4(Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope(";Al!#)8y)#w+/GmkLHD{");
            logger.Log("6790%1(`/Sp!}U.I8i@Z");
            foreach (dynamic z in Pifagor_7.Value)
            {
                logger.Log("ig~yus1F${BN`Xg0,jLq");
                ((dynamic)Collection.Get(51)).SetTextBlockly(z);
                logger.Log("CUG0J;5xK@8:SDZ_:Zc,");
                yield return new WaitForSecondsRealtime(Convert.ToSingle(2));
            }

            logger.Log("AekTz$OS1B=9;9pCYNh0");
            ((dynamic)Collection.Get(51)).SetTextBlockly("");
            logger.Log("+*4EP=0jO{+!(rAj4^BA");
            yield return this.StartCoroutine(((dynamic)Collection.Get(53)).Release());
            BlocklyLogger.ExitScope(logger);
        }

        private IEnumerator OnCommonScalingFinishedHandler1(Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("`g_g!^oHcX#}}8F+[C6?");
            logger.Log("SrG5bM4b.=S!5}qiw(-;");
            // Object 20 is switched off before the text of object 14 is set and back on after;
            // nothing yields between, so all three steps happen in one frame.
            Collection.Get(20).Deactivate();
            logger.Log("[?/x$[{@e{JS!56UVa-O");
            ((dynamic)Collection.Get(14)).SetTextBlockly("Квадрат гипотенузы  в прямоугольном треугольнике равен сумме квадратов двух его катетов");
            logger.Log(")x(,}-FQ-5o90,=?ZL@R");
            Collection.Get(20).Activate();
            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        private IEnumerator OnObjectGrabbedHandler1(Object hand, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("udo/y|KJfY3gh|rZ-K50");
            logger.Log("@kOU.rA9.EKKRG]9U,_c");
            ((dynamic)Collection.Get(27)).Play();
            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        private IEnumerator OnObjectUnGrabbedHandler1(Object hand, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("g}IsM1L8UFmk/rd:3.d6");
            logger.Log("Df/T=lZ@bL,f3w,[eb#H");
            ((dynamic)Collection.Get(27)).Stop();
            logger.Log("3fevkR@2?9^g/}pqU,_8");
            // On each ungrab, after object 27 stops, object 26 is teleported to object 28.
            Collection.Get(26).GetBehaviour<MotionBehaviour>().TeleportTo(Collection.Get(28));
            BlocklyLogger.ExitScope(logger);
            yield break;
        }
    }
}
