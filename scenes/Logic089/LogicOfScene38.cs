/*
 * Scene logic whose setup starts one coroutine. The coroutine shows a message on object 9, waits
 * five seconds, replaces the message, then moves object 3 to object 4, turns it toward object 6
 * and moves it there. Every step is logged inside one logger scope.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Varwin;
using Varwin.Public;
using Varwin.Core.Behaviours;
using UnityEngine.UI;
using Varwin.Core.Behaviours.ConstructorLib;



namespace Varwin
{
    
    public class LogicOfScene38 : SceneLogic
    {
        protected override IEnumerator PrepareScene()
        {
            // The counter starts at zero and nothing raises it, so the loop is skipped and
            // preparation reports true at once.
            int runningCoroutinesCounter = 0;

            while (runningCoroutinesCounter > 0)
            {
                yield return null;
            }

            yield return true;
        }

        protected override void OnPlatformModeChangedToVr()
        {
        }

        protected override void OnPlatformModeChangedToDesktop()
        {
        }

        protected override void Setup()
        {

            // Setup returns at once while the sequence runs over later frames.
            StartCoroutine(GreetAndLeadToBase());
        }

        protected override void Events()
        {
        }
        IEnumerator GreetAndLeadToBase()
        {
                        IBlocklyLogger logger = BlocklyLogger.EnterScope("jchj:(RO?%5?T^%;Jg7}");
            logger.Log("p7@N?ypu{^Y=?Om%Zi(a");
            ((dynamic)Collection.Get(9)).SetTextBlockly("Поздравляем!!! Вы успешно прибыли на планету Х!");
            logger.Log("~%}^#Y*HW_fv%]Fz(/~w");
            // Real-time waiting ignores Time.timeScale, so the five-second pause holds even when
            // game time is slowed or paused.
            yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(5));
            logger.Log("hP#_[BQVH/U3q4D]`y,3");
            ((dynamic)Collection.Get(9)).SetTextBlockly("Космический ровер укажет Вам безопасный путь на базу!");
            logger.Log(";=kP#sRZsTlnm#3NfN?!");
            // Yielding each started coroutine makes every movement finish before the next one
            // begins.
            yield return StartCoroutine(((dynamic)Collection.Get(3).GetBehaviour<MotionBehaviour>()).MoveToObjectAtSpeed(Collection.Get(4), 2));
            logger.Log("Q^6*V9)71o}!yJONd*iw");
            yield return StartCoroutine(((dynamic)Collection.Get(3).GetBehaviour<RotateBehaviour>()).LookAtObjectWithSpeed(Collection.Get(6), 20));
            logger.Log("{WvUUF%eK_=t+,f-HCus");
            yield return StartCoroutine(((dynamic)Collection.Get(3).GetBehaviour<MotionBehaviour>()).MoveToObjectAtSpeed(Collection.Get(6), 2));
            BlocklyLogger.ExitScope(logger);
            
            yield return null;
        }
    }
}
