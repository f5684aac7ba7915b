/*
 * Handles a collision for this scene's logic by reading the variables vklvikl and svet and
 * applying a matching light intensity and color to the object that Collection.Get(179) returns.
 * All of the coroutine's work runs in its first step, inside one logger scope, and then it yields
 * true once.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Varwin;
namespace Varwin
{
	public partial class LogicOfScene10 : SceneLogic 
	{
		
		IEnumerator CollisionHandler3(dynamic first, dynamic second)
		{
			// The scope opened here is closed by ExitScope before the yield, so every log line in
			// between belongs to it.
			IBlocklyLogger logger = BlocklyLogger.EnterScope("IMhYOXrqk|s`*!sXP,M|");
			logger.Log("w$4ps74#AMO8|BYHS5^N");
			{
				logger.Log("aFXlT4VM-3(UlRo[CVMS");
				// Each branch checks one exact value. A value outside 0 to 3 matches nothing and
				// leaves the intensity as it was; for example, 1 sets intensity 0.5.
				if (VCompare.NotEmpty(VCompare.Equals(0, vklvikl.Value)))
				{
					logger.Log("Q3vCEan]a^mhfUNPIy*1");
					Collection.Get(179).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.LightBehaviour>().ChangeIntensity(0);
				}
				else if (VCompare.NotEmpty(VCompare.Equals(1, vklvikl.Value)))
				{
					logger.Log("pD5!{iHx4_Rw3nJ5TzdW");
					Collection.Get(179).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.LightBehaviour>().ChangeIntensity(0.5f);
				}
				else if (VCompare.NotEmpty(VCompare.Equals(2, vklvikl.Value)))
				{
					logger.Log("1%E+mr(3JhHNRcE2I.Iz");
					Collection.Get(179).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.LightBehaviour>().ChangeIntensity(1);
				}
				else if (VCompare.NotEmpty(VCompare.Equals(3, vklvikl.Value)))
				{
					logger.Log("O,{VxVk@~8i8a7rl.X]w");
					Collection.Get(179).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.LightBehaviour>().ChangeIntensity(2);
				}
				
			}
			logger.Log("_ztaex$RK8?L;,4P$Ifm");
			{
				// There is no branch for 0 or for values above 3, so those leave the color
				// unchanged; for example, 2 sets RGBA (1, 0.71, 0.08, 1).
				if (VCompare.NotEmpty(VCompare.Equals(1, svet.Value)))
				{
					logger.Log("cj{Opa.nrEn1z-_%fI^f");
					Collection.Get(179).ColorBlockly=(new UnityEngine.Color(1f, 1f, 1f, 1f));
				}
				else if (VCompare.NotEmpty(VCompare.Equals(2, svet.Value)))
				{
					logger.Log("/0bl;;/EOpUg9Q+?-PxO");
					Collection.Get(179).ColorBlockly=(new UnityEngine.Color(1f, 0.71f, 0.08f, 1f));
				}
				else if (VCompare.NotEmpty(VCompare.Equals(3, svet.Value)))
				{
					logger.Log("{aVn#kqTzm$,mY*Dfo2p");
					Collection.Get(179).ColorBlockly=(new UnityEngine.Color(0.08f, 0.81f, 1f, 1f));
				}
				
			}
			BlocklyLogger.ExitScope(logger);
			// Yielding true ends the coroutine after this single step, since no code follows it.
			yield return true;
		}
	}
}
