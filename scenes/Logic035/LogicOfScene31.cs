/*
 * Runs a guided tour of the scene. At start it hides the tour buttons and the two choice buttons
 * and locks player movement. It then shows three intro texts on object 239 and reveals choice
 * buttons 212 and 213. Button 213 loads another scene by id. Button 212 starts a chain in which
 * each used button teleports the player (object 2) to a spot among 195–198, waits four seconds and
 * shows the next button: 212 → 221 → 219 → 218 → 223 and 217. Setup binds these handlers by method
 * name, and PrepareScene waits for the start actions to finish.
 */
using System.Collections;
using System.Collections.Generic;
using Varwin.Core.Behaviours.ConstructorLib;
using Varwin.Public;
using UnityEngine;
using Varwin;
using System.Runtime.Serialization.Formatters.Binary;
#pragma warning disable 219

namespace Varwin
{
    /// <summary>
    /// Extends SceneLogic and overrides its PrepareScene, Setup and Events hooks; Events and both
    /// platform-mode hooks are empty here.
    /// </summary>
    public class LogicOfScene31 : SceneLogic
    {
        /// <summary>
        /// After start this holds the four teleport targets 195, 196, 197 and 198; the handlers
        /// pass those objects directly and do not read this list.
        /// </summary>
        SceneLogic.LogicVariable tochki_peremeshch;
        /// <summary>
        /// After start this holds the five tour buttons in the order 221, 219, 218, 223, 217;
        /// Handler5 loops over it with dynamic dispatch, so each element must expose Deactivate at
        /// runtime.
        /// </summary>
        SceneLogic.LogicVariable prod;
        /// <summary>
        /// Set to 1 in ActionsOnStart.
        /// </summary>
        SceneLogic.LogicVariable da;
        /// <summary>
        /// Value-change callbacks subscribed in Setup; this one and the two below only yield once
        /// and change nothing.
        /// </summary>
        IEnumerator OnValueChanged__tochki_peremeshch(object oldValue, object newValue)
        {
            yield return true;
        }

        IEnumerator OnValueChanged__prod(object oldValue, object newValue)
        {
            yield return true;
        }

        IEnumerator OnValueChanged__da(object oldValue, object newValue)
        {
            yield return true;
        }

        /// <summary>
        /// Bound to button 221: moves the player to 196, then after a four-second pause shows
        /// button 219.
        /// </summary>
        IEnumerator OnObjectUsedHandler1(object hand, Wrapper sender)
        {
            var logger = BlocklyLogger.EnterScope("81F[aO]W|lyjd5{+F_[h");
            logger.Log("ZkgWGam(38%Dp],!y}O$");
            ((dynamic) Collection.Get(2)).TeleportToObject(Collection.Get(196));
            logger.Log("HBq|253R(b-`-DJ,fm+Y");
            // WaitForSecondsRealtime ignores Time.timeScale, so this pause runs even if game time
            // is slowed or stopped.
            yield return new WaitForSecondsRealtime(4);
            logger.Log("?`m@nLE]vxi{Yp8RK*X7");
            Collection.Get(219).Activate();
            BlocklyLogger.ExitScope(logger);
        }

        /// <summary>
        /// Bound to button 219: same pattern as Handler1, with target 197 and next button 218.
        /// </summary>
        IEnumerator OnObjectUsedHandler2(object hand, Wrapper sender)
        {
            var logger = BlocklyLogger.EnterScope("Yb/wBzC.gO%[8sx6x$P3");
            logger.Log("=VEEX*F4FRtmf3p64yP~");
            ((dynamic) Collection.Get(2)).TeleportToObject(Collection.Get(197));
            logger.Log("UR{*4sZ8iDMZZ]Eh1t4j");
            yield return new WaitForSecondsRealtime(4);
            logger.Log("z+E9x1M[3EBqCG);G4_u");
            Collection.Get(218).Activate();
            BlocklyLogger.ExitScope(logger);
        }

        /// <summary>
        /// Bound to button 218: the last teleport spot, 198, after which two buttons appear instead
        /// of one.
        /// </summary>
        IEnumerator OnObjectUsedHandler3(object hand, Wrapper sender)
        {
            var logger = BlocklyLogger.EnterScope("=$t)iAZ[JymH9$_?ayft");
            logger.Log("|t=6B~u-^*9@OeUc;)g-");
            ((dynamic) Collection.Get(2)).TeleportToObject(Collection.Get(198));
            logger.Log("!?$spOQFf+hG*7{nO?KI");
            ((dynamic) Collection.Get(2)).RotateTo(DynamicValueDictionary.Get("Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.RotationTypes.ToObject"), Collection.Get(223));
            logger.Log("P!wfhC0M|{0m}3ze3drC");
            yield return new WaitForSecondsRealtime(4);
            logger.Log("kgo`O;vWxcL)^)hR}J4)");
            // Shows two buttons at once: 223 restarts the tour through Handler5, and 217 ends it
            // through Handler4.
            Collection.Get(223).Activate();
            logger.Log("L{gRk3L]eQWAGP-+xa]`");
            Collection.Get(217).Activate();
            BlocklyLogger.ExitScope(logger);
        }

