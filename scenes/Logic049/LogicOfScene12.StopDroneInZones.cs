/*
 * Coroutine that polls every frame whether object 8 lies inside any of five container objects and,
 * if so, stops its movement and waits three real-time seconds before checking again.
 */
using System.Collections.Generic;
using UnityEngine;
using Varwin;
using Varwin.Core.Behaviours.ConstructorLib;
namespace Varwin
{
	public partial class LogicOfScene12 : SceneLogic
	{
		private IEnumerator<object> StopDroneInZones()
		{
			using (var __Log = BlocklyLogger.EnterScope("lh@CXM)9-SYI^nUm]^3;")) {
			{
				__Log.Log("^U^W]!N~-34ESI]9`?Vg");
				while (true)
				{
					__Log.Log("[x^|$RKTfirGcc%1(qgi");
					// The nested NotEmpty calls join five containment checks with ||, so one match
					// is enough.
					if (VCompare.NotEmpty(VCompare.NotEmpty(VCompare.NotEmpty(VCompare.NotEmpty(VCompare.NotEmpty(((dynamic) Collection.Get(70)).IsContainObject(Collection.Get(8))) || VCompare.NotEmpty(((dynamic) Collection.Get(75)).IsContainObject(Collection.Get(8)))) || VCompare.NotEmpty(((dynamic) Collection.Get(78)).IsContainObject(Collection.Get(8)))) || VCompare.NotEmpty(((dynamic) Collection.Get(81)).IsContainObject(Collection.Get(8)))) || VCompare.NotEmpty(((dynamic) Collection.Get(84)).IsContainObject(Collection.Get(8)))))
					{
						__Log.Log("K:Hqbt)!OiosKP@nRBix");
						((dynamic) Collection.Get(8).GetBehaviour<MotionBehaviour>()).StopAnyMovement();
						__Log.Log("+Nz;X@s))EJh3Q(8jEgA");
						// This real-time wait ignores Time.timeScale, so the pause still passes
						// while the game is paused.
						yield return new UnityEngine.WaitForSecondsRealtime(DynamicCast.ConvertToFloat(3));
					}
					// Yielding each pass keeps the endless loop from freezing the frame.
					yield return null;
				}

			}
			}
		}
	}
}
