/*
 * Scripts one scene's behaviour by driving objects fetched from Collection by integer index. Setup
 * launches two independent coroutines: one sets six objects spinning and plays an opening sound,
 * the other switches off the player's gravity. Events binds buttons to handlers. Six buttons each
 * play a sound while pressed and call StopCoroutine on that sound object when released, and a
 * seventh loads another scene. Every method opens a BlocklyLogger scope, logs before each step and
 * closes the scope with ExitScope after its last step.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using System.Collections;
using Wrapper = System.Object;
using System.Collections.Generic;
using Varwin;
using Varwin.Core.Behaviours;
using Varwin.Core.Behaviours.ConstructorLib;

namespace Varwin
{
public class LogicOfScene191 : SceneLogic
    {
        protected override IEnumerator PrepareScene()
        {
            // The counter starts at 0 and nothing here raises it, so the wait loop is skipped and
            // the coroutine yields true on its first step.
            var runningCoroutinesCounter = 0;
            
            // Each pass yields null, which waits one frame, until the counter drops to zero.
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
            // Both coroutines are started without being awaited, so they run side by side, and
            // Setup returns once each has reached its first yield.
            StartCoroutine(SpinRotatorsAndPlayIntroSound());
            StartCoroutine(TurnOffPlayerGravity());
        }

        protected override void Events()
        {
var logger = BlocklyLogger.EnterScope("0[ICS,ORPJq]j$*z[-IX");
            logger.Log("TCD788oA0BPHbj=)v!-2");
            // Handlers are matched by these name strings, so renaming a handler method means
            // changing its string here too.
            LogicUtils.AddEventHandler(this, Collection.Get(49), "ButtonPressed", "ButtonPressedHandler1");
            logger.Log("60t]nyouj8u~tz;0PI:~");
            // Index 49 is paired with sound 47, 51 with 48, 53 with 46, 59 with 43, 55 with 45 and
            // 57 with 44; each pair has one press binding and one release binding.
            LogicUtils.AddEventHandler(this, Collection.Get(51), "ButtonPressed", "ButtonPressedHandler2");
            logger.Log("DpuXm=|M?3)v/fh+$=nh");
            LogicUtils.AddEventHandler(this, Collection.Get(49), "ButtonReleased", "ButtonReleasedHandler1");
            logger.Log("Q9Ag)TifcTf_BI6,c4(U");
            LogicUtils.AddEventHandler(this, Collection.Get(51), "ButtonReleased", "ButtonReleasedHandler2");
            logger.Log("`]2x?OEGwoMx3w_m@q^M");
            LogicUtils.AddEventHandler(this, Collection.Get(53), "ButtonPressed", "ButtonPressedHandler3");
            logger.Log("c0c@#nmlbeH@@F:qASoX");
            LogicUtils.AddEventHandler(this, Collection.Get(59), "ButtonPressed", "ButtonPressedHandler4");
            logger.Log("UkUr2zX$ZY=-(u)bI{Zw");
            LogicUtils.AddEventHandler(this, Collection.Get(53), "ButtonReleased", "ButtonReleasedHandler3");
            logger.Log("ouO00M#:2.mbbyBnqBp*");
            LogicUtils.AddEventHandler(this, Collection.Get(59), "ButtonReleased", "ButtonReleasedHandler4");
            logger.Log("X55RXln[_8.yk|mlRDKA");
            LogicUtils.AddEventHandler(this, Collection.Get(55), "ButtonPressed", "ButtonPressedHandler5");
            logger.Log("1ioP]]gYdXq/%j8AbabD");
            LogicUtils.AddEventHandler(this, Collection.Get(57), "ButtonPressed", "ButtonPressedHandler6");
            logger.Log("At%A$|;]r[hs[]74@:ty");
            LogicUtils.AddEventHandler(this, Collection.Get(55), "ButtonReleased", "ButtonReleasedHandler5");
            logger.Log("JYytVMD.Y6a,I+s`MjY|");
            LogicUtils.AddEventHandler(this, Collection.Get(57), "ButtonReleased", "ButtonReleasedHandler6");
            logger.Log("z2RXBm)p[xU%~/;BHg#G");
            // Only the press of object 74 is bound, and it has no release handler.
            LogicUtils.AddEventHandler(this, Collection.Get(74), "ButtonPressed", "ButtonPressedHandler7");
BlocklyLogger.ExitScope(logger);
        }

        private IEnumerator ButtonPressedHandler1(Wrapper sender)
        {
var logger = BlocklyLogger.EnterScope("~57rm_DGac:Sc.ngslyF");
logger.Log("jU$xo$UcOLf?{r#:}/`+");
// Yielding on the started coroutine keeps this handler running until sound 47's PlaySound
// coroutine finishes.
yield return StartCoroutine(Collection.Get(47).PlaySound());
BlocklyLogger.ExitScope(logger);
        }

        private IEnumerator ButtonPressedHandler2(Wrapper sender)
        {
var logger = BlocklyLogger.EnterScope("c6o}e@y^TzCmWIW`=W0!");
logger.Log("aw:$fkPR*e}Kmp2e9_kz");
// Sound 48 is the one that ButtonReleasedHandler2 passes to StopCoroutine.
yield return StartCoroutine(Collection.Get(48).PlaySound());
BlocklyLogger.ExitScope(logger);
        }

        private IEnumerator ButtonPressedHandler3(Wrapper sender)
        {
var logger = BlocklyLogger.EnterScope("nuQ,QQF7w|S-Bt]pDdcw");
logger.Log("t(Uh!#~v.Ig@`G^V)`q6");
// Sound 46 is the one that ButtonReleasedHandler3 passes to StopCoroutine.
yield return StartCoroutine(Collection.Get(46).PlaySound());
BlocklyLogger.ExitScope(logger);
        }

        private IEnumerator ButtonPressedHandler4(Wrapper sender)
        {
var logger = BlocklyLogger.EnterScope("a})KgRi6okYL$09O}XKX");
logger.Log("-e-_J*1fpu`HlR;9{m[^");
// Sound 43 is the one that ButtonReleasedHandler4 passes to StopCoroutine.
yield return StartCoroutine(Collection.Get(43).PlaySound());
BlocklyLogger.ExitScope(logger);
        }

        private IEnumerator ButtonPressedHandler5(Wrapper sender)
        {
var logger = BlocklyLogger.EnterScope("u,[l|X65g/;0M8:$X=0]");
logger.Log(".dO=YhLY8vG7RC!W%*NP");
// Sound 45 is the one that ButtonReleasedHandler5 passes to StopCoroutine.
yield return StartCoroutine(Collection.Get(45).PlaySound());
BlocklyLogger.ExitScope(logger);
        }

        private IEnumerator ButtonPressedHandler6(Wrapper sender)
        {
var logger = BlocklyLogger.EnterScope("n;{DP3sTXR,356nHGfI0");
logger.Log("HFmA1^l4H[nCP#mcGXN:");
// Sound 44 is the one that ButtonReleasedHandler6 passes to StopCoroutine.
yield return StartCoroutine(Collection.Get(44).PlaySound());
BlocklyLogger.ExitScope(logger);
        }

        private IEnumerator ButtonPressedHandler7(Wrapper sender)
        {
var logger = BlocklyLogger.EnterScope("y/c89.TX~o-U]7mxOEX+");
logger.Log(".9M:%4+./9tpUye(Ni?c");
// Waits one frame before loading, so the load happens after the press event has been handled.
yield return null;
            // The scene is chosen by its identifier string, and the logger scope is closed only
            // after Load returns.
            Scene.Load("19a5bcaa-bd5f-4dc2-9934-93a8fe730f8b");
BlocklyLogger.ExitScope(logger);
        }

        private IEnumerator ButtonReleasedHandler1(Wrapper sender)
        {
var logger = BlocklyLogger.EnterScope("qY/k{3MOvkFqVA^qq^u$");
logger.Log("DQ8n5r1[Os%TF]:zYOIM");
// Same object index as ButtonPressedHandler1 (47), so releasing button 49 acts on the sound its
// press started.
yield return StartCoroutine(Collection.Get(47).StopCoroutine());
BlocklyLogger.ExitScope(logger);
        }

        private IEnumerator ButtonReleasedHandler2(Wrapper sender)
        {
var logger = BlocklyLogger.EnterScope("7Lp7~-g@l!c?={n/eFI$");
logger.Log("@cVj3XU2d12)=f)).M7k");
// Matches index 48 used by ButtonPressedHandler2.
yield return StartCoroutine(Collection.Get(48).StopCoroutine());
BlocklyLogger.ExitScope(logger);
        }

        private IEnumerator ButtonReleasedHandler3(Wrapper sender)
        {
var logger = BlocklyLogger.EnterScope("dtpLsq7}.|LxUj|Z:K_1");
logger.Log("q[*.9;De]nkgH9=J{{XX");
// Matches index 46 used by ButtonPressedHandler3.
yield return StartCoroutine(Collection.Get(46).StopCoroutine());
BlocklyLogger.ExitScope(logger);
        }

        private IEnumerator ButtonReleasedHandler4(Wrapper sender)
        {
var logger = BlocklyLogger.EnterScope("5z:?H],kOK$[q:|Nrm{5");
logger.Log("Y;85~uxDdBc=Vd*%oB6f");
// Matches index 43 used by ButtonPressedHandler4.
yield return StartCoroutine(Collection.Get(43).StopCoroutine());
BlocklyLogger.ExitScope(logger);
        }

        private IEnumerator ButtonReleasedHandler5(Wrapper sender)
        {
var logger = BlocklyLogger.EnterScope(";|nzm}ppZ)x(GoQ;U-WJ");
logger.Log("5d#OJ+[(?j6nvrGaarLm");
// Matches index 45 used by ButtonPressedHandler5.
yield return StartCoroutine(Collection.Get(45).StopCoroutine());
BlocklyLogger.ExitScope(logger);
        }

        private IEnumerator ButtonReleasedHandler6(Wrapper sender)
        {
var logger = BlocklyLogger.EnterScope("/k6td1}(|yxT%o0j@qQ;");
logger.Log("zBez=o}-+7C3fc7=V,nE");
// Matches index 44 used by ButtonPressedHandler6.
yield return StartCoroutine(Collection.Get(44).StopCoroutine());
BlocklyLogger.ExitScope(logger);
        }

        private IEnumerator SpinRotatorsAndPlayIntroSound()
        {
var logger = BlocklyLogger.EnterScope("|eX$qp7z$gNlaaC70)lv");
logger.Log("#vAlo~zMqP?fcbZ8G+)X");
logger.Log("/I!AaIStUIF`E;r$kZ+h");
            // Each of the six objects (67, 70, 71, 73, 69, 72) gets the same call, spinning around
            // its Right axis at speed 15, and the method does not wait for the rotation.
            Collection.Get(67).GetBehaviour<RotateBehaviour>().RotateAroundAxisWithSpeed(RotateBehaviour.Axis.Right, 15);
logger.Log("[BxTy^5]OKQ)jO93!|qH");
            Collection.Get(70).GetBehaviour<RotateBehaviour>().RotateAroundAxisWithSpeed(RotateBehaviour.Axis.Right, 15);
logger.Log("*ZZTfqUQ0y|wi=@kBn9a");
            Collection.Get(71).GetBehaviour<RotateBehaviour>().RotateAroundAxisWithSpeed(RotateBehaviour.Axis.Right, 15);
logger.Log("p77xP3*orJVOH0A/-(t^");
            Collection.Get(73).GetBehaviour<RotateBehaviour>().RotateAroundAxisWithSpeed(RotateBehaviour.Axis.Right, 15);
logger.Log("f9o$(XZya%h9yE)%g%$+");
            Collection.Get(69).GetBehaviour<RotateBehaviour>().RotateAroundAxisWithSpeed(RotateBehaviour.Axis.Right, 15);
logger.Log("%7.8j~dsvve%An-Qc^uF");
            Collection.Get(72).GetBehaviour<RotateBehaviour>().RotateAroundAxisWithSpeed(RotateBehaviour.Axis.Right, 15);
logger.Log("yEEgo3@r)^u=-=Ax[*b)");
// Waits for sound 76's PlaySound coroutine to finish, and only then closes the logger scope.
yield return StartCoroutine(Collection.Get(76).PlaySound());
BlocklyLogger.ExitScope(logger);
            // One more frame passes before the coroutine ends.
            yield return null;
        }

        private IEnumerator TurnOffPlayerGravity()
        {
var logger = BlocklyLogger.EnterScope("UiQK;ST0S2;6yvDG5BF7");
logger.Log("`|7^+X`oZ~UXqa{(Sx3/");
            // The player object at index 2 gets a gravity setting looked up by key from
            // DynamicValueDictionary; the assignment runs on the coroutine's first step, before
            // any frame passes.
            Collection.Get(2).GravitySetter = DynamicValueDictionary.Get("Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.Gravity.GravityOff");
BlocklyLogger.ExitScope(logger);
            // Yields once so the method is still a valid coroutine after its single synchronous
            // step.
            yield return null;
        }
    }
}
