/*
 * Runs coroutine handlers for scene objects. Three of them go through a list-valued variable and
 * write each entry in turn to a text object, with a fixed real-time pause after each. They then
 * press another object and wait for that press to finish. The other two activate object 33: one
 * also makes object 186 usable and sets Taimer_test to 30, and the other fills four text objects
 * with a question and three answer lines. Each handler opens a logger scope at its start and
 * closes it only when the coroutine runs to its end.
 */
using UnityEngine;
using System;
using Varwin.Core;
using System.Collections;
using System.Collections.Generic;
using System.Runtime;
using Varwin;
using Varwin.Core.Behaviours.ConstructorLib;
using Random = System.Random;

namespace Varwin
{
    public partial class LogicOfScene52 : SceneLogic
    {
        /// <summary>
        /// Shows each entry of informatsiya1 on object 155 for 3 seconds. With three entries, the
        /// object 154 press starts after 9 seconds.
        /// </summary>
        private IEnumerator ButtonPressedHandler1(Wrapper sender)
        {
            IBlocklyLogger _logger = BlocklyLogger.EnterScope("hACp3BjZslQHLNA`1ge?");
            _logger.Log("C*pU8ltV~ryaA?Ei|8h[");
            // An empty list skips straight to the press.
            foreach (var item in informatsiya1.Value)
            {
                _logger.Log("v5Y.)8L9/wif1Q!YAhdT");
                Collection.Get(155).SetTextBlockly(item);
                _logger.Log("x*w+?xcx;wuGmq[B@YI!");
                // WaitForSecondsRealtime ignores Time.timeScale, so the pace holds while the game
                // is slowed or paused.
                yield return new WaitForSecondsRealtime(Convert.ToSingle((3)));
            }
            _logger.Log("[DUFVU]Fptr=/7^JvPB+");
            // Yielding the started coroutine holds this handler until the press completes, so the
            // scope closes after it.
            yield return StartCoroutine((Collection.Get(154)).Press());
            BlocklyLogger.ExitScope(_logger);
        }
        private IEnumerator ButtonPressedHandler2(Wrapper sender)
        {
            IBlocklyLogger _logger = BlocklyLogger.EnterScope("Q,gLR~igXES3~}n)Wk^X");
            _logger.Log("6}O)o*`rXM]{kSNBaCv)");
            foreach (var item in informatsiya_reshenie.Value)
            {
                _logger.Log("plVJ#^2gme.)lrVJJ*n:");
                Collection.Get(158).SetTextBlockly(item);
                _logger.Log("}]3iD!rA|1J}`|B@@~9`");
                yield return new WaitForSecondsRealtime(Convert.ToSingle((3)));
            }
            _logger.Log("(e!61BpNe{b:6kA{g`,T");
            yield return StartCoroutine((Collection.Get(157)).Press());
            BlocklyLogger.ExitScope(_logger);
        }
        private IEnumerator ButtonPressedHandler3(Wrapper sender)
        {
            IBlocklyLogger _logger = BlocklyLogger.EnterScope("=.qh;2U(TwLW8)/HQnj_");
            _logger.Log("N:C5W[=-K,KIrG%orsor");
            foreach (var item in informatsiya_2.Value)
            {
                _logger.Log("i/tY{)L1oB;,^u{t]nj=");
                Collection.Get(160).SetTextBlockly(item);
                _logger.Log("n%e%xB5ixZ3-(Zjhh+f~");
                // This pause is 4 seconds, not the 3 used by the other two handlers.
                yield return new WaitForSecondsRealtime(Convert.ToSingle((4)));
            }
            _logger.Log("y5P:n.vG:bA`WY1hto@]");
            yield return StartCoroutine((Collection.Get(161)).Press());
            BlocklyLogger.ExitScope(_logger);
        }
        private IEnumerator OnObjectUsedHandler1(dynamic hand, Wrapper sender)
        {
            IBlocklyLogger _logger = BlocklyLogger.EnterScope("H]mMq]oH;Dr,IWssqkOk");
            _logger.Log("rLGF]1kC$lm|3,k=fLQA");
            // Object 186 becomes usable from this point on.
            Collection.Get(186).GetBehaviour<InteractionBehaviour>().UsingSetter = InteractionBehaviour.Using.Usable;
            _logger.Log("`i6EBV0/1RutdtPDC=@z");
            Collection.Get(33).Activate();
            _logger.Log("k$^cX-6[H=Sgp,+M^Wn-");
            Taimer_test.Value = (30);
            BlocklyLogger.ExitScope(_logger);
            // There is no yield before this, so the handler finishes in the frame it is started.
            yield break;
        }
        private IEnumerator OnObjectUsedHandler2(dynamic hand, Wrapper sender)
        {
            IBlocklyLogger _logger = BlocklyLogger.EnterScope("jr.{|Cl^%$ij*#C-`r:w");
            _logger.Log("w:k`(jw.:uQYU,TpyKt@");
            Collection.Get(33).Activate();
            _logger.Log("!I8:bE.EZX4Sar8Ns-[[");
            // Question text; objects 180, 182 and 184 take the three answer lines.
            Collection.Get(179).SetTextBlockly("Вопрос 1. Пифагор родился:");
            _logger.Log("n{,gGQGZw.mP,@fi^;^z");
            Collection.Get(180).SetTextBlockly("не ранее 586 до н. э.");
            _logger.Log("]Cvf@cQ^_g!Sb-Lhg45h");
            Collection.Get(182).SetTextBlockly("не ранее 596 до н. э.");
            _logger.Log("KnL6{j*~$AXa4NP8;Auw");
            Collection.Get(184).SetTextBlockly("не ранее 606 до н. э.");
            BlocklyLogger.ExitScope(_logger);
            yield break;
        }
    }
}
