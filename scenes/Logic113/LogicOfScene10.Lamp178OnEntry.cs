/*
 * Coroutine that, when run, sets the light intensity and then the color of the object returned by
 * Collection.Get(178). The intensity is chosen from vklvikl.Value and the color from svet.Value.
 * Each branch taken is recorded through one BlocklyLogger scope, which opens at the start and
 * closes before the single yield.
 */
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Collections;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;
using Varwin;
using Varwin.Core;
using Varwin.Core.Behaviours;
using Varwin.Core.Behaviours.ConstructorLib;
using Varwin.Public;
using UnityEngine;
namespace Varwin
{
	public partial class LogicOfScene10 : SceneLogic
	{
		private IEnumerator CollisionHandler2(object first, object second)
		{
			// Every Log call below goes through this scope, and it stays open until ExitScope at
			// the end.
			var __localLoggerScope = BlocklyLogger.EnterScope("c55a3f14-c565-4f75-bbcb-b1eb9572ae1c");
			__localLoggerScope.Log("22789eb7-79b2-4283-b169-545c725bdaf9");
			__localLoggerScope.Log("cc2a10f7-bf1c-4ebc-a835-e194600db102");
			// Maps vklvikl.Value to an intensity: 0 gives 0, 1 gives 0.5, 2 gives 1 and 3 gives 2.
			// For example, a value of 1 reaches ChangeIntensity(0.5f). Any other value leaves the
			// intensity unchanged.
			if (VCompare.NotEmpty(VCompare.Equals(0, vklvikl.Value)))
			{
				__localLoggerScope.Log("e7ffcc66-7f93-4996-8050-d7f3f54ead67");
				((dynamic)Collection.Get(178).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.LightBehaviour>()).ChangeIntensity(0);
			}
			else
			{
				if (VCompare.NotEmpty(VCompare.Equals(1, vklvikl.Value)))
				{
					__localLoggerScope.Log("fabbcc08-7f34-41ed-a78e-ece5caab2ca5");
					((dynamic)Collection.Get(178).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.LightBehaviour>()).ChangeIntensity(0.5f);
				}
				else
				{
					if (VCompare.NotEmpty(VCompare.Equals(2, vklvikl.Value)))
					{
						__localLoggerScope.Log("bf80ef8c-fd2c-4d83-aa10-19f3f736c6b2");
						((dynamic)Collection.Get(178).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.LightBehaviour>()).ChangeIntensity(1);
					}
					else
					{
						if (VCompare.NotEmpty(VCompare.Equals(3, vklvikl.Value)))
						{
							__localLoggerScope.Log("9d6bbb1e-8f02-455c-bcad-260dbaccae93");
							((dynamic)Collection.Get(178).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.LightBehaviour>()).ChangeIntensity(2);
						}
					}
				}
			}
			__localLoggerScope.Log("8658acb3-47ee-4146-b9e6-954b236b3495");
			// This chain runs after the intensity chain and does not depend on it. svet.Value 1
			// sets white, 2 sets (1, 0.71, 0.08) and 3 sets (0.08, 0.81, 1). Any other value,
			// including 0, leaves the color unchanged.
			if (VCompare.NotEmpty(VCompare.Equals(1, svet.Value)))
			{
				__localLoggerScope.Log("3711f8df-e793-4a42-8e64-912ead9ca22f");
				((dynamic)Collection.Get(178)).ColorBlockly = new Color(1f, 1f, 1f, 1f);
			}
			else
			{
				if (VCompare.NotEmpty(VCompare.Equals(2, svet.Value)))
				{
					__localLoggerScope.Log("3d80ad52-2729-41f9-bc61-265edc5cfdcd");
					((dynamic)Collection.Get(178)).ColorBlockly = new Color(1f, 0.71f, 0.08f, 1f);
				}
				else
				{
					if (VCompare.NotEmpty(VCompare.Equals(3, svet.Value)))
					{
						__localLoggerScope.Log("13791aee-8aa8-427e-84ac-8126a6eed856");
						((dynamic)Collection.Get(178)).ColorBlockly = new Color(0.08f, 0.81f, 1f, 1f);
					}
				}
			}
			// The scope is closed before the yield, so it closes in the same step that ran the
			// logic.
			BlocklyLogger.ExitScope(__localLoggerScope);
			// Yields once, so the coroutine ends after a single step.
			yield return true;
		}
	}
}
