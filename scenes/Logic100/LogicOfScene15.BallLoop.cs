/*
 * Moves one scene object through a fixed circuit of other objects forever, as a Unity coroutine.
 * Each leg runs MoveToObjectAtSpeed as a nested coroutine and waits for it to finish before
 * starting the next, with a log entry before each leg.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Varwin;
using Varwin.Public;
using Varwin.Core.Behaviours.ConstructorLib;
using Varwin.Core.Behaviours;

namespace Varwin
{
	public partial class LogicOfScene15 : SceneLogic
	{
		/// <summary>
		/// This never ends by itself; it runs until the coroutine is stopped or its GameObject is
		/// deactivated or destroyed.
		/// </summary>
		public IEnumerator MoveBallLooped()
		{
			var blocklyLogger = BlocklyLogger.EnterScope("z.}+T;K2;::Ex_NfFM{,");
			blocklyLogger.Log("C-{C]x7_4L`sd`OfEO#+");
			while (true)
			{
				blocklyLogger.Log("|P3dYpTelqFPS3}~Q[SY");
				// The circuit visits 193, 194, 195, 196, 199, 195, 196, then 194, all at speed 1.
				// Every object is looked up again by index on each pass.
				yield return StartCoroutine(Collection.Get(192).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(Collection.Get(193), 1));
				blocklyLogger.Log("eXY:`C6+JoSZ:EpzS_A]");
				yield return StartCoroutine(Collection.Get(192).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(Collection.Get(194), 1));
				blocklyLogger.Log("]2zFNB^S?|(PCy5L1C+e");
				yield return StartCoroutine(Collection.Get(192).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(Collection.Get(195), 1));
				blocklyLogger.Log("Z!fV.}Q.hnVi4T(`?cG,");
				yield return StartCoroutine(Collection.Get(192).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(Collection.Get(196), 1));
				blocklyLogger.Log("5HGJ!2G-8O6$H2FVCggH");
				yield return StartCoroutine(Collection.Get(192).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(Collection.Get(199), 1));
				blocklyLogger.Log("$fH^)11gE,@vn@p#c-5|");
				yield return StartCoroutine(Collection.Get(192).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(Collection.Get(195), 1));
				blocklyLogger.Log("S{ux8sc2!,#SvAo(:.sw");
				yield return StartCoroutine(Collection.Get(192).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(Collection.Get(196), 1));
				blocklyLogger.Log("lkVod4Xnt#C/G|3=qN3w");
				yield return StartCoroutine(Collection.Get(192).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(Collection.Get(194), 1));
				// Waits one frame after the last leg before the circuit restarts from 193.
				yield return null;
			}
		}

	}
}
