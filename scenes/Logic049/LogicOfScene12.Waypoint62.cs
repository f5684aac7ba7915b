/*
 * Polls once per frame, forever: when mozhno is 1, object 68 contains object 62 and punkt is 4, it
 * waits two real-time seconds, deactivates 62, sets punkt to 5, then turns object 8 toward object
 * 63 and moves it there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Varwin.Core;
using Varwin.Core.Behaviours;
using Varwin.Public;

namespace Varwin
{
	// This is Scene12 logic
    // Logic generated automatically based on constructor blocks, editing this file is not recommended
	public partial class LogicOfScene12 : SceneLogic
	{
#pragma warning disable 1998
		public IEnumerator GoFromWaypoint62To63()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("(M4B_wwZhb)?Y$Po~p4K");
			logger.Log("+=GYN!wi:kw%07ye,6+l");
			while (true)
			{
				logger.Log("-N2.vc*a_`qZIBO_!g8N");
				if (VCompare.NotEmpty(VCompare.Equals(mozhno.Value, 1)))
				{
					logger.Log("-fuNOnQjbSx$ce+vKFxe");
					if (VCompare.NotEmpty(((dynamic)Collection.Get(68)).IsContainObject(Collection.Get(62))))
					{
						logger.Log("Z}M-.-3;0n~J~_*L1zLM");
						if (VCompare.NotEmpty(VCompare.Equals(punkt.Value, 4)))
						{
							logger.Log("daOBX~b(w,QdmUn{Z%C}");
							// The wait ignores Time.timeScale.
							yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(2));
							logger.Log("uSBzA8DI:ld4JOM6;S^C");
							Collection.Get(62).Deactivate();
							logger.Log("`3MM~?jq.:@(=@M7c{P*");
							// Once punkt is 5, the check for 4 fails on later passes, so this
							// branch runs once unless punkt returns to 4.
							punkt.Value = 5;
							logger.Log("%MTcHi+aFuDz6[;/k;H^");
							// Each move is awaited, so object 8 starts moving only after the
							// rotation finishes.
							yield return StartCoroutine(((dynamic)Collection.Get(8).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.RotateBehaviour>()).LookAtObjectWithSpeedAtAxis(Collection.Get(63), 90, Varwin.Core.Behaviours.ConstructorLib.RotateBehaviour.RotationToObjectAroundAxis.Z));
							logger.Log("-,zR0gGQ4DQhLbYFJZ:t");
							yield return StartCoroutine(((dynamic)Collection.Get(8).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>()).MoveToObjectAtSpeed(Collection.Get(63), 3));
						}
					}
				}
				// Yielding each frame keeps the endless loop from blocking the game.
				yield return null;
			}
		}
#pragma warning restore 1998
	}
}
