/*
 * Handles a use event: it compares the answer fields with the question-4 text and sets text block
 * 193, then shows question 5. The question text goes into 179, object 192 is activated, and five
 * answer options fill 180, 182, 184, 190 and 192. All logging runs inside one scope, opened first
 * and closed last.
 */
using UnityEngine;
using System.Collections;
using Varwin;
using Varwin.Types;
using System.Collections.Generic;

namespace Varwin
{
    public partial class LogicOfScene52 : SceneLogic
    {
        private IEnumerator OnObjectUsedHandler6(object hand, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("h!_fxO$lH`Xx93f+yNNK");
            logger.Log("J8na%y9W;_@5S^{5U(zs");
            // The otvet_4 match is tested first, and the other answers are checked only when it
            // fails.
            if (VCompare.NotEmpty(VCompare.Equals("Вопрос  4. Какое географическое прозвище у Пифагора", otvet_4.Value)))
            {
                logger.Log("F$V-.,/@?les?mLYf*+:");
                Collection.Get(193).SetTextBlockly("замечательно");
            }
            else
            {
                // This branch runs only when otvet_1, otvet_3 and otvet_2 all match the question
                // text.
                if (VCompare.NotEmpty(VCompare.NotEmpty(VCompare.Equals("Вопрос  4. Какое географическое прозвище у Пифагора", otvet_1.Value)) && VCompare.NotEmpty(VCompare.NotEmpty(VCompare.Equals("Вопрос  4. Какое географическое прозвище у Пифагора", otvet_3.Value)) && VCompare.NotEmpty(VCompare.Equals("Вопрос  4. Какое географическое прозвище у Пифагора", otvet_2.Value)))))
                {
                    logger.Log("`S?{]]45**zj|1cf:vxj");
                    Collection.Get(193).SetTextBlockly("начни заново");
                }
            }
            // Execution reaches this point from either branch.
            logger.Log("(9??@=%qaQKS-RTChly!");
            Collection.Get(193).SetTextBlockly("замечательно");
            logger.Log("LA`Q^ieI4yC+RO:gCD[E");
            Collection.Get(179).SetTextBlockly("Вопрос  5. Дополните знаменитую фразу: «Пифагоровы … — во все стороны равны»:");
            logger.Log("no$EBQk|+J+m3xNWjHu8");
            Collection.Get(192).Activate();
            logger.Log("vM(s5d4c_pifuHT8b?[!");
            Collection.Get(180).SetTextBlockly("шорты");
            logger.Log("3]lY*w/qBQxkHXjNOE,i");
            Collection.Get(182).SetTextBlockly("стороны");
            logger.Log("3)-`U}*~)l`FJ8N:Nv6|");
            Collection.Get(184).SetTextBlockly("углы");
            logger.Log("1`._/(~w?EbPK%us?4U|");
            Collection.Get(190).SetTextBlockly("носки");
            logger.Log("Yq+eylqmYROE6(!g,:AK");
            Collection.Get(192).SetTextBlockly("штаны");
            BlocklyLogger.ExitScope(logger);
            // There is no earlier yield, so the coroutine finishes in a single step.
            yield break;
        }
    }
}
