/*
 * Drives object 159 around a closed route forever, visiting the objects numbered 133 to 147 (odd
 * numbers only) in order at speed 5. The coroutine logs through a scoped Blockly logger before
 * each leg and waits for each move to finish before starting the next.
 */
using System.Collections;
using Varwin.Core.Behaviours.ConstructorLib;
using Varwin.Public;

namespace Varwin
{
    public partial class LogicOfScene52 : SceneLogic
    {
        #region Public methods

        /// <summary>
        /// Runs until the coroutine is stopped or its owner is destroyed; nothing inside the loop
        /// ends it.
        /// </summary>
        private IEnumerator LoopRoute159()
        {
            var _blocklyLogger = BlocklyLogger.EnterScope("q]YEOC_JM`cb!AA4kZNu");
            _blocklyLogger.Log("(i|qS+F`E|uMpA#`4yCW");
            while (true)
            {
                _blocklyLogger.Log("Fq49Zgyq2?:sJJ{wKL1y");
                // The cast to dynamic means MoveToObjectAtSpeed is bound at run time, so a missing
                // or mismatched method fails only when this line runs. Yielding the started
                // coroutine holds this loop until object 159 arrives.
                yield return StartCoroutine(((dynamic)Collection.Get(159).GetBehaviour<MotionBehaviour>()).MoveToObjectAtSpeed(Collection.Get(133), 5));
                _blocklyLogger.Log("b95]=4Hzgekjq8fOZ{Dq");
                yield return StartCoroutine(((dynamic)Collection.Get(159).GetBehaviour<MotionBehaviour>()).MoveToObjectAtSpeed(Collection.Get(135), 5));
                _blocklyLogger.Log("lbJq6QVM1f7!k`|zlmwB");
                yield return StartCoroutine(((dynamic)Collection.Get(159).GetBehaviour<MotionBehaviour>()).MoveToObjectAtSpeed(Collection.Get(137), 5));
                _blocklyLogger.Log("#4V)dReMiC0q]d~+B+|I");
                yield return StartCoroutine(((dynamic)Collection.Get(159).GetBehaviour<MotionBehaviour>()).MoveToObjectAtSpeed(Collection.Get(139), 5));
                _blocklyLogger.Log("j|qHxLo1xk1:-03#i,Y[");
                yield return StartCoroutine(((dynamic)Collection.Get(159).GetBehaviour<MotionBehaviour>()).MoveToObjectAtSpeed(Collection.Get(141), 5));
                _blocklyLogger.Log("y8}i7[$CdI%Air60x}#j");
                yield return StartCoroutine(((dynamic)Collection.Get(159).GetBehaviour<MotionBehaviour>()).MoveToObjectAtSpeed(Collection.Get(143), 5));
                _blocklyLogger.Log("9S(5{y+BshCB_LzjEuy|");
                yield return StartCoroutine(((dynamic)Collection.Get(159).GetBehaviour<MotionBehaviour>()).MoveToObjectAtSpeed(Collection.Get(145), 5));
                _blocklyLogger.Log("=pe^4Ns;f8=N;K?d=734");
                // Last leg; the next lap heads back to object 133, closing the route.
                yield return StartCoroutine(((dynamic)Collection.Get(159).GetBehaviour<MotionBehaviour>()).MoveToObjectAtSpeed(Collection.Get(147), 5));
                // Waits one frame after each full lap before the route starts again.
                yield return null;
            }
        }

        #endregion
    }
}
