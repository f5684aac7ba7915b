/*
 * Holds the scene's state in twenty-five LogicVariable fields, gives each one a value-change
 * coroutine, and keeps the encol flag in step with collisions. The value-change coroutines do no
 * work beyond yielding true. The two collision coroutines follow one pattern: open a BlocklyLogger
 * scope, log, check whether the second object is in the enobjs list at an index greater than zero,
 * then close the scope and yield. CollisionHandler1 sets encol to true on a match and
 * CollisionHandler2 sets it to false, so encol holds the result of whichever handler matched last.
 */
using VarwinCore;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Varwin
{
    /// <summary>
    /// Логика сцены  1
    /// </summary>
    public partial class LogicOfScene21 : SceneLogic
    {
        /// <summary>
        /// Переменная 1
        /// </summary>
        LogicVariable points;
        /// <summary>
        /// Переменная 2
        /// </summary>
        LogicVariable amout;
        /// <summary>
        /// Переменная 3
        /// </summary>
        LogicVariable chestcol;
        /// <summary>
        /// Переменная 4
        /// </summary>
        LogicVariable art;
        /// <summary>
        /// Переменная 5
        /// </summary>
        LogicVariable hp;
        /// <summary>
        /// Переменная 6
        /// </summary>
        LogicVariable encol;
        /// <summary>
        /// Переменная 7
        /// </summary>
        LogicVariable enhp;
        /// <summary>
        /// Переменная 8
        /// </summary>
        LogicVariable lvl;
        /// <summary>
        /// Переменная 9
        /// </summary>
        LogicVariable choose;
        /// <summary>
        /// Переменная 10
        /// </summary>
        LogicVariable hpslst;
        /// <summary>
        /// Переменная 11
        /// </summary>
        LogicVariable magic;
        /// <summary>
        /// Переменная 12
        /// </summary>
        LogicVariable dmglst;
        /// <summary>
        /// Переменная 13
        /// </summary>
        LogicVariable def;
        /// <summary>
        /// Переменная 14
        /// </summary>
        LogicVariable pr;
        /// <summary>
        /// Переменная 15
        /// </summary>
        LogicVariable magcool;
        /// <summary>
        /// Переменная 16
        /// </summary>
        LogicVariable time;
        /// <summary>
        /// Переменная 17
        /// </summary>
        LogicVariable enobjs;
        /// <summary>
        /// Переменная 18
        /// </summary>
        LogicVariable arts;
        /// <summary>
        /// Переменная 19
        /// </summary>
        LogicVariable enemy;
        /// <summary>
        /// Переменная 20
        /// </summary>
        LogicVariable armor;
        /// <summary>
        /// Переменная 21
        /// </summary>
        LogicVariable weap;
        /// <summary>
        /// Переменная 22
        /// </summary>
        LogicVariable spell;
        /// <summary>
        /// Переменная 23
        /// </summary>
        LogicVariable enobj;
        /// <summary>
        /// Переменная 24
        /// </summary>
        LogicVariable pos;
        /// <summary>
        /// Переменная 25
        /// </summary>
        LogicVariable encool;
        #region OnValueChanged
        /// <summary>
        /// Coroutine that receives an old and a new value but reads neither, so it has no side
        /// effect. Every OnValueChanged coroutine below has this same shape.
        /// </summary>
        private IEnumerator OnValueChanged__points(object oldValue, object newValue)
        {
            // A single yield of true is the whole body, and that yield is what makes the method an
            // iterator returning IEnumerator.
            yield return true;
        }

        private IEnumerator OnValueChanged__amout(object oldValue, object newValue)
        {
            yield return true;
        }

        private IEnumerator OnValueChanged__chestcol(object oldValue, object newValue)
        {
            yield return true;
        }

        private IEnumerator OnValueChanged__art(object oldValue, object newValue)
        {
            yield return true;
        }

        private IEnumerator OnValueChanged__hp(object oldValue, object newValue)
        {
            yield return true;
        }

        /// <summary>
        /// encol is also written by both collision handlers below, yet this coroutine ignores both
        /// the old and the new value.
        /// </summary>
        private IEnumerator OnValueChanged__encol(object oldValue, object newValue)
        {
            yield return true;
        }

        private IEnumerator OnValueChanged__enhp(object oldValue, object newValue)
        {
            yield return true;
        }

        private IEnumerator OnValueChanged__lvl(object oldValue, object newValue)
        {
            yield return true;
        }

        private IEnumerator OnValueChanged__choose(object oldValue, object newValue)
        {
            yield return true;
        }

        private IEnumerator OnValueChanged__hpslst(object oldValue, object newValue)
        {
            yield return true;
        }

        private IEnumerator OnValueChanged__magic(object oldValue, object newValue)
        {
            yield return true;
        }

        private IEnumerator OnValueChanged__dmglst(object oldValue, object newValue)
        {
            yield return true;
        }

        private IEnumerator OnValueChanged__def(object oldValue, object newValue)
        {
            yield return true;
        }

        private IEnumerator OnValueChanged__pr(object oldValue, object newValue)
        {
            yield return true;
        }

        private IEnumerator OnValueChanged__magcool(object oldValue, object newValue)
        {
            yield return true;
        }

        private IEnumerator OnValueChanged__time(object oldValue, object newValue)
        {
            yield return true;
        }

        /// <summary>
        /// enobjs is the list both collision handlers search, and nothing here reacts to changes in
        /// it.
        /// </summary>
        private IEnumerator OnValueChanged__enobjs(object oldValue, object newValue)
        {
            yield return true;
        }

        private IEnumerator OnValueChanged__arts(object oldValue, object newValue)
        {
            yield return true;
        }

        private IEnumerator OnValueChanged__enemy(object oldValue, object newValue)
        {
            yield return true;
        }

        private IEnumerator OnValueChanged__armor(object oldValue, object newValue)
        {
            yield return true;
        }

        private IEnumerator OnValueChanged__weap(object oldValue, object newValue)
        {
            yield return true;
        }

        private IEnumerator OnValueChanged__spell(object oldValue, object newValue)
        {
            yield return true;
        }

        private IEnumerator OnValueChanged__enobj(object oldValue, object newValue)
        {
            yield return true;
        }

        private IEnumerator OnValueChanged__pos(object oldValue, object newValue)
        {
            yield return true;
        }

        private IEnumerator OnValueChanged__encool(object oldValue, object newValue)
        {
            // The last change coroutine, an empty single yield like the others.
            yield return true;
        }

        #endregion
        #region Collisions

        /// <summary>
        /// Обработчик столкновений одного объекта с любым другим
        /// </summary>
        private IEnumerator CollisionHandler1(object first, object second)
        {
            // Opens a logger scope under an identifier string, and every Log call below goes
            // through this logger until ExitScope closes it.
            IBlocklyLogger logger = BlocklyLogger.EnterScope("^9+:#^J4!yy$uO-Rs_hp");
            // Both of these entries are logged on every call, before the list check runs.
            logger.Log("(oC8*an`$tOCog.|*kc^");
            logger.Log("?h-oZKZF68*c/_.R@!R[");

            // GetItemIndexOf looks up second in the list held by enobjs, and only an index above
            // zero passes Greater. For an index of 3, Greater(3, 0) passes and encol is set. An
            // index of 0 or below leaves encol unchanged. The first argument is never read.
            if (VCompare.NotEmpty(VCompare.Greater(VList.GetItemIndexOf(enobjs.Value, second), 0)))
            {
                // This entry is logged only when the check passes.
                logger.Log("_:onn?,!9l}6]d[tI#VQ");
                // Marks contact with a listed object, and the flag stays true until
                // CollisionHandler2 matches and clears it.
                encol.Value = true;
            }

            // Both branches reach this line, so the scope opened above is closed on every path
            // before the coroutine yields.
            BlocklyLogger.ExitScope(logger);

            // The single yield ends the coroutine after one step.
            yield return true;
        }

        /// <summary>
        /// Обработчик столкновений одного объекта с любым другим
        /// </summary>
        private IEnumerator CollisionHandler2(object first, object second)
        {
            // Same structure as CollisionHandler1, but with its own scope identifier and log
            // entries.
            IBlocklyLogger logger = BlocklyLogger.EnterScope("nO.]/,4wA)|9Npi;[+r;");
            logger.Log("_Hf]|K;K!*;9%(Ws~5,{");
            logger.Log("|c8}N%%Emugw($[0=zA7");

            // Uses the same membership check as CollisionHandler1, so both handlers agree on which
            // objects count. Changing one check without the other can leave encol stuck at true or
            // false.
            if (VCompare.NotEmpty(VCompare.Greater(VList.GetItemIndexOf(enobjs.Value, second), 0)))
            {
                logger.Log("UR`A4Gy*SvJ-kM{_7^c(");
                // Clears the flag that CollisionHandler1 sets for the same listed objects.
                encol.Value = false;
            }

            // Closes this handler's scope on both paths, matching the EnterScope call above.
            BlocklyLogger.ExitScope(logger);

            // The coroutine finishes after this single yield, just like CollisionHandler1.
            yield return true;
        }
        #endregion

    }

}
