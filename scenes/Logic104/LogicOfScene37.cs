/*
 * Runs one scene's scripted sequence. Setup starts two coroutines side by side. One resets the
 * scale of object 6, sets the text of object 9, waits a second and then awaits Release on object
 * 4. The other binds object 4's ButtonPressed event to ButtonPressedHandler1 by name. That handler
 * grows object 6, sets object 3 moving along Y, waits eight seconds and loads another scene.
 */
using System.Collections;
using UnityEngine;
using Varwin.Core.Behaviours.ConstructorLib;
namespace Varwin
{
    public class LogicOfScene37 : SceneLogic
    {
        #region CoroutineHandlers
        private IEnumerator ButtonPressedHandler1(Wrapper sender)
        {
            var _logger = BlocklyLogger.EnterScope("V,kMeIKcQ|Gm%:T1xh+*");
            _logger.Log("%X1`E,J?mqkX}iqPU8^R");
            // Yielding on StartCoroutine makes the motion step wait until the scaling coroutine
            // has finished.
            yield return StartCoroutine(((dynamic)Collection.Get(6).GetBehaviour<ScaleBehaviour>()).ScaleUpToForTime(DynamicCast.ConvertToVector3(6, 6, 6), 1));
            _logger.Log("X3I8HEiKFccn?Do,oXFB");
            ((dynamic)Collection.Get(3).GetBehaviour<MotionBehaviour>()).MoveByAxisWithSpeed(MotionBehaviour.Axis.Y, 15);
            _logger.Log("U7af2wHdMxG=8KLbX+o4");
            // A realtime wait ignores Time.timeScale, so the eight seconds pass even when game
            // time is scaled or paused.
            yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(8));
            _logger.Log("]Ys2Ax=jTFe$Ke~gQOEH");
            Scene.Load("b78b5661-e042-47d8-ad02-19ee40cff6a7");
            BlocklyLogger.ExitScope(_logger);
        }
        #endregion
        
        protected override IEnumerator PrepareScene()
        {
            var runningCoroutinesCounter = 0;

            // The counter stays at zero, so the loop body is skipped and preparation finishes on
            // its first step.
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
            // Both coroutines start in the same frame, and neither waits for the other.
            StartCoroutine(InitializeScene());
            StartCoroutine(RegisterEventHandlers());
        }

        protected override void Events()
        {

        }

        private IEnumerator InitializeScene()
        {
            var _logger = BlocklyLogger.EnterScope("M?{~a2R-^bZXq1T[]Di|");
            _logger.Log("$rV+h4|HE=Ld^}xi+0]`");
            ((dynamic)Collection.Get(6).GetBehaviour<ScaleBehaviour>()).SetScale(DynamicCast.ConvertToVector3(1, 1, 1));
            _logger.Log("|hU$X=s+GE:w.z]A7mU`");
            ((dynamic)Collection.Get(9)).SetTextBlockly("Начните космическое путешествие к планете X! Будьте внимательны! Космос таит много опасностей!");
            _logger.Log("_--5;9O:h78AOO%Re=bK");
            yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(1));
            _logger.Log("wM)aM0(9qyYu(gd|O5Wf");
            yield return StartCoroutine(((dynamic)Collection.Get(4)).Release());
            BlocklyLogger.ExitScope(_logger);
            yield return null;
        }

        private IEnumerator RegisterEventHandlers()
        {
            var _logger = BlocklyLogger.EnterScope("y?n})M||k1^YrIoyMBD+");
            _logger.Log("fMfB~q$s0T*9V`cd{/=C");
            // The handler is bound through its name as a string, so renaming ButtonPressedHandler1
            // means changing this string too.
            LogicUtils.AddEventHandler(this, Collection.Get(4), "ButtonPressed", "ButtonPressedHandler1");
            BlocklyLogger.ExitScope(_logger);
            yield return null;
        }
    }
}
