/*
 * Three per-frame polling coroutines share the scene's variables. CountElapsedSeconds adds one to
 * vremya_prokhozhdeniya each real-time second while STOP is 0 and shows the total on object 444.
 * KON waits for XP to reach 13, then sets STOP to 1, which freezes that counter, and runs a
 * one-time sequence. change_episode keeps object 336 showing XP and switches objects 8 and 28
 * whenever sborka is 4.
 */
using System;
using UnityEngine;
using Varwin;
using Varwin.Core.Behaviours.ConstructorLib;
using System.Collections;
using System.Collections.Generic;
using Microsoft.CSharp.RuntimeBinder;
using Math = System.Math;

namespace Varwin
{
    public partial class LogicOfScene12: SceneLogic
    {
        private IEnumerator CountElapsedSeconds()
        {	        IBlocklyLogger __logger = BlocklyLogger.EnterScope("#X7aCJm@2B]qrN}T}6!#");
            __logger.Log("e=,Zk.yD84TxPYYBK:1*");
            while (true)
            {
                __logger.Log("LL7oIqFQLn[+0bB*3_ve");
                // Once STOP leaves 0 the count stops, but the loop keeps polling, so setting STOP
                // back to 0 would resume it.
                if (VCompare.NotEmpty(VCompare.Equals(this.STOP.Value, 0)))
                {
                    __logger.Log("uw#1?OF`F*[O6rV[7%=S");
                    // Real-time waiting is not slowed or stopped by Unity's time scale.
                    yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(1));
                    __logger.Log(".M/d]/wpIC-IO`bse{Kb");
                    this.vremya_prokhozhdeniya.Value = VMath.Sum(this.vremya_prokhozhdeniya.Value, 1);
                    __logger.Log(":yo(q`dbPcYO(x%;xTHV");
                    Collection.Get(444).SetTextBlockly(this.vremya_prokhozhdeniya.Value);
                }
                // This yield keeps the infinite loop from freezing the frame while STOP is not 0.
                // After a counted second, it also adds one frame before the next check.
                yield return null;
            }
        }
        private IEnumerator KON()
        {	        IBlocklyLogger __logger = BlocklyLogger.EnterScope("w3~1D;a,Nt`YD(-!=*uG");
            __logger.Log("u0kMtZ4E?Hs#%,qbj`;6");
            while (true)
            {
                __logger.Log("WK1fLut]Ia)aEW.*;s/N");
                // XP is checked every frame; the branch fires on the first frame it equals 13.
                if (VCompare.NotEmpty(VCompare.Equals(this.XP.Value, 13)))
                {
                    __logger.Log("_3l0PMWZyTApDX/}`BH@");
                    // Setting STOP to 1 freezes the elapsed-time counter in CountElapsedSeconds.
                    this.STOP.Value = 1;
                    __logger.Log("1I3T]{MHlpuwi$DqK;bf");
                    this.tsel.Value = 4;
                    __logger.Log("H.p.S[SKopI;]#59},zE");
                    // Control waits here until object 364's Y-axis move with arguments 3 and 3
                    // finishes, so 58 and 436 start only after it.
                    yield return StartCoroutine(Collection.Get(364).GetBehaviour<MotionBehaviour>().MoveByAxisAtDistance(MotionBehaviour.Axis.Y, 3, 3));
                    __logger.Log("|~{v6L5II]_`L6g$Th}@");
                    Collection.Get(58).Activate();
                    __logger.Log("itX=27jbi89$q9T?4i-G");
                    Collection.Get(436).Play();
                    __logger.Log("`~q@-9?;{Q%]K[79Q?z~");
                    // Only this coroutine ends, so only it reaches ExitScope.
                    BlocklyLogger.ExitScope(__logger);
                    yield break;
                }
                yield return null;
            }
        }
        private IEnumerator change_episode()
        {	        IBlocklyLogger __logger = BlocklyLogger.EnterScope("4`Jr,_(;77aiq5[E3!CT");
            __logger.Log("T$F0lQ$12}fu9#{jH]8y");
            while (true)
            {
                __logger.Log("|{tv+=D(?g15a}$jg_^G");
                // Nothing latches this branch, so it repeats every frame while sborka is 4.
                if (VCompare.NotEmpty(VCompare.Equals(this.sborka.Value, 4)))
                {
                    __logger.Log("H%5)FnorA0P?B#+44w?+");
                    Collection.Get(8).Activate();
                    __logger.Log("C=ki:MrjrUm[9JbdOfKj");
                    Collection.Get(28).Deactivate();
                }
                __logger.Log("9fn#|su1]TWXJ5Vr^rI*");
                // XP is written to the text every frame, whether or not the branch ran.
                Collection.Get(336).SetTextBlockly(this.XP.Value);
                yield return null;
            }
        }
    }
}
