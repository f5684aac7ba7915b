/*
 * Two endless coroutines move scene object 36 through its MotionBehaviour: one repeatedly follows
 * the route held in marshrut_neonovaya_viveska, the other visits objects 43, 41, 39, 37 and back
 * to 43 at speed 4. Both must be started with StartCoroutine and run until stopped.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using Varwin;
using Varwin.Core.Behaviours;
using Varwin.Core.Behaviours.ConstructorLib;
using Varwin.Public;

namespace Varwin
{
	/// <summary>
	/// Object that provide all scene logic
	/// </summary>
	public partial class LogicOfScene15 : SceneLogic
	{
		public IEnumerator MoveNeonSignAlongRoute()
		{
			var logger = BlocklyLogger.EnterScope("xV:O-etlc69HQTFIFzn1");
			logger.Log("rGqKt2DXP!eVk9f7,TIE");
			while (true)
			{
				logger.Log("*(UD:E~%j{C4@y7Ic2D`");
				// The dynamic cast lets MoveAlongPath be found at runtime, and yielding the nested
				// coroutine waits for the whole pass to finish before the loop repeats.
				yield return StartCoroutine(((dynamic)Collection.Get(36).GetBehaviour<MotionBehaviour>()).MoveAlongPath(marshrut_neonovaya_viveska.Value, 3));
				// Waiting one frame keeps the endless loop from spinning within a single frame if
				// the move ends at once.
				yield return null;
			}
		}

		public IEnumerator MoveBetweenWaypoints()
		{
			var logger = BlocklyLogger.EnterScope("rFjw00OBt~~:Bz0l`m}u");
			logger.Log("3_DOQ8V]ZXkN@)WMntkd");
			while (true)
			{
				logger.Log("976rHDD^`cB|*V|/d~r$");
				{
					yield return StartCoroutine(((dynamic)Collection.Get(36).GetBehaviour<MotionBehaviour>()).MoveToObjectAtSpeed(Collection.Get(43), 4));
				}

				logger.Log("2lm,@siNx|$nrDLGh(Cp");
				{
					yield return StartCoroutine(((dynamic)Collection.Get(36).GetBehaviour<MotionBehaviour>()).MoveToObjectAtSpeed(Collection.Get(41), 4));
				}

				logger.Log("3RYdIot]F@0mKXw?zEIk");
				{
					yield return StartCoroutine(((dynamic)Collection.Get(36).GetBehaviour<MotionBehaviour>()).MoveToObjectAtSpeed(Collection.Get(39), 4));
				}

				logger.Log("8nr!z38uY[gPU0T34LIU");
				{
					yield return StartCoroutine(((dynamic)Collection.Get(36).GetBehaviour<MotionBehaviour>()).MoveToObjectAtSpeed(Collection.Get(37), 4));
				}

				logger.Log("RZnbaW#gtXI#({z68W1M");
				{
					// Ending on object 43 closes the circuit, so the next pass's first move starts
					// where it already is.
					yield return StartCoroutine(((dynamic)Collection.Get(36).GetBehaviour<MotionBehaviour>()).MoveToObjectAtSpeed(Collection.Get(43), 4));
				}

				yield return null;
			}
		}
	}
}
