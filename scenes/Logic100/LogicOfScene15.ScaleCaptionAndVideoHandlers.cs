/*
 * Handlers that run as coroutines when a scene object is used: each opens a logger scope, logs,
 * acts on an object looked up in Collection by numeric id, then closes the scope. Some wait on
 * nested coroutines through StartCoroutine so that ExitScope runs only after scaling or video work
 * ends; the others act at once and end with yield break.
 */
using System;
using System.Collections;
using UnityEngine;
using Varwin.Core.Behaviours.ConstructorLib;

namespace Varwin
{
    public partial class LogicOfScene15 : SceneLogic
    {
        IEnumerator OnObjectUsedHandler2(dynamic hand, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("Rz:}5VL@KcDNEuiak^_B");
            logger.Log("So:Xd]v4(wu,5h#1=a/p");
            // Yielding the started coroutine keeps the logger scope open until
            // ScaleByAFactorForTime on object 20 completes.
            yield return StartCoroutine(Collection.Get(20).GetBehaviour<ScaleBehaviour>().ScaleByAFactorForTime(0.1f, 0));
            BlocklyLogger.ExitScope(logger);
        }

        IEnumerator OnObjectUsedHandler3(dynamic hand, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("!Z?fs1Vq4emV%f~NFI@)");
            logger.Log("$tGX:-AFPu=4emKE9J}n");
            Collection.Get(257).Play();
            BlocklyLogger.ExitScope(logger);
            // With no other yield, this yield break is what lets the method compile as an
            // IEnumerator coroutine.
            yield break;
        }

        IEnumerator OnObjectUsedHandler4(dynamic hand, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("x:KTu-)H#pfA,*H*|H.M");
            logger.Log("woy#i]HW9a}7|Ri]fP@E");
            // The two strings are joined with Environment.NewLine between them, so the text shows
            // on two lines.
            Collection.Get(35).SetTextBlockly(VString.Concat(new object[] { "Пифагор", Environment.NewLine, "570 г до н.э." }));
            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        IEnumerator OnObjectUsedHandler5(dynamic hand, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("s*{+a-=y^aPi?C%OP4%`");
            logger.Log("v%=jUCzuP)^*-xhi3LAj");
            Collection.Get(73).LoadVideo();
            logger.Log("yp(~24oA)^v6%saN=NWn");
            yield return StartCoroutine(Collection.Get(73).LoadAndPlay());
            BlocklyLogger.ExitScope(logger);
        }

        IEnumerator OnObjectUsedHandler6(dynamic hand, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("h(dKGgZvB1r)IItfn*0)");
            logger.Log("d^zr{giC*o0RHx3PWk;5");
            // Each use toggles object 73: playback found by VCompare.NotEmpty is paused; otherwise
            // the video is loaded and played.
            if (VCompare.NotEmpty(Collection.Get(73).IsPlaying()))
            {
                logger.Log("wR6-wgChy/5]-6jsI;vf");
                yield return StartCoroutine(Collection.Get(73).Pause());
            }
            else
            {
                logger.Log("$zs,Q.OI;P6(Th[9bT0#");
                yield return StartCoroutine(Collection.Get(73).LoadAndPlay());
            }
            BlocklyLogger.ExitScope(logger);
        }

    }
}
