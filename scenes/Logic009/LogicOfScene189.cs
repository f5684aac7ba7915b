/*
 * Runs a scene where five buttons each start a sound on press and stop it on release, grabbing one
 * object loads another scene, and at start a bot greets the player, player gravity is switched
 * off, five objects spin and an intro sound plays. Events binds every handler, by its method name
 * as a string, to an event of an object fetched by number from Collection. Setup launches the
 * three start-up coroutines side by side without waiting for any of them. Each coroutine opens a
 * logger scope on entry and closes it at its end.
 */
using System.Collections;
using System.Collections.Generic;
using Microsoft.CSharp.RuntimeBinder;
using UnityEngine;
using Varwin;
using Varwin.Core.Behaviours.ConstructorLib;

namespace Varwin
{
    /// <summary>
    /// Scene objects are reached only through the numeric keys passed to Collection.Get. A press
    /// handler and its release handler share one sound object: for example, button 40 pairs with
    /// sound 61 in both ButtonPressedHandler1 and ButtonReleasedHandler1, so changing one key means
    /// changing its partner too.
    /// </summary>
    public class LogicOfScene189 : SceneLogic
    {
        #region Generated events
        /// <summary>
        /// Plays the sound of object 61 when button 40 is pressed. It waits for the started
        /// coroutine to finish before closing the logger scope.
        /// </summary>
        private IEnumerator ButtonPressedHandler1(Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("]*[fGV~P-]wEzE;DGxk#");
            logger.Log("PG_#iXAABG4OU6*}OZZf");
            {
                // Устанавливает звук, возможно, воспроизводит его.
                yield return StartCoroutine(Collection.Get(61).PlaySound());
            }

            BlocklyLogger.ExitScope(logger);
        }

        /// <summary>
        /// Pressing button 38 plays object 63; its release partner is ButtonReleasedHandler2.
        /// </summary>
        private IEnumerator ButtonPressedHandler2(Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("(!~BZOgC1MrN6[nZpE=`");
            logger.Log("9h,EH|K6[d;/KKg)M4=x");
            {
                // Устанавливает звук, возможно, воспроизводит его.
                yield return StartCoroutine(Collection.Get(63).PlaySound());
            }

            BlocklyLogger.ExitScope(logger);
        }

        /// <summary>
        /// Button 36 plays object 62. Sound keys do not follow handler order: 62 belongs to handler
        /// 3 and 63 to handler 2.
        /// </summary>
        private IEnumerator ButtonPressedHandler3(Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("`FgeyHNp/{zJGbzX.%;n");
            logger.Log(")/0[acerw|/;!bRY7AcB");
            {
                // Устанавливает звук, возможно, воспроизводит его.
                yield return StartCoroutine(Collection.Get(62).PlaySound());
            }

            BlocklyLogger.ExitScope(logger);
        }

        /// <summary>
        /// Button 42 plays object 64, paired with ButtonReleasedHandler4.
        /// </summary>
        private IEnumerator ButtonPressedHandler4(Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope(".A-`mdhb]?_q]4s.|uL%");
            logger.Log("g$a-5lJ]?-NI/TXDO!Ik");
            {
                // Устанавливает звук, возможно, воспроизводит его.
                yield return StartCoroutine(Collection.Get(64).PlaySound());
            }

            BlocklyLogger.ExitScope(logger);
        }

        /// <summary>
        /// Button 45 plays object 65, paired with ButtonReleasedHandler5.
        /// </summary>
        private IEnumerator ButtonPressedHandler5(Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("?-J;nTXmNwR0@r0W`7o6");
            logger.Log("UW1{TeT.ce?qrXp=Fo3w");
            {
                // Устанавливает звук, возможно, воспроизводит его.
                yield return StartCoroutine(Collection.Get(65).PlaySound());
            }

            BlocklyLogger.ExitScope(logger);
        }
        #endregion

        #region Generated from coroutines
        /// <summary>
        /// Runs when the InteractionBehaviour of object 51 reports a grab, as registered in Events.
        /// </summary>
        private IEnumerator OnObjectGrabbedHandler1(object hand, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("$0e-Y[xhZZA;`m^Kfgx(");
            logger.Log("fHt+d6D^O,$t+P=kkp;?");
            // Defers the scene load by one frame after the grab event fires.
            yield return null;
            // Загрузить сцену (1)
            Scene.Load("b1f38783-3a90-4877-a822-c0f0f736803a");
            BlocklyLogger.ExitScope(logger);
        }
        #endregion

        #region Generated events
        /// <summary>
        /// Releasing button 40 calls StopCoroutine on object 61, the same object
        /// ButtonPressedHandler1 plays. It waits for that routine before closing the scope.
        /// </summary>
        private IEnumerator ButtonReleasedHandler1(Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("Mx={;_*GSHi}/_Pxl6)0");
            logger.Log("E9gi$ULjs`iTW+#{p,a!");
            {
                // Остановить звук
                yield return StartCoroutine(Collection.Get(61).StopCoroutine());
            }

            BlocklyLogger.ExitScope(logger);
        }

