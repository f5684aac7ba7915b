/*
 * Handles one use of an object in a quiz scene by checking answer fields against a fixed question
 * text, then closing the quiz. Depending on the outcome, it may first write a text to object 193
 * or 179. It then always sets 179's text and deactivates a fixed set of scene objects, each step
 * logged inside one logger scope.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Varwin;
using Varwin.PublicAPI;

namespace Varwin
{ 
    public partial class LogicOfScene52 : SceneLogic
    {
        /// <summary>
        /// Runs as a coroutine but never yields a frame, so all its work happens in the first step
        /// and yield break ends it.
        /// </summary>
        IEnumerator OnObjectUsedHandler7(object hand, Wrapper sender)
        {
            var   logger = BlocklyLogger.EnterScope("1" );
            logger.Log("2M1"  );
            // The first branch tests only otvet_5.Value against the question string.
            if (VCompare.NotEmpty(VCompare.Equals(@"Вопрос 5. Дополните знаменитую фразу: «Пифагоровы … — во все стороны равны»" , otvet_5.Value )))
            {
                logger.Log("5015" );
                Collection.Get(193).SetTextBlockly( "супер" );
            }
            else
            {
                // Reached only when the otvet_5 check fails, and passes only when the otvet_1,
                // otvet_2, otvet_3 and otvet_4 checks all pass.
                if (VCompare.NotEmpty(VCompare.NotEmpty(VCompare.Equals(@"Вопрос 5. Дополните знаменитую фразу: «Пифагоровы … — во все стороны равны»" , otvet_1.Value )) && VCompare.NotEmpty(VCompare.NotEmpty(VCompare.NotEmpty(VCompare.Equals(@"Вопрос 5. Дополните знаменитую фразу: «Пифагоровы … — во все стороны равны»" , otvet_2.Value )) && VCompare.NotEmpty(VCompare.Equals(@"Вопрос 5. Дополните знаменитую фразу: «Пифагоровы … — во все стороны равны»" , otvet_3.Value ))) && VCompare.NotEmpty(VCompare.Equals(@"Вопрос 5. Дополните знаменитую фразу: «Пифагоровы … — во все стороны равны»" , otvet_4.Value)))))
                {
                    logger.Log("21");
                    Collection.Get(179).SetTextBlockly( "начни заново" );
                }
            }
            logger.Log("34"   );
            // Runs after both branches on every path, so 179 ends with this text even when the
            // branch above set "начни заново".
            Collection.Get(179).SetTextBlockly( "Ты молодец!" );
            logger.Log("35"   );
            Collection.Get(180).Deactivate( );
            logger.Log("36"   );
            Collection.Get(182).Deactivate( );
            logger.Log("37"   );
            Collection.Get(184).Deactivate( );
            logger.Log("38"   );
            Collection.Get(190).Deactivate( );
            logger.Log("39"   );
            Collection.Get(192).Deactivate( );
            logger.Log("40"   );
            Collection.Get(186).Deactivate( );
            logger.Log("41"   );
            Collection.Get(33).Deactivate( );
            logger.Log("42"   );
            // Object 193 is deactivated even when its text was just set in the first branch.
            Collection.Get(193).Deactivate( );
            // Closes the scope opened at the start, after every deactivation.
            BlocklyLogger.ExitScope(logger);
            yield break; }
    }
}
