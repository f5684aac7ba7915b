/*
 * Checks three answer variables against the first question's text, writes a verdict into text
 * object 193 and may lower the correct-answer count, then loads the second question and its three
 * options into objects 179, 180, 182 and 184. Every statement runs before yield break, so the work
 * finishes on the coroutine's first step.
 */
using Varwin;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine;


namespace Varwin
{
    public partial class LogicOfScene52 : SceneLogic
    {
        private IEnumerator OnObjectUsedHandler3(object hand, Wrapper sender)
        {
            // The scope opened here is closed by ExitScope just before the coroutine ends.
            var __logger = BlocklyLogger.EnterScope("J/*wizm@2N8H(:i+rg*V");
            __logger.Log("|C*Vyb}UzEEHPxqpG64+");

            if (VCompare.NotEmpty(VCompare.Equals("Вопрос 1. Пифагор родился:", otvet_1.Value)))
            {
                __logger.Log("m8_jP@_f[4b@i[bO+.j@");
                Collection.Get(193).SetTextBlockly("отлично");
            }
            else
            {
                // Both otvet_3 and otvet_2 must match the question text; if only one does, this
                // branch is skipped.
                if (VCompare.NotEmpty(VCompare.NotEmpty(VCompare.Equals("Вопрос 1. Пифагор родился:", otvet_3.Value)) && VCompare.NotEmpty(VCompare.Equals("Вопрос 1. Пифагор родился:", otvet_2.Value))))
                {
                    __logger.Log("v,feDcb/S$)VIy=gpmq(");
                    Collection.Get(193).SetTextBlockly("начни заново");
                    __logger.Log("=QUIBRFvhLbO-MT|t6e.");
                    // Adds -1 to the stored count, so 3 becomes 2.
                    kolichestvo_vernikh_otvetov.Value = VMath.Sum(kolichestvo_vernikh_otvetov.Value, -1);
                }
            }
            __logger.Log("6fS3-Cm-`cYHR2h_T?-Q");
            // This runs after either branch, so object 193 ends with this text on every path.
            Collection.Get(193).SetTextBlockly("отлично");
            __logger.Log("98WC(9+bgB$Oi*QG0ow7");
            Collection.Get(179).SetTextBlockly("Вопрос 2. Была ли семья у Пифагора?");
            __logger.Log("}ek6TQrwlfTWH~%++bZ0");
            Collection.Get(180).SetTextBlockly("нет");
            __logger.Log("i|:t5!4kW2F4SiRWF0~D");
            Collection.Get(182).SetTextBlockly("наверное");
            __logger.Log(";*eh`.O#U1!#l;8GxkRO");
            Collection.Get(184).SetTextBlockly("да");
            
            BlocklyLogger.ExitScope(__logger);
            yield break;
        }
    }
}