        /// <summary>
        /// Bound to button 217: teleports the player to object 1 with no pause and no button
        /// change; yield break ends the coroutine in the same frame.
        /// </summary>
        IEnumerator OnObjectUsedHandler4(object hand, Wrapper sender)
        {
            var logger = BlocklyLogger.EnterScope("am30r{O+x*a/WK$M/774");
            logger.Log("E9m9C$pQLtbF9}.B,TkP");
            ((dynamic) Collection.Get(2)).TeleportToObject(Collection.Get(1));
            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        /// <summary>
        /// Bound to button 223: hides every tour button listed in prod, then restarts the tour from
        /// its first spot.
        /// </summary>
        IEnumerator OnObjectUsedHandler5(object hand, Wrapper sender)
        {
            var logger = BlocklyLogger.EnterScope("7RFZbnFe`C=wDZX(Z$40");
            logger.Log(")d`z63XL([tuks0eaG}W");
            // Iterates the list built at start: 221, 219, 218, 223, 217, so every tour button is
            // hidden before the next one appears.
            foreach (var button in (dynamic) prod.Value)
            {
                logger.Log("V8hzATlkI58z@x_E!Xl2");
                button.Deactivate();
            }

            logger.Log("z!2nu{ah/4fRjC_POf*#");
            ((dynamic) Collection.Get(2)).TeleportToObject(Collection.Get(195));
            logger.Log("(Bq?{]Pi$~WIF*Sej_jh");
            ((dynamic) Collection.Get(2)).RotateTo(DynamicValueDictionary.Get("Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.RotationTypes.ToObject"), Collection.Get(221));
            logger.Log("[9M.z@g/x@=F:sEhSKE@");
            yield return new WaitForSecondsRealtime(4);
            logger.Log("y,g2-|B6rL~vE/:q3~f{");
            Collection.Get(221).Activate();
            BlocklyLogger.ExitScope(logger);
        }

        /// <summary>
        /// Bound to button 213: loads another scene by its id string, then closes the logger scope.
        /// </summary>
        IEnumerator OnObjectUsedHandler6(object hand, Wrapper sender)
        {
            var logger = BlocklyLogger.EnterScope("{vw}#5`rA{z3P]Y8oP_j");
            logger.Log("liv#V5$n*Fm=q,eG0b+b");
            Scene.Load("e9033d97-67ed-4994-a5b9-1b86271ed084");
            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        /// <summary>
        /// Bound to button 212: teleports the player to 195, turns them toward button 221, and
        /// shows 221 after four seconds, which starts the chain.
        /// </summary>
        IEnumerator OnObjectUsedHandler7(object hand, Wrapper sender)
        {
            var logger = BlocklyLogger.EnterScope("7c|x$?(VKv70]hQ1w]Qd");
            logger.Log("2xNQuG2sqXv|!,dvSXF:");
            ((dynamic) Collection.Get(2)).TeleportToObject(Collection.Get(195));
            logger.Log("7sbqy?uo[EG5:K04Rs1I");
            ((dynamic) Collection.Get(2)).RotateTo(DynamicValueDictionary.Get("Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.RotationTypes.ToObject"), Collection.Get(221));
            logger.Log("M9-q9o{[/$9e5YeHd/v$");
            yield return new WaitForSecondsRealtime(4);
            logger.Log("!d`BwkVGWTKgq[5~*ibz");
            Collection.Get(221).Activate();
            BlocklyLogger.ExitScope(logger);
        }

        /// <summary>
        /// Runs the start actions as a nested coroutine and does not finish until they have run.
        /// </summary>
        protected override IEnumerator PrepareScene()
        {
            // Set to 1 before ActionsOnStart starts and back to 0 at its end; PrepareScene yields
            // frames until it reaches 0. ActionsOnStart has no yield before the decrement, and
            // Unity runs a started coroutine up to its first yield inside StartCoroutine. So the
            // counter is already 0 here and the wait loop is normally skipped.
            var runningCoroutinesCounter = 0;

            IEnumerator ActionsOnStart()
            {
                var logger = BlocklyLogger.EnterScope("9mT]tFe4|D.bHpXL?xd$");
                logger.Log("Ps$_jo?PahP,4`aY?fmi");
                /* Actions on Start */
                logger.Log(",0}^?Cp//S%;qTU#Ji%f");
                tochki_peremeshch.Value = new List<object>
                {
                    Collection.Get(195), Collection.Get(196), Collection.Get(197), Collection.Get(198)
                };
                logger.Log("+#(JEFsm,6^S}{HN=y)W");
                prod.Value = new List<object>
                {
                    Collection.Get(221), Collection.Get(219), Collection.Get(218), Collection.Get(223), Collection.Get(217)
                };
                logger.Log("ir-MXZC07*UB5|v1;$P9");
                ((dynamic) Collection.Get(2)).IsTeleportationAllowed = DynamicValueDictionary.Get("Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.AllowedStates.Prohibited");
                logger.Log("_q)L{_vQqX,|P2)7*cQC");
                ((dynamic) Collection.Get(2)).IsWasdMovementAllowed = DynamicValueDictionary.Get("Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.AllowedStates.Prohibited");
                logger.Log("s}k;~.bNHrl?!7n7SOq1");
                ((dynamic) Collection.Get(2)).HandsController_1_SetRadius = 100;
                logger.Log("l~)5fX9uIWZVZ]RD}1d,");
                da.Value = 1;
                logger.Log("0(rC+2+wJ2q=ud0R~.qF");
                // All tour buttons and the two choice buttons 212 and 213 start hidden;
                // ShowIntroAndChoiceButtons reveals 212 and 213 after the intro text, and each
                // handler reveals the next button.
                Collection.Get(221).Deactivate();
                logger.Log("cN)6Y3p63L[@VN5UjWb1");
                Collection.Get(219).Deactivate();
                logger.Log("X$,aJBU#p7/2snF4$ABK");
                Collection.Get(218).Deactivate();
                logger.Log("u^PNn+d}nCVTT4r4,VvL");
                Collection.Get(223).Deactivate();
                logger.Log("(LaSsSn]e##gnm+BXkww");
                Collection.Get(217).Deactivate();
                logger.Log("pU{4m/`]0eXKlf$nE2:z");
                Collection.Get(212).Deactivate();
                logger.Log("jMfxi?x`Ou^}4w;v|kdu");
                Collection.Get(213).Deactivate();
                BlocklyLogger.ExitScope(logger);
                // The decrement must come before the final yield, or PrepareScene's wait loop
                // would spin at least one extra frame.
                runningCoroutinesCounter--;
                yield return null;
            }

            // The increment must come before StartCoroutine, because the nested coroutine
            // decrements during that call.
            runningCoroutinesCounter++;
            StartCoroutine(ActionsOnStart());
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
        /// Subscribes the no-op value callbacks and starts one coroutine for each button binding.
        /// Each coroutine runs synchronously up to its yield, so the bindings are registered by the
        /// time Setup returns.
        /// </summary>
        protected override void Setup()
        {
            tochki_peremeshch.ValueChanged += OnValueChanged__tochki_peremeshch;
            prod.ValueChanged += OnValueChanged__prod;
            da.ValueChanged += OnValueChanged__da;
            StartCoroutine(OnObjectUsedSetupCoroutine1());
            StartCoroutine(OnObjectUsedSetupCoroutine2());
            StartCoroutine(OnObjectUsedSetupCoroutine3());
            // Not a handler binding: this one runs the intro text sequence and reveals the choice
            // buttons.
            StartCoroutine(ShowIntroAndChoiceButtons());
            StartCoroutine(OnObjectUsedSetupCoroutine5());
            StartCoroutine(OnObjectUsedSetupCoroutine6());
            StartCoroutine(OnObjectUsedSetupCoroutine7());
            StartCoroutine(OnObjectUsedSetupCoroutine8());
        }

        protected override void Events()
        {
        }
        /// <summary>
        /// Binds Handler1 to the OnObjectUsed event of 221's InteractionBehaviour. The handler is
        /// named by string, so renaming the method requires changing this argument too.
        /// </summary>
        IEnumerator OnObjectUsedSetupCoroutine1()
        {
            var logger = BlocklyLogger.EnterScope("pM~vZ$|vKd6fij%{6}.R");
            logger.Log("8pJ]^#[$RB,)~Pi7i[0m");
            LogicUtils.AddEventHandler(this,
                Collection.Get(221).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler1");
            BlocklyLogger.ExitScope(logger);
            yield return null;
        }

        /// <summary>
        /// Binds Handler2 to button 219.
        /// </summary>
        IEnumerator OnObjectUsedSetupCoroutine2()
        {
            var logger = BlocklyLogger.EnterScope("4KKlHv#HjCqfno};zB-i");
            logger.Log(")|adq2L#wL(f2m_1-:bd");
            LogicUtils.AddEventHandler(this,
                Collection.Get(219).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler2");
            BlocklyLogger.ExitScope(logger);
            yield return null;
        }

        /// <summary>
        /// Binds Handler3 to button 218.
        /// </summary>
        IEnumerator OnObjectUsedSetupCoroutine3()
        {
            var logger = BlocklyLogger.EnterScope("i[xc@k;=:NthR@40!^3B");
            logger.Log("%cVZppgt(wfR%VHsmMY|");
            LogicUtils.AddEventHandler(this,
                Collection.Get(218).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler3");
            BlocklyLogger.ExitScope(logger);
            yield return null;
        }

        /// <summary>
        /// Waits 3 s, then sets three texts on object 239 two seconds apart. Only then, about 7 s
        /// after start (3 + 2 + 2), does it show 212 and 213, which ActionsOnStart hid.
        /// </summary>
        IEnumerator ShowIntroAndChoiceButtons()
        {
            var logger = BlocklyLogger.EnterScope("MGlAvsjM@SMtw8cr%;=X");
            logger.Log("lU~EQ6XFL(/Nj4v[$AXh");
            logger.Log("#mL}p3GjcdWub[7;Mc#v");
            // The pauses use real time, so the intro timing does not depend on Time.timeScale.
            yield return new WaitForSecondsRealtime(3);
            logger.Log("-re~TWI((_;:GTf%%`{N");
            ((dynamic) Collection.Get(239)).SetTextBlockly("Тема : Классификация кислот");
            logger.Log("%q4pzssj+XI@Da:4NaH%");
            yield return new WaitForSecondsRealtime(2);
            logger.Log("m|,ZW$W}QVf{APP:1Yra");
            ((dynamic) Collection.Get(239)).SetTextBlockly("Сегодня мы изучим классификацию кислот и проведём небольшой опыт");
            logger.Log("YlIRXnz2:%zf*ZHcGkh`");
            yield return new WaitForSecondsRealtime(2);
            logger.Log("H9j7~Vw?vAWm_caBtjv$");
            ((dynamic) Collection.Get(239)).SetTextBlockly("Пройдем обучение или сразу к тестированию?");
            logger.Log("]%2=r$Rq4/6c{+F.ai_z");
            Collection.Get(212).Activate();
            logger.Log("SGWtf?~p=j;+3TUhg:i(");
            Collection.Get(213).Activate();
            BlocklyLogger.ExitScope(logger);
            yield return null;
        }

        /// <summary>
        /// 217 gets Handler4 and 223 gets Handler5, so the handler numbers do not follow button
        /// order.
        /// </summary>
        IEnumerator OnObjectUsedSetupCoroutine5()
        {
            var logger = BlocklyLogger.EnterScope("Eh*sx128W5M3^dPG@-=;");
            logger.Log("LK@@Db;u?/h{?/}2AJGp");
            LogicUtils.AddEventHandler(this,
                Collection.Get(217).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler4");
            BlocklyLogger.ExitScope(logger);
            yield return null;
        }

        /// <summary>
        /// Binds Handler5, the tour restart, to button 223.
        /// </summary>
        IEnumerator OnObjectUsedSetupCoroutine6()
        {
            var logger = BlocklyLogger.EnterScope("WC@3eV1KoTU*y,;Cr/k?");
            logger.Log("D[hT+*9*=Q.=_2:y{.$R");
            LogicUtils.AddEventHandler(this,
                Collection.Get(223).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler5");
            BlocklyLogger.ExitScope(logger);
            yield return null;
        }

        /// <summary>
        /// Binds Handler6, the scene load, to choice button 213.
        /// </summary>
        IEnumerator OnObjectUsedSetupCoroutine7()
        {
            var logger = BlocklyLogger.EnterScope("9@6lVij@..mo!mif=$Su");
            logger.Log("Px[yg{|*%lVxh@BDzc*y");
            LogicUtils.AddEventHandler(this,
                Collection.Get(213).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler6");
            BlocklyLogger.ExitScope(logger);
            yield return null;
        }

        /// <summary>
        /// Binds Handler7, the tour start, to choice button 212.
        /// </summary>
        IEnumerator OnObjectUsedSetupCoroutine8()
        {
            var logger = BlocklyLogger.EnterScope("JZsgz!VP2$XslLy~x|eq");
            logger.Log("cB.o:)DVFK[u6x_A-z%p");
            LogicUtils.AddEventHandler(this,
                Collection.Get(212).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler7");
            BlocklyLogger.ExitScope(logger);
            yield return null;
        }
    }
}
