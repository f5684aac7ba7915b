/*
 * Keeps scene state in logic variables and reacts to events that pass two objects. Each of the
 * nine handlers deactivates its first argument, activates one numbered entry from Collection, and
 * adds one to a counter. The counters are split by group: sborka is raised by handlers 1, 2, 4 and
 * 6, sborka_podlodki by 3, 5 and 9, and sborka_drona by 7 and 8. Every handler wraps its steps in
 * a logger scope and closes that scope before its single yield. The value-change methods only
 * yield once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Varwin;
using Varwin.Public;
using UnityEngine;
using Varwin.Types;
using Object = UnityEngine.Object;
namespace Varwin
{
    public partial class LogicOfScene12 : SceneLogic
    {
        private SceneLogic.LogicVariable XP;
        private SceneLogic.LogicVariable mozhno;
        private SceneLogic.LogicVariable OPITETs;
        private SceneLogic.LogicVariable STOP;
        private SceneLogic.LogicVariable tsel;
        /// <summary>
        /// Counter raised by CollisionHandler1, 2, 4 and 6. Each run of any of them adds exactly
        /// one, so the total does not depend on the order in which they run.
        /// </summary>
        private SceneLogic.LogicVariable sborka;
        private SceneLogic.LogicVariable proverka;
        private SceneLogic.LogicVariable punkt;
        private SceneLogic.LogicVariable opa;
        private SceneLogic.LogicVariable vremya_prokhozhdeniya;
        private SceneLogic.LogicVariable moment;
        /// <summary>
        /// Second counter, raised by handlers 3, 5 and 9. For example, a value of 2 becomes 3 after
        /// one more of them runs.
        /// </summary>
        private SceneLogic.LogicVariable sborka_podlodki;
        /// <summary>
        /// Third counter, raised only by handlers 7 and 8.
        /// </summary>
        private SceneLogic.LogicVariable sborka_drona;
        
        
        /// <summary>
        /// Receives the old and new value but reads neither. It yields true once and ends, so
        /// enumerating it changes nothing in the scene.
        /// </summary>
        private IEnumerator OnValueChanged__XP(object oldValue, object newValue)
        {
            yield return true;
        }
        private IEnumerator OnValueChanged__mozhno(object oldValue, object newValue)
        {
            yield return true;
        }
        private IEnumerator OnValueChanged__OPITETs(object oldValue, object newValue)
        {
            yield return true;
        }
        private IEnumerator OnValueChanged__STOP(object oldValue, object newValue)
        {
            yield return true;
        }
        private IEnumerator OnValueChanged__tsel(object oldValue, object newValue)
        {
            yield return true;
        }
        private IEnumerator OnValueChanged__sborka(object oldValue, object newValue)
        {
            yield return true;
        }
        private IEnumerator OnValueChanged__proverka(object oldValue, object newValue)
        {
            yield return true;
        }
        private IEnumerator OnValueChanged__punkt(object oldValue, object newValue)
        {
            yield return true;
        }
        private IEnumerator OnValueChanged__opa(object oldValue, object newValue)
        {
            yield return true;
        }
        private IEnumerator OnValueChanged__vremya_prokhozhdeniya(object oldValue, object newValue)
        {
            yield return true;
        }
        private IEnumerator OnValueChanged__moment(object oldValue, object newValue)
        {
            yield return true;
        }
        private IEnumerator OnValueChanged__sborka_podlodki(object oldValue, object newValue)
        {
            yield return true;
        }
        private IEnumerator OnValueChanged__sborka_drona(object oldValue, object newValue)
        {
            yield return true;
        }
        /// <summary>
        /// As an iterator, none of this body runs until the caller first calls MoveNext. That first
        /// step runs every statement and yields true, and a second MoveNext ends the sequence.
        /// </summary>
        private IEnumerator CollisionHandler1(object first, object second)
        {
            // The scope string is several identifiers joined by semicolons. The same logger
            // instance is handed back to ExitScope after the last step.
            IBlocklyLogger blocklyLogger = BlocklyLogger.EnterScope("30a0a3c6-81ba-4824-8c11-f7b67ac4e32f;d61a09f8-3708-41cf-835a-b946ab3b2dc3;05359d3a-d3d6-4a55-87f8-73bb9027d045;0db39bb5-7832-44e7-822a-d46c30424205;");
            blocklyLogger.Log("0");
            // first is cast to dynamic, so Deactivate is bound at run time. If first is null or
            // has no such method, a RuntimeBinderException is thrown and the activation and
            // counter steps below do not run.
            blocklyLogger.Log("2");
            ((dynamic)first).Deactivate();
            blocklyLogger.Log("1");
            // The number selects which Collection entry is activated; it runs only after first has
            // been deactivated.
            Collection.Get(33).Activate();
            blocklyLogger.Log("3");
            // VMath.Sum reads the stored value, adds 1 and the result is written back, e.g. 0
            // becomes 1.
            sborka.Value = VMath.Sum(sborka.Value, 1);
            BlocklyLogger.ExitScope(blocklyLogger);
            // Yielding only after ExitScope means the logger scope is already closed when control
            // returns to the caller.
            yield return true;
        }
        /// <summary>
        /// Same steps as CollisionHandler1, but activates entry 35 before raising sborka.
        /// </summary>
        private IEnumerator CollisionHandler2(object first, object second)
        {
            IBlocklyLogger blocklyLogger = BlocklyLogger.EnterScope("217e17ed-7c7a-4990-9cb6-46012ecc701e;d61a09f8-3708-41cf-835a-b946ab3b2dc3;05359d3a-d3d6-4a55-87f8-73bb9027d045;0db39bb5-7832-44e7-822a-d46c30424205;");
            blocklyLogger.Log("0");
            blocklyLogger.Log("2");
            ((dynamic)first).Deactivate();
            blocklyLogger.Log("1");
            Collection.Get(35).Activate();
            blocklyLogger.Log("3");
            sborka.Value = VMath.Sum(sborka.Value, 1);
            BlocklyLogger.ExitScope(blocklyLogger);
            yield return true;
        }
        /// <summary>
        /// Same pattern, activating entry 198 and raising sborka_podlodki instead of sborka.
        /// </summary>
        private IEnumerator CollisionHandler3(object first, object second)
        {
            IBlocklyLogger blocklyLogger = BlocklyLogger.EnterScope("5458886f-4d86-47c9-9225-9c21f1039e20;2c500c84-eb91-4a41-86e9-0b98fb53f026;05359d3a-d3d6-4a55-87f8-73bb9027d045;0db39bb5-7832-44e7-822a-d46c30424205;");
            blocklyLogger.Log("0");
            blocklyLogger.Log("2");
            ((dynamic)first).Deactivate();
            blocklyLogger.Log("1");
            Collection.Get(198).Activate();
            blocklyLogger.Log("3");
            sborka_podlodki.Value = VMath.Sum(sborka_podlodki.Value, 1);
            BlocklyLogger.ExitScope(blocklyLogger);
            yield return true;
        }
        /// <summary>
        /// Activates entry 29 and raises sborka, counting toward the same total as handlers 1, 2
        /// and 6.
        /// </summary>
        private IEnumerator CollisionHandler4(object first, object second)
        {
            IBlocklyLogger blocklyLogger = BlocklyLogger.EnterScope("51080d90-8937-4821-843f-b10dc83b8b1d;35b236b1-46fe-4b49-9f75-2094c46dc8c1;05359d3a-d3d6-4a55-87f8-73bb9027d045;0db39bb5-7832-44e7-822a-d46c30424205;");
            blocklyLogger.Log("0");
            blocklyLogger.Log("2");
            ((dynamic)first).Deactivate();
            blocklyLogger.Log("1");
            Collection.Get(29).Activate();
            blocklyLogger.Log("3");
            sborka.Value = VMath.Sum(sborka.Value, 1);
            BlocklyLogger.ExitScope(blocklyLogger);
            yield return true;
        }
        /// <summary>
        /// Activates entry 202 and adds to sborka_podlodki along with handlers 3 and 9.
        /// </summary>
        private IEnumerator CollisionHandler5(object first, object second)
        {
            IBlocklyLogger blocklyLogger = BlocklyLogger.EnterScope("3ec5507a-241a-475a-8be0-f80a8bafe4b2;e23b55c9-957b-4e35-95a2-1b4dd0170dcd;05359d3a-d3d6-4a55-87f8-73bb9027d045;0db39bb5-7832-44e7-822a-d46c30424205;");
            blocklyLogger.Log("0");
            blocklyLogger.Log("2");
            ((dynamic)first).Deactivate();
            blocklyLogger.Log("1");
            Collection.Get(202).Activate();
            blocklyLogger.Log("3");
            sborka_podlodki.Value = VMath.Sum(sborka_podlodki.Value, 1);
            BlocklyLogger.ExitScope(blocklyLogger);
            yield return true;
        }
        /// <summary>
        /// Activates entry 31 and is the last of the four handlers that raise sborka. One run each
        /// of 1, 2, 4 and 6 moves it from 0 to 4.
        /// </summary>
        private IEnumerator CollisionHandler6(object first, object second)
        {
            IBlocklyLogger blocklyLogger = BlocklyLogger.EnterScope("0f59c725-bed0-4db0-b426-df86f4bc8be5;389ead29-738f-4482-a682-8ff58638f7f3;05359d3a-d3d6-4a55-87f8-73bb9027d045;0db39bb5-7832-44e7-822a-d46c30424205;");
            blocklyLogger.Log("0");
            blocklyLogger.Log("2");
            ((dynamic)first).Deactivate();
            blocklyLogger.Log("1");
            Collection.Get(31).Activate();
            blocklyLogger.Log("3");
            sborka.Value = VMath.Sum(sborka.Value, 1);
            BlocklyLogger.ExitScope(blocklyLogger);
            yield return true;
        }
        /// <summary>
        /// Activates entry 300 and raises sborka_drona, the counter shared only with
        /// CollisionHandler8.
        /// </summary>
        private IEnumerator CollisionHandler7(object first, object second)
        {
            IBlocklyLogger blocklyLogger = BlocklyLogger.EnterScope("b2c854fd-e001-4cda-9bce-296c3fd13fb2;fcb90e69-2711-4e32-948e-6523f5d300b5;05359d3a-d3d6-4a55-87f8-73bb9027d045;0db39bb5-7832-44e7-822a-d46c30424205;");
            blocklyLogger.Log("0");
            blocklyLogger.Log("2");
            ((dynamic)first).Deactivate();
            blocklyLogger.Log("1");
            Collection.Get(300).Activate();
            blocklyLogger.Log("3");
            sborka_drona.Value = VMath.Sum(sborka_drona.Value, 1);
            BlocklyLogger.ExitScope(blocklyLogger);
            yield return true;
        }
        /// <summary>
        /// Activates entry 302. If handler 7 also runs once, sborka_drona rises by 2, e.g. from 0
        /// to 2.
        /// </summary>
        private IEnumerator CollisionHandler8(object first, object second)
        {
            IBlocklyLogger blocklyLogger = BlocklyLogger.EnterScope("f1d82c80-fbfa-4dd6-a091-df2e98040e20;36b6df9f-7d8d-4277-858f-e920670c964c;05359d3a-d3d6-4a55-87f8-73bb9027d045;0db39bb5-7832-44e7-822a-d46c30424205;");
            blocklyLogger.Log("0");
            blocklyLogger.Log("2");
            ((dynamic)first).Deactivate();
            blocklyLogger.Log("1");
            Collection.Get(302).Activate();
            blocklyLogger.Log("3");
            sborka_drona.Value = VMath.Sum(sborka_drona.Value, 1);
            BlocklyLogger.ExitScope(blocklyLogger);
            yield return true;
        }
        /// <summary>
        /// Activates entry 204 and is the third handler adding to sborka_podlodki. One run each of
        /// 3, 5 and 9 moves it from 0 to 3.
        /// </summary>
        private IEnumerator CollisionHandler9(object first, object second)
        {
            IBlocklyLogger blocklyLogger = BlocklyLogger.EnterScope("89200b49-c9a7-4657-888c-10ccaf564318;b6454a54-000d-4b46-9205-b10430b6f48f;05359d3a-d3d6-4a55-87f8-73bb9027d045;0db39bb5-7832-44e7-822a-d46c30424205;");
            blocklyLogger.Log("0");
            blocklyLogger.Log("2");
            ((dynamic)first).Deactivate();
            blocklyLogger.Log("1");
            Collection.Get(204).Activate();
            blocklyLogger.Log("3");
            sborka_podlodki.Value = VMath.Sum(sborka_podlodki.Value, 1);
            BlocklyLogger.ExitScope(blocklyLogger);
            yield return true;
        }
    }
}
