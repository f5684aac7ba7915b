// ReSharper disable once CheckNamespace

using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Numerics;
using UnityEngine;
using VarwinCore;
using Varwin.Core.Behaviours.ConstructorLib;
using Action = System.Action;
using Enum = System.Enum;
using Object = System.Object;
using String = System.String;
using Type = System.Type;

namespace Varwin
{
    /// <summary>
    /// Wires a scene's buttons to sounds and a scene change, and starts some setup effects. Events
    /// registers the handlers: pressing object 48 loads another scene, while objects 30, 35, 32 and
    /// 37 each play a sound on press (on objects 44, 42, 43 and 45 respectively) and call
    /// StopCoroutine on that same sound object on release. Setup starts two coroutines side by
    /// side: one spins objects 49 to 52 about Y and then plays sound object 54, and the other sets
    /// gravity on object 2. Each coroutine here opens a BlocklyLogger scope on entry and closes it
    /// after its work.
    /// </summary>
    public class LogicOfScene190 : SceneLogic
    {
        /// <summary>
        /// Bound to ButtonPressed of object 48; after the first yield it loads the scene with the
        /// fixed id, then closes its log scope.
        /// </summary>
        private System.Collections.IEnumerator ButtonPressedHandler1(Wrapper sender)
        {
            var logger = BlocklyLogger.EnterScope("NNiz^N%(CUj+/Zd,A;m*");
            logger.Log("0Mu)D}!/+^u?BpJLMlPy");
            yield return null; // Need for preventing yield return before current method call. Fixes execution order
            Scene.Load("fe78b8ad-74e2-4e3f-ba87-c4a289e904b5");
            BlocklyLogger.ExitScope(logger);
        }
        /// <summary>
        /// Bound to ButtonPressed of object 30; it waits inside the nested PlaySound coroutine of
        /// object 44 until that completes, so the log scope stays open for that whole time.
        /// </summary>
        private System.Collections.IEnumerator ButtonPressedHandler2(Wrapper sender)
        {
            var logger = BlocklyLogger.EnterScope("C{GY62(^R4-nw-XLaGXR");
            logger.Log("v.zb7jvRmAhP,7)+5;zU");
            
            yield return StartCoroutine(Collection.Get(44).PlaySound());
            BlocklyLogger.ExitScope(logger);
        }
        private System.Collections.IEnumerator ButtonPressedHandler3(Wrapper sender)
        {
            var logger = BlocklyLogger.EnterScope("=;Q{SE:6QilkNXu^2_99");
            logger.Log("ldZ4]N.~yxYb/L#:sHZU");
            
            yield return StartCoroutine(Collection.Get(42).PlaySound());
            BlocklyLogger.ExitScope(logger);
        }
        private System.Collections.IEnumerator ButtonPressedHandler4(Wrapper sender)
        {
            var logger = BlocklyLogger.EnterScope("M0WTyh+?!+%?sG7[+Wax");
            logger.Log("n^X]8T]7,8mO!bcx_x2(");
            
            yield return StartCoroutine(Collection.Get(43).PlaySound());
            BlocklyLogger.ExitScope(logger);
        }
        private System.Collections.IEnumerator ButtonPressedHandler5(Wrapper sender)
        {
            var logger = BlocklyLogger.EnterScope("n9f~ZGDoPrZdc)sFe[/9");
            logger.Log("`_PZo.R:af:wwe3vf^zK");
            
            yield return StartCoroutine(Collection.Get(45).PlaySound());
            BlocklyLogger.ExitScope(logger);
        }
        /// <summary>
        /// Pairs with ButtonPressedHandler2, not ButtonPressedHandler1: both target object 44, so
        /// releasing object 30 acts on the sound its press started. Press and release handler
        /// numbers do not line up, so match them by the object ids in Events.
        /// </summary>
        private System.Collections.IEnumerator ButtonReleasedHandler1(Wrapper sender)
        {
            var logger = BlocklyLogger.EnterScope("GVts9sC~4TWt7Pg_0M9L");
            logger.Log("1Z}##fyfs5HskF6:^Q+,");
            
            yield return StartCoroutine(Collection.Get(44).StopCoroutine());
            BlocklyLogger.ExitScope(logger);
        }
        private System.Collections.IEnumerator ButtonReleasedHandler2(Wrapper sender)
        {
            var logger = BlocklyLogger.EnterScope(".qoP,q~a2^K1{c}CqVU*");
            logger.Log("RQDqY(Pg8^*R,)D|r]V(");
            
            yield return StartCoroutine(Collection.Get(42).StopCoroutine());
            BlocklyLogger.ExitScope(logger);
        }
        private System.Collections.IEnumerator ButtonReleasedHandler3(Wrapper sender)
        {
            var logger = BlocklyLogger.EnterScope("LDLw:8WPX(1-W`i25r:E");
            logger.Log("P8]*f.lII@E#|Khu#.[F");
            
            yield return StartCoroutine(Collection.Get(43).StopCoroutine());
            BlocklyLogger.ExitScope(logger);
        }
        private System.Collections.IEnumerator ButtonReleasedHandler4(Wrapper sender)
        {
            var logger = BlocklyLogger.EnterScope("*$X~5z$I!1o(;+pkP`j%");
            logger.Log("FceaLraJq_D={1716k{C");
            
            yield return StartCoroutine(Collection.Get(45).StopCoroutine());
            BlocklyLogger.ExitScope(logger);
        }

