/*
 * Drives one collection object around a fixed circuit forever as a coroutine: it moves the object
 * toward eight other collection objects in turn, at speed 2, waiting for each move to finish
 * before starting the next. After the eighth leg it sets the object's color and yields one frame,
 * then repeats. A scope logger created once on entry logs a fixed message before each step.
 */
using Varwin.Core.Behaviours.ConstructorLib;
using UnityEngine;
using System.Collections;

namespace Varwin 
{ 
	public partial class LogicOfScene52 : SceneLogic 
	{ 
		public IEnumerator LoopRoute178() 
		{ 
			#region test
			var logger = BlocklyLogger.EnterScope("dU.AD|[%fDFfYGd_?4Yu"); logger.Log(";jK@ZwK4jNc,$~S%!v?m");
			while (true)
			{
				logger.Log("9+fRoH@~n/1H0AMd2k$V");
				// Yielding on StartCoroutine makes this loop wait until the move coroutine ends
				// before the next leg begins.
				yield return StartCoroutine(Collection.Get(178).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(Collection.Get(135), 2));
				logger.Log(":Zn}/Oc{`-~,qu/f@aT|");
				yield return StartCoroutine(Collection.Get(178).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(Collection.Get(137), 2));
				logger.Log("H~jTMfyj9S^~tX~iMP4s");
				yield return StartCoroutine(Collection.Get(178).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(Collection.Get(139), 2));
				logger.Log("I?0IJP{[feUwD)B/M#+P");
				yield return StartCoroutine(Collection.Get(178).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(Collection.Get(141), 2));
				logger.Log("GK=BSk/3-l(#=majdEY)");
				yield return StartCoroutine(Collection.Get(178).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(Collection.Get(143), 2));
				logger.Log("Zg9Db%-0c2n}(dq)GG?^");
				yield return StartCoroutine(Collection.Get(178).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(Collection.Get(145), 2));
				logger.Log("vM?.;)o9djv#JKn^=[7c");
				yield return StartCoroutine(Collection.Get(178).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(Collection.Get(147), 2));
				logger.Log("Yg5!%aETD9$gcfPBL08g");
				yield return StartCoroutine(Collection.Get(178).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(Collection.Get(133), 2));
				logger.Log("t/`K$Vd|NjQp6?g@$*z5");
				Collection.Get(178).GetBehaviour<VisualizationBehaviour>().ChangeObjectColor(new Color(0.1f, 0.8f, 0.99f, 1));
				// Yielding null ensures each pass takes at least one frame, so the endless loop
				// cannot stall a frame.
				yield return null;
			}
			#endregion 
		} 
	} 
}
