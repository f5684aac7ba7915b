/*
 * Scene logic that turns gravity off and plays a start sound when the scene is set up, then loads
 * another scene when a button is pressed. Setup starts two coroutines, and Events binds
 * ButtonPressedHandler1 to the "ButtonPressed" event of the object from Collection.Get(47). Each
 * routine opens a logger scope, logs, and exits the same scope when its work ends.
 */
using Varwin;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Varwin
{
    /// <summary>
    /// Сцена
    /// </summary>
    public class LogicOfScene188 : SceneLogic
    {
        private IEnumerator ButtonPressedHandler1(Varwin.Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("*iNl82`(5p65cdE)uxZx");
            logger.Log("!#~4RXvfT_WF@y.Tqz+q");
            yield return null;
            // The load runs one frame after the press, because of the yield above, and the logger
            // scope is exited only after the load call returns.
            Scene.Load("6a1b44e5-b1b0-48d0-8f1e-c85b44151290");
            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        protected override IEnumerator PrepareScene()
        {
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

        /// <summary>
        /// Запускается при создании сцены (после первого рендер-фрейма).
        /// </summary>
        protected override void Setup()
        {
            // Both coroutines start in the same frame, and neither waits for the other to finish.
            StartCoroutine(TurnGravityOff());
            StartCoroutine(PlayStartSound());
        }

        /// <summary>
        /// Запускается единожды после метода Setup().
        /// </summary>
        protected override void Events()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("1xU=!n`7@`ncyc=W#Q2|");
            logger.Log("R=z?yy-lDX#b0)#-K[(U");
            // The handler is bound by its name as a string, so this text must match the method
            // name above.
            LogicUtils.AddEventHandler(this, Collection.Get(47), "ButtonPressed", "ButtonPressedHandler1");
            BlocklyLogger.ExitScope(logger);
        }

        private IEnumerator TurnGravityOff()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("H`|vbW`-Uvq,L-Y_jIeV");
            logger.Log("+k9|v)BZ_^$}#n~t6kNd");
            // The gravity value is assigned before the first yield, so it takes effect in the same
            // frame that Setup runs.
            Collection.Get(2).GravitySetter = DynamicValueDictionary.Get("Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.Gravity.GravityOff");
            BlocklyLogger.ExitScope(logger);
            yield return null;
            yield break;
        }

        private IEnumerator PlayStartSound()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("zZ6y//3cpVduV*M|;^p#");
            logger.Log("D@_`Z3!]`a~)@r?GYi;T");
            logger.Log("QitH4$./+^Bx:)^x[BkK");
            // Waiting on the nested coroutine keeps the logger scope open until PlaySound
            // finishes.
            yield return StartCoroutine(Collection.Get(75).PlaySound());
            BlocklyLogger.ExitScope(logger);
            yield return null;
        }
    }
}
