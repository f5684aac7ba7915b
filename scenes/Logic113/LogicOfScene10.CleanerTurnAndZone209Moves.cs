/*
 * Three coroutine collision handlers of the scene logic drive two collection objects through
 * motion and rotation behaviours, logging each step inside a logger scope that is opened first and
 * closed last. The first handler stops object 13, backs it along Z, turns it one way or the other
 * by a random choice kept in the shared random field, then sets it moving forward again. The other
 * two move object 199 to the same X and Z at two different heights and speeds. Each step that is
 * yielded with StartCoroutine must finish before the next one starts.
 */
using System;
using System.Collections;
using System.Dynamic;
using Varwin;
using Varwin.Core;
using UnityEngine;
using System.Collections.Generic;
using Object = UnityEngine.Object;

namespace Varwin
{
	public partial class LogicOfScene10 : SceneLogic
	{
		/*<Namespaces>*/
		/*</Namespaces>*/
		
		/*<VariableDeclaration>*/
		/*</VariableDeclaration>*/
		
		/*<FunctionDeclaration>*/
		private IEnumerator CollisionHandler19(object first, object second)
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("!0%^Ni]TSBB$nAZO]DnS");
			logger.Log("^R;y_`#7~23bI.mG$@~7");

			#region Logic

			logger.Log(";)a79s4/4}*i;-}d^0;#");
			/*<MethodArguments(StopAnyMovement)>*/Collection.Get(13).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>()/*</MethodArguments(StopAnyMovement)>*/.StopAnyMovement();
			logger.Log("34R7ai,6SYySIVKq]M+(");
			yield return StartCoroutine(/*<LocalMethodArguments(MoveByAxisAtDistance)>*/Collection.Get(13).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>()/*</LocalMethodArguments(MoveByAxisAtDistance)>*/.MoveByAxisAtDistance(Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour.Axis.Z, 0.3f, -0.3f));
			logger.Log("MorGPW{R!4KrzLPU$g@#");
			// The result goes into the shared random field, not a local, so other handlers of the
			// class can see the value last rolled here.
			random.Value = VMath.RandomInt(1, 2);
			logger.Log("l^to^MEa{|(9C/B9%kN9");
			// The two checks are separate ifs, and a value can match only one of them, so at most
			// one turn runs; a value other than 1 or 2 skips both.
			if (VCompare.NotEmpty(VCompare.Equals(1, random.Value)))
			{
				logger.Log("!*H.}h-|;1`WrtNGtiZz");
				yield return StartCoroutine(/*<LocalMethodArguments(RotateAroundAxisForDurationWithSpeed)>*/Collection.Get(13).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.RotateBehaviour>()/*</LocalMethodArguments(RotateAroundAxisForDurationWithSpeed)>*/.RotateAroundAxisForDurationWithSpeed(Varwin.Core.Behaviours.ConstructorLib.RotateBehaviour.Axis.Y, 1, 30));
			}
			logger.Log("/Bqj}QgMn0jXIPnFdO|w");
			if (VCompare.NotEmpty(VCompare.Equals(2, random.Value)))
			{
				logger.Log("1c,(I{WDoa`lXm5]{DB=");
				yield return StartCoroutine(/*<LocalMethodArguments(RotateAroundAxisForDurationWithSpeed)>*/Collection.Get(13).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.RotateBehaviour>()/*</LocalMethodArguments(RotateAroundAxisForDurationWithSpeed)>*/.RotateAroundAxisForDurationWithSpeed(Varwin.Core.Behaviours.ConstructorLib.RotateBehaviour.Axis.Y, 1, -30));
			}
			// This call is not yielded, so the forward motion keeps going after the handler has
			// ended.
			logger.Log("NQ(AF8+;3fi=%WrWlL{/");
			/*<MethodArguments(MoveByAxisWithSpeed)>*/Collection.Get(13).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>()/*</MethodArguments(MoveByAxisWithSpeed)>*/.MoveByAxisWithSpeed(Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour.Axis.Z, 1);
			
			#endregion
		
			BlocklyLogger.ExitScope(logger);
			yield return true;
		}
		
		private IEnumerator CollisionHandler20(object first, object second)
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("f4]0$hiJzp+~-+$r790h");
			logger.Log("rU9{q6@FIY9YYah?^_U)");

			#region Logic

			logger.Log("F%0u*jCw}ykOo~?PT8{^");
			// This position differs from the one in CollisionHandler21 only in Y, 2.825219 against
			// 0.897139, so the two handlers raise and lower object 199 at speeds 11 and 9.
			yield return StartCoroutine(/*<LocalMethodArguments(MoveToCoordinatesAtSpeed)>*/Collection.Get(199).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>()/*</LocalMethodArguments(MoveToCoordinatesAtSpeed)>*/.MoveToCoordinatesAtSpeed(DynamicCast.ConvertToVector3(11.78123, 2.825219, -29.21616), 11));
			
			#endregion
		
			BlocklyLogger.ExitScope(logger);
			yield return true;
		}
		
		private IEnumerator CollisionHandler21(object first, object second)
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("@}O][BOzKEEPOtYIJWw4");
			logger.Log("J:Ro.a=Y=_7Q42~al}OS");

			#region Logic

			logger.Log("#1*(gqs`lhO`7?57HRHh");
			yield return StartCoroutine(/*<LocalMethodArguments(MoveToCoordinatesAtSpeed)>*/Collection.Get(199).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>()/*</LocalMethodArguments(MoveToCoordinatesAtSpeed)>*/.MoveToCoordinatesAtSpeed(DynamicCast.ConvertToVector3(11.78123, 0.897139, -29.21616), 9));

			#endregion
		
			BlocklyLogger.ExitScope(logger);
			yield return true;
		}
	
		/*</FunctionDeclaration>*/
	}
}