        /// <summary>
        /// Releasing button 38 stops object 63, the sound started by ButtonPressedHandler2.
        /// </summary>
        private IEnumerator ButtonReleasedHandler2(Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("p8GAaA79S@!a*1L@}g/S");
            logger.Log("HexjIi+_DYCDpSm~#Iul");
            {
                // Остановить звук
                yield return StartCoroutine(Collection.Get(63).StopCoroutine());
            }

            BlocklyLogger.ExitScope(logger);
        }

        /// <summary>
        /// Releasing button 36 stops object 62, matching ButtonPressedHandler3.
        /// </summary>
        private IEnumerator ButtonReleasedHandler3(Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("b#qobnXln]7U|-!}n):3");
            logger.Log("pK+VRU?vdQMKAD6QC$6.");
            {
                // Остановить звук
                yield return StartCoroutine(Collection.Get(62).StopCoroutine());
            }

            BlocklyLogger.ExitScope(logger);
        }

        /// <summary>
        /// Releasing button 42 stops object 64, matching ButtonPressedHandler4.
        /// </summary>
        private IEnumerator ButtonReleasedHandler4(Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("+,TwJz)%*9_QXE@H;SIq");
            logger.Log("t3^O*y{~HaQGWlKpky@Z");
            {
                // Остановить звук
                yield return StartCoroutine(Collection.Get(64).StopCoroutine());
            }

            BlocklyLogger.ExitScope(logger);
        }

        /// <summary>
        /// Releasing button 45 stops object 65, matching ButtonPressedHandler5.
        /// </summary>
        private IEnumerator ButtonReleasedHandler5(Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("*/$d=Qy.[XNg%HL^M-:Y");
            logger.Log("9J{`*5dU`c#e~GJzGSei");
            {
                // Остановить звук
                yield return StartCoroutine(Collection.Get(65).StopCoroutine());
            }

            BlocklyLogger.ExitScope(logger);
        }
        #endregion

        #region SceneLogic implementation
        /// <summary>
        /// Reports readiness. The counter starts at 0 and nothing in this method changes it, so the
        /// wait loop is skipped and true is yielded on the first step.
        /// </summary>
        protected override IEnumerator PrepareScene()
        {
            var runningCoroutinesCounter = 0;

            // Would hold preparation for one frame per pass while the counter is positive; with
            // the counter at 0 the condition fails at once.
            while (runningCoroutinesCounter > 0)
            {
                yield return null;
            }

            yield return true;
        }

        /// <summary>
        /// Switching to VR or desktop mode leaves this scene's state untouched, since both
        /// overrides are empty.
        /// </summary>
        protected override void OnPlatformModeChangedToVr()
        {
        }

        protected override void OnPlatformModeChangedToDesktop()
        {
        }
        #endregion

        #region Generated
        /// <summary>
        /// Starts the three start-up routines in one call. Each runs up to its first yield
        /// immediately, so the greeting, the gravity change and the spinning all begin in the same
        /// frame rather than one after another.
        /// </summary>
        protected override void Setup()
        {
            StartCoroutine(BotGreetsThePlayer());
            StartCoroutine(TurnOffPlayerGravity());
            StartCoroutine(SpinStandsAndPlayIntroSound());
        }

        /// <summary>
        /// Registers eleven handlers: five button presses, five releases and one grab. Handlers are
        /// named by strings, so renaming a handler method has to be matched in the string here.
        /// </summary>
        protected override void Events()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("IJ$8W}:;jqE`]){Vb.@p");
            logger.Log("V=k[)c/sFsbE_3nGvw=z");
            // Событие - Нажатие кнопки (TWO)
            LogicUtils.AddEventHandler(this, Collection.Get(40), "ButtonPressed", "ButtonPressedHandler1");
            logger.Log("!TLS%y]-*2PS=GG{Zc@l");
            // Событие - Нажатие кнопки (ONE)
            LogicUtils.AddEventHandler(this, Collection.Get(38), "ButtonPressed", "ButtonPressedHandler2");
            logger.Log("jd[8T+fp(^MY,_#JFuA)");
            // Событие - Событие взаимодействия (319)
            LogicUtils.AddEventHandler(this, Collection.Get(51).GetBehaviour<InteractionBehaviour>(), "OnObjectGrabbed", "OnObjectGrabbedHandler1");
            logger.Log("5|5FI(DFivPSk~(O~3FA");
            // Событие - Отпускание кнопки (TWO)
            LogicUtils.AddEventHandler(this, Collection.Get(40), "ButtonReleased", "ButtonReleasedHandler1");
            logger.Log("tyeAYUL-GbF0BTQt)m%9");
            // Событие - Отпускание кнопки (ONE)
            LogicUtils.AddEventHandler(this, Collection.Get(38), "ButtonReleased", "ButtonReleasedHandler2");
            logger.Log("sxM*F[l:%hd.:%?:V`DE");
            // Событие - Нажатие кнопки (FIVE)
            LogicUtils.AddEventHandler(this, Collection.Get(36), "ButtonPressed", "ButtonPressedHandler3");
            logger.Log("%(Bj*GxB!Mbu-0Wv@Qn.");
            // Событие - Нажатие кнопки (FOUR)
            LogicUtils.AddEventHandler(this, Collection.Get(42), "ButtonPressed", "ButtonPressedHandler4");
            logger.Log("5%u/(jlQHx$8UB9cKTgN");
            // Событие - Отпускание кнопки (FIVE)
            LogicUtils.AddEventHandler(this, Collection.Get(36), "ButtonReleased", "ButtonReleasedHandler3");
            logger.Log("gMiV%o;IXL!X3J~@[llI");
            // Событие - Отпускание кнопки (FOUR)
            LogicUtils.AddEventHandler(this, Collection.Get(42), "ButtonReleased", "ButtonReleasedHandler4");
            logger.Log("grJ.-gKo!@*gwWog:^`)");
            // Событие - Нажатие кнопки (SIX)
            LogicUtils.AddEventHandler(this, Collection.Get(45), "ButtonPressed", "ButtonPressedHandler5");
            logger.Log("GFt`ck1vH7miw!m.FARp");
            // Событие - Отпускание кнопки (SIX)
            LogicUtils.AddEventHandler(this, Collection.Get(45), "ButtonReleased", "ButtonReleasedHandler5");
            BlocklyLogger.ExitScope(logger);
        }

