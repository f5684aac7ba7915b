/*
 * Sets up the scene by starting eight coroutines in Setup. Each one asks a different collection
 * object (9, 5, 12, 11, 14, 7, 13, 10) to rotate around the Y axis of object 4, each at its own
 * speed. Every coroutine fetches the shared center again with Collection.Get(4), so all eight
 * depend on object 4 being present. Each coroutine wraps its one call in a BlocklyLogger scope:
 * enter, log, call, exit, in that order. PrepareScene and the two platform-mode handlers do no
 * scene work.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using Varwin.Core.Behaviours.ConstructorLib;
using Varwin;
using Varwin.Types;

namespace Varwin
{
	public class LogicOfScene51 : SceneLogic
	{
		/// <summary>
		/// The counter starts at zero and nothing here changes it, so the loop body is skipped and
		/// the coroutine yields true on its first step.
		/// </summary>
		protected override IEnumerator PrepareScene()
		{
			// ждём завершения коррутин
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
		/// Unity runs each started coroutine synchronously up to its first yield, so all eight
		/// rotation calls are issued in this listed order before Setup returns.
		/// </summary>
		protected override void Setup()
        {
            StartCoroutine(OrbitObject9());
            StartCoroutine(OrbitObject5());
            StartCoroutine(OrbitObject12());
            StartCoroutine(OrbitObject11());
            StartCoroutine(OrbitObject14());
            StartCoroutine(OrbitObject7());
            StartCoroutine(OrbitObject13());
            StartCoroutine(OrbitObject10());
        }
        protected override void Events()
        {
        }

        /// <summary>
        /// The coroutines differ only in object id and speed: this one uses 48, the largest, while
        /// the others range down to 9 for object 7.
        /// </summary>
        private IEnumerator OrbitObject9()
        {
            // The scope is opened before the log line and closed right after the rotation call, so
            // both belong to one scope.
            IBlocklyLogger blocklyLogger = BlocklyLogger.EnterScope("99qY^r0Y.]ZR0J6B~Bz(");
            blocklyLogger.Log("|!!;%jd.V|x5lBOH_?$8");
            Collection.Get(9).GetBehaviour<RotateBehaviour>().RotateAroundAnotherObjectAxisWithSpeed(RotateBehaviour.Axis.Y, Collection.Get(4), 48);
            BlocklyLogger.ExitScope(blocklyLogger);
            // This single yield only ends the coroutine on a later frame; the rotation call has
            // already been made, so the yield does not delay it.
            yield return null;
        }
        private IEnumerator OrbitObject5()
        {
            IBlocklyLogger blocklyLogger = BlocklyLogger.EnterScope("MH|Xr+!QHBpNZU*z_XiW");
            blocklyLogger.Log("Ud)ID_Qtd7mM(2C+Toj,");
            Collection.Get(5).GetBehaviour<RotateBehaviour>().RotateAroundAnotherObjectAxisWithSpeed(RotateBehaviour.Axis.Y, Collection.Get(4), 35);
            BlocklyLogger.ExitScope(blocklyLogger);
            yield return null;
        }
        private IEnumerator OrbitObject12()
        {
            IBlocklyLogger blocklyLogger = BlocklyLogger.EnterScope("TmF!W`z@]cJxWK=eix?-");
            blocklyLogger.Log("59..he%lsTe%K6Dp|hP(");
            Collection.Get(12).GetBehaviour<RotateBehaviour>().RotateAroundAnotherObjectAxisWithSpeed(RotateBehaviour.Axis.Y, Collection.Get(4), 30);
            BlocklyLogger.ExitScope(blocklyLogger);
            yield return null;
        }
        private IEnumerator OrbitObject11()
        {
            IBlocklyLogger blocklyLogger = BlocklyLogger.EnterScope("/RVP.aHWONA3,yZ?IJ0?");
            blocklyLogger.Log("_.[C8Ouxh}CB?[}G)eC0");
            Collection.Get(11).GetBehaviour<RotateBehaviour>().RotateAroundAnotherObjectAxisWithSpeed(RotateBehaviour.Axis.Y, Collection.Get(4), 13);
            BlocklyLogger.ExitScope(blocklyLogger);
            yield return null;
        }
        private IEnumerator OrbitObject14()
        {
            IBlocklyLogger blocklyLogger = BlocklyLogger.EnterScope("oF:ngdch6koN|XXQEror");
            blocklyLogger.Log("K}C09lhMJ$g%QhjSfC9T");
            Collection.Get(14).GetBehaviour<RotateBehaviour>().RotateAroundAnotherObjectAxisWithSpeed(RotateBehaviour.Axis.Y, Collection.Get(4), 10);
            BlocklyLogger.ExitScope(blocklyLogger);
            yield return null;
        }
        private IEnumerator OrbitObject7()
        {
            IBlocklyLogger blocklyLogger = BlocklyLogger.EnterScope("V}+^nm~4c2:%{=H=JMA$");
            blocklyLogger.Log("=c]JSLO5zN$W`L45*D|T");
            Collection.Get(7).GetBehaviour<RotateBehaviour>().RotateAroundAnotherObjectAxisWithSpeed(RotateBehaviour.Axis.Y, Collection.Get(4), 9);
            BlocklyLogger.ExitScope(blocklyLogger);
            yield return null;
        }
        private IEnumerator OrbitObject13()
        {
            IBlocklyLogger blocklyLogger = BlocklyLogger.EnterScope("~7m-:,*6Hg,8fm}%4:cq");
            blocklyLogger.Log("1/+/D(Sy{WrtA]!*CGO]");
            Collection.Get(13).GetBehaviour<RotateBehaviour>().RotateAroundAnotherObjectAxisWithSpeed(RotateBehaviour.Axis.Y, Collection.Get(4), 15);
            BlocklyLogger.ExitScope(blocklyLogger);
            yield return null;
        }
        private IEnumerator OrbitObject10()
        {
            IBlocklyLogger blocklyLogger = BlocklyLogger.EnterScope("C8ef%=aS~1Z-_A%6{LOR");
            blocklyLogger.Log("u_T%.mQie#zBK@mWf-lY");
            // Object 10 gets speed 24 with the same axis and center as the other seven.
            Collection.Get(10).GetBehaviour<RotateBehaviour>().RotateAroundAnotherObjectAxisWithSpeed(RotateBehaviour.Axis.Y, Collection.Get(4), 24);
            BlocklyLogger.ExitScope(blocklyLogger);
            yield return null;
        }
    }
}
