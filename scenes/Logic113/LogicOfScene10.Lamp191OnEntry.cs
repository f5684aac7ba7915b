/*
 * Adjusts lamp object 191 when a collision happens: it sets the light's intensity from the value
 * held in vklvikl, then its colour from the value held in svet. Each choice is logged inside a
 * BlocklyLogger scope that is opened on entry and closed before the coroutine yields.
 */
using System;
using System.Collections;
using UnityEngine;
using Varwin;

namespace Varwin
{
    public partial class LogicOfScene10 : SceneLogic
    {
		#region Events
        /// <summary>
        /// Coroutine that takes the two colliding objects but reads neither of them; it runs all
        /// its work in one step and yields true once.
        /// </summary>
        private IEnumerator CollisionHandler4(object first, object second)
        {
			IBlocklyLogger logger = BlocklyLogger.EnterScope("6SQ{=OT8q5jGX(E8Up7+");
			logger.Log("wh+?eI=;9g]MD1}W|3e?");
			logger.Log("gj1mb2+dHs@FPDYt)ps%");
			// Intensity follows vklvikl.Value: 0, 1, 2 and 3 give 0, 0.5, 1 and 2; any other value
			// leaves the intensity unchanged.
			if (VCompare.NotEmpty(VCompare.Equals((0), (vklvikl.Value)))) {
				logger.Log("IV)2n~M66S^L,}7g?@ej");
				Collection.Get(191).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.LightBehaviour>().ChangeIntensity(0);
			}
			else 
			{
				if (VCompare.NotEmpty(VCompare.Equals((1), (vklvikl.Value)))) {
					logger.Log("gl.8cqh.QmIgwsbXul=y");
					Collection.Get(191).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.LightBehaviour>().ChangeIntensity(0.5f);
				}
				else 
				{
					if (VCompare.NotEmpty(VCompare.Equals((2), (vklvikl.Value)))) {
						logger.Log("}`4d+XVYHq[_DZ5Gj[+h");
						Collection.Get(191).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.LightBehaviour>().ChangeIntensity(1);
					}
					else 
					{
						if (VCompare.NotEmpty(VCompare.Equals((3), (vklvikl.Value)))) {
							logger.Log("+q2O`-$r*2qOK7.|L[Nl");
							Collection.Get(191).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.LightBehaviour>().ChangeIntensity(2);
						}
					}
				}
			}
			logger.Log("7N89o#EI7%Addkzt{ee}");
			// Colour follows svet.Value: 1 gives white, and 2 and 3 give the RGB mixes below; any
			// other value keeps the current colour. ColorBlockly is set through dynamic, so a
			// missing property fails only at run time.
			if (VCompare.NotEmpty(VCompare.Equals((1), (svet.Value)))) {
				logger.Log("F:hPq+5H{GLoy3p-cs3w");
				((dynamic)Collection.Get(191)).ColorBlockly = new UnityEngine.Color(1f, 1f, 1f, 1f);
			}
			else 
			{
				if (VCompare.NotEmpty(VCompare.Equals((2), (svet.Value)))) {
					logger.Log("vh0zyEv]Bj7`tV?1;f`]");
					((dynamic)Collection.Get(191)).ColorBlockly = new UnityEngine.Color(1f, 0.71f, 0.08f, 1f);
				}
				else 
				{
					if (VCompare.NotEmpty(VCompare.Equals((3), (svet.Value)))) {
						logger.Log("#^7SmtmL:1P4]fq[.n[i");
						((dynamic)Collection.Get(191)).ColorBlockly = new UnityEngine.Color(0.08f, 0.81f, 1f, 1f);
					}
				}
			}
			BlocklyLogger.ExitScope(logger);
			yield return true;
        }
		#endregion
    }
}