        /// <summary>
        /// The bot is object 68.
        /// </summary>
        private IEnumerator BotGreetsThePlayer()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("_|),XUU;t!83WF)@[{[o");
            logger.Log("}YE%Z%:hdkTreQc4hJxi");
            logger.Log("Ja!oDHM}Xo*IIKcw5Nz2");
            // Сказать
            Collection.Get(68).VarwinBot_7da301c9_SayText("Привет!  Ты попал в зал игр на игровую консоль! Можешь подходить к стендам и прослушать информацию про них!!  Удачи!");
            // The scope closes before the final yield, so the one-frame wait happens outside the
            // logger scope.
            BlocklyLogger.ExitScope(logger);
            yield return null;
        }

        private IEnumerator TurnOffPlayerGravity()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("YxxJOT1C)(T15w6)}*m}");
            logger.Log("fm~Y-^@0!:MdajCwb0-2");
            // Зафиксироватиь значение поля (Gravity) узла (GravitySetter) на (${da12093ec2aea4fafbf0a0c5edb6c764})
            Collection.Get(2).GravitySetter = DynamicValueDictionary.Get("Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.Gravity.GravityOff");
            BlocklyLogger.ExitScope(logger);
            yield return null;
        }

        /// <summary>
        /// Five objects (70, 69, 73, 72, 71) start turning about Y at 15 degrees per second, so
        /// each completes a full turn every 360 / 15 = 24 seconds. The rotation calls do not wait,
        /// so the intro sound starts in the same frame as the spinning.
        /// </summary>
        private IEnumerator SpinStandsAndPlayIntroSound()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("8vMxiAHUpqGGr@SVHb+(");
            logger.Log("{p2g3*n1v+%dSk^xiUi~");
            logger.Log("k^?djMEZs2$Uns,yKRtV");
            // Начать вращение вокруг оси (Вращение вокруг (Y) со скоростью (15) градусов в секунду)
            Collection.Get(70).GetBehaviour<RotateBehaviour>().RotateAroundAxisWithSpeed(RotateBehaviour.Axis.Y, 15);
            logger.Log("l;x1wSw)RCxlBH(,/-T`");
            // Начать вращение вокруг оси (Вращение вокруг (Y) со скоростью (15) градусов в секунду)
            Collection.Get(69).GetBehaviour<RotateBehaviour>().RotateAroundAxisWithSpeed(RotateBehaviour.Axis.Y, 15);
            logger.Log("u@qQ9ZBE|i|dJuM201!;");
            // Начать вращение вокруг оси (Вращение вокруг (Y) со скоростью (15) градусов в секунду)
            Collection.Get(73).GetBehaviour<RotateBehaviour>().RotateAroundAxisWithSpeed(RotateBehaviour.Axis.Y, 15);
            logger.Log("G[dQIc3T~ojo~|)~A8nO");
            // Начать вращение вокруг оси (Вращение вокруг (Y) со скоростью (15) градусов в секунду)
            Collection.Get(72).GetBehaviour<RotateBehaviour>().RotateAroundAxisWithSpeed(RotateBehaviour.Axis.Y, 15);
            logger.Log("/jR=Dzb)X~yqqi_DF/@H");
            // Начать вращение вокруг оси (Вращение вокруг (Y) со скоростью (15) градусов в секунду)
            Collection.Get(71).GetBehaviour<RotateBehaviour>().RotateAroundAxisWithSpeed(RotateBehaviour.Axis.Y, 15);
            logger.Log("OHVp:NjGhJcf]TVS,nN_");
            {
                // Устанавливает звук, возможно, воспроизводит его.
                yield return StartCoroutine(Collection.Get(74).PlaySound());
            }

            BlocklyLogger.ExitScope(logger);
            yield return null;
        }
        #endregion
    }
}
