/*
 * Runs a start handler that checks STOP once per frame until it equals 1, then stores 10000 minus
 * vremya_prokhozhdeniya in OPITETs and writes that value to the text of collection item 440.
 */
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Varwin;

namespace Varwin
{
	public partial class LogicOfScene12 : SceneLogic
	{
		[Inspect(0, "pVl?L3^RE$H*r`g}HrC@"), OutOfLogic]
		private LogicVariable START;



		public LogicOfScene12()
		{
			// Hooks the handler to the scene's start event when the logic object is built.
			OnStart += _OnStart;
		}

		[Description("pS=^c2kieM0~V#T`a;ZY"), Block(BlockType.Hat, "khlN=!2CE|XsA_ve#N(%")]
		public IEnumerator _OnStart()
		{
			int runningCoroutinesCounter = 0;
			StartCoroutine(_OnStart_Action());
			while (runningCoroutinesCounter > 0)
			{
				yield return null;
			}

			yield return true;
		}

		[Description("f1/Y6C58uN_6VIwgS1;T"), Block(BlockType.Action, "G*|[_9^_Gj^U!__%{cE1")]
		public IEnumerator _OnStart_Action()
		{
			IBlocklyLogger myLogger = BlocklyLogger.EnterScope("yf?O;9xUGfASw};${O@D");
			myLogger.Log("=vBD0yR)Mv:5/SWx_SS!");
			while (true)
			{
				myLogger.Log("pQn-rOEs~V@6B58mQ.{S");
				if (VCompare.NotEmpty(VCompare.Equals(STOP.Value, 1)))
				{
					myLogger.Log("9Q(F-)z$Yqx7;2{8/u7x");
					// For example, a vremya_prokhozhdeniya of 3500 gives an OPITETs of 6500.
					OPITETs.Value = VMath.Subtraction(10000, vremya_prokhozhdeniya.Value);
					myLogger.Log("HV;n[t2.,2Y=f178w7gS");
					Collection.Get(440).SetTextBlockly(OPITETs.Value);
					myLogger.Log("Z(h9)s|,,xVUmfeM|aR%");
					// Closes the logger scope before the coroutine ends.
					BlocklyLogger.ExitScope(myLogger);
					yield break;
				}
				// Waits one frame before checking STOP again.
				yield return null;
			}
		}
	}
}
