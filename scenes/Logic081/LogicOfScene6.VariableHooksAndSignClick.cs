/*
 * Holds the variable-change hooks and one object-use handler for LogicOfScene6. Each hook is a
 * coroutine that receives the old and new value, ignores both and yields true once before ending,
 * so no state is read or changed. The handler runs PokazatDispleiPrivetstviya inside a logger
 * scope and waits for it to finish before closing that scope.
 */
using System.Collections;
using System.Collections.Generic;
using Varwin;
using Varwin.Public;
using UnityEngine;

namespace Varwin
{
    public partial class LogicOfScene6 : SceneLogic
    {
        #region VariableHooks

        private IEnumerator OnValueChanged__SchetIgroka1(object oldValue, object newValue)
        {
            // In a Unity coroutine, yielding a plain value like true pauses for one frame, after
            // which the method ends. Every hook below follows this same shape.
            yield return true;
        }

        private IEnumerator OnValueChanged__ochered(object oldValue, object newValue)
        {
            yield return true;
        }

        private IEnumerator OnValueChanged__SilaVistrela(object oldValue, object newValue)
        {
            yield return true;
        }

        private IEnumerator OnValueChanged__SchyotIgroka2(object oldValue, object newValue)
        {
            yield return true;
        }

        private IEnumerator OnValueChanged__pulya(object oldValue, object newValue)
        {
            yield return true;
        }

        private IEnumerator OnValueChanged__OcheryodnostTablichek(object oldValue, object newValue)
        {
            yield return true;
        }

        private IEnumerator OnValueChanged__ProizvedenoVistrelov(object oldValue, object newValue)
        {
            yield return true;
        }

        private IEnumerator OnValueChanged__spisokPatronov(object oldValue, object newValue)
        {
            yield return true;
        }

        private IEnumerator OnValueChanged__tochkiRaspolozheniyaPatronov(object oldValue, object newValue)
        {
            yield return true;
        }

        private IEnumerator OnValueChanged__OcheryodnostTekstaTablichek(object oldValue, object newValue)
        {
            yield return true;
        }

        private IEnumerator OnValueChanged__tekstTablichek(object oldValue, object newValue)
        {
            yield return true;
        }

        private IEnumerator OnValueChanged__tochkiRaspolozheniyaMoneti(object oldValue, object newValue)
        {
            yield return true;
        }

        #endregion
        #region EventHandlers

        private IEnumerator OnObjectUsedHandler1(object hand, Wrapper sender)
        {
            // The scope is opened before the log call and closed only after the nested coroutine
            // returns, so the log entry and the whole wait lie between EnterScope and ExitScope.
            IBlocklyLogger logger = BlocklyLogger.EnterScope("Xpk7b[cAf|iOtxfPQrUl");
            logger.Log("XV~veB`!^,qZbyF(:*b]");
            {
                // Yielding the result of StartCoroutine suspends this handler until
                // PokazatDispleiPrivetstviya completes, which is why ExitScope runs after it
                // rather than at once.
                yield return StartCoroutine(PokazatDispleiPrivetstviya());
            }
            BlocklyLogger.ExitScope(logger);
        }

        #endregion
    }
}