        /// <summary>
        /// The counter starts at zero and nothing in this method raises it, so the wait loop is
        /// skipped and the coroutine yields true on its first step.
        /// </summary>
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
        /// Both coroutines are started without being awaited, so the spin-and-sound work and the
        /// gravity change run independently under Unity's coroutine scheduler, and Setup returns at
        /// once.
        /// </summary>
        protected override void Setup()
        {
            StartCoroutine(SpinAndPlayBackgroundSound()); 
            StartCoroutine(BlockGravity()); 
        }

        /// <summary>
        /// Each registration passes the event and handler names as strings, which the compiler does
        /// not check, so renaming a handler method means updating its string here. Objects 30, 35,
        /// 32 and 37 get both a press and a release handler; object 48 gets a press handler only.
        /// </summary>
        protected override void Events()
        {
            var logger = BlocklyLogger.EnterScope("MvJE%M-*r=9OkSLe*g0;");
            logger.Log("wt]24k)-VJd#L119gyB8");
            LogicUtils.AddEventHandler(this, Collection.Get(48), "ButtonPressed", "ButtonPressedHandler1");
            logger.Log(";*U@qIWF;X(h5OucVCk^");
            LogicUtils.AddEventHandler(this, Collection.Get(30), "ButtonPressed", "ButtonPressedHandler2");
            logger.Log("[37I]w8:?367/^2qKgo0");
            LogicUtils.AddEventHandler(this, Collection.Get(35), "ButtonPressed", "ButtonPressedHandler3");
            logger.Log("l0q)1o#z6oFKjzT1D;H=");
            LogicUtils.AddEventHandler(this, Collection.Get(30), "ButtonReleased", "ButtonReleasedHandler1");
            logger.Log(":7@zy*A|``n21ZC1xz#`");
            LogicUtils.AddEventHandler(this, Collection.Get(35), "ButtonReleased", "ButtonReleasedHandler2");
            logger.Log("u=I8`tt7ib;cTMB_7`;(");
            LogicUtils.AddEventHandler(this, Collection.Get(32), "ButtonPressed", "ButtonPressedHandler4");
            logger.Log("Ljrtq0wxeCW:os1*c463");
            LogicUtils.AddEventHandler(this, Collection.Get(37), "ButtonPressed", "ButtonPressedHandler5");
            logger.Log("$g+_WC21!Stt~n_%?.~c");
            LogicUtils.AddEventHandler(this, Collection.Get(32), "ButtonReleased", "ButtonReleasedHandler3");
            logger.Log("}6n~7;F2pkL~AmqXBOmq");
            LogicUtils.AddEventHandler(this, Collection.Get(37), "ButtonReleased", "ButtonReleasedHandler4");
            BlocklyLogger.ExitScope(logger);
        }

        private System.Collections.IEnumerator SpinAndPlayBackgroundSound()
        {
            var logger = BlocklyLogger.EnterScope("//o*widouP%UND*Q7fl4");
            logger.Log("#0eILN(?CkY$Mt3Cd%/,");
            logger.Log("Ks+!x5)lFC,!2?,ui4dm");
            
            // The four rotate calls run back to back in one frame with the same axis and speed
            // value 15, so objects 49 to 52 start turning together.
            Collection.Get(49).GetBehaviour<RotateBehaviour>().RotateAroundAxisWithSpeed(RotateBehaviour.Axis.Y, 15);
            logger.Log("8H`TO8tfbxnJ3-Z7)Q48");
            
            Collection.Get(50).GetBehaviour<RotateBehaviour>().RotateAroundAxisWithSpeed(RotateBehaviour.Axis.Y, 15);
            logger.Log("?(HI`%MAVrcy,DPOpcft");
            
            Collection.Get(51).GetBehaviour<RotateBehaviour>().RotateAroundAxisWithSpeed(RotateBehaviour.Axis.Y, 15);
            logger.Log("[2DoEA:qH$j/N$qqY(ur");
            
            Collection.Get(52).GetBehaviour<RotateBehaviour>().RotateAroundAxisWithSpeed(RotateBehaviour.Axis.Y, 15);
            logger.Log("}%P*WB(qVhKTa3aVM5JG");
            
            // Waits for the PlaySound coroutine of object 54 to complete before closing the scope;
            // the final yield adds one more frame before this coroutine ends.
            yield return StartCoroutine(Collection.Get(54).PlaySound());
            BlocklyLogger.ExitScope(logger);
            yield return null;
        }
        private System.Collections.IEnumerator BlockGravity()
        {
            var logger = BlocklyLogger.EnterScope("u%(vf|+jYtbL11-Q|mOU");
            logger.Log("8p+Q*SB[bW#eftfgg9D=");
            
            // Assigns to the GravitySetter of object 2 the value that DynamicValueDictionary
            // returns for this full key string.
            Collection.Get(2).GravitySetter = DynamicValueDictionary.Get("Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.Gravity.GravityOff");
            BlocklyLogger.ExitScope(logger);
            yield return null;
        }

        public LogicOfScene190() : base()
        {
        }
    }
}
