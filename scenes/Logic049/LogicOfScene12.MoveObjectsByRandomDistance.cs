/*
 * Moves five objects, fetched from Collection by index, one after another by random distances:
 * each first along X, then along Z. Each move runs as a nested coroutine that this one waits on,
 * so only one object moves at a time. The logger scope is closed and runningCoroutinesCounter
 * lowered only after the last move ends.
 */
using System.Collections;
using System.Collections.Generic;
using ModestTree;
using UnityEngine;
using Varwin;
using Varwin.UI;
using Assets.Varwin.Scripts;
using Varwin.Core.Behaviours.ConstructorLib;
using Varwin.PublicRequestResponse;
using Varwin.Core.Logic;
using Varwin.Globals;
using Varwin.UniversalLib;
using Logger = Varwin.Logger;

namespace Varwin
{
	public partial class LogicOfScene12 : SceneLogic
	{
		private IEnumerator MoveObjectsByRandomDistance()
		{
			// The logger returned here is handed back to ExitScope at the end, and each Log call
			// below goes through it.
			IBlocklyLogger logger = BlocklyLogger.EnterScope("?IFd}3xG+W59xG5shFVb");
			logger.Log("RwsEUaSF;ZD%!`c*!5/E");
			logger.Log("/$YshOQybPC@M5qvLZc~");
			// The cast to dynamic resolves MoveByAxisAtDistance at run time. Yielding the started
			// coroutine pauses this method until that move finishes, which keeps the moves in
			// order. X distances come from RandomInt(0, 7) and Z distances from RandomInt(0, 33),
			// drawn fresh for each call.
			yield return StartCoroutine(((dynamic) Collection.Get(16).GetBehaviour<MotionBehaviour>()).MoveByAxisAtDistance(MotionBehaviour.Axis.X, VMath.RandomInt(0, 7), 20));
			logger.Log("iMTbWFX9kD+C60W9Y{eM");
			yield return StartCoroutine(((dynamic) Collection.Get(16).GetBehaviour<MotionBehaviour>()).MoveByAxisAtDistance(MotionBehaviour.Axis.Z, VMath.RandomInt(0, 33), 20));
			logger.Log(";~],,PkU|0eAb,K`8*oM");
			yield return StartCoroutine(((dynamic) Collection.Get(19).GetBehaviour<MotionBehaviour>()).MoveByAxisAtDistance(MotionBehaviour.Axis.X, VMath.RandomInt(0, 7), 20));
			logger.Log("@.VHm@d/c5rj8/YkqLO@");
			yield return StartCoroutine(((dynamic) Collection.Get(19).GetBehaviour<MotionBehaviour>()).MoveByAxisAtDistance(MotionBehaviour.Axis.Z, VMath.RandomInt(0, 33), 20));
			logger.Log("s.{]2Gk$q53E+@6xtTaq");
			yield return StartCoroutine(((dynamic) Collection.Get(21).GetBehaviour<MotionBehaviour>()).MoveByAxisAtDistance(MotionBehaviour.Axis.X, VMath.RandomInt(0, 7), 20));
			logger.Log("+-`5myM$M.+DN~t,DQ=8");
			yield return StartCoroutine(((dynamic) Collection.Get(21).GetBehaviour<MotionBehaviour>()).MoveByAxisAtDistance(MotionBehaviour.Axis.Z, VMath.RandomInt(0, 33), 20));
			logger.Log("KB8Zpa}erlsZ.WxFW_}G");
			yield return StartCoroutine(((dynamic) Collection.Get(23).GetBehaviour<MotionBehaviour>()).MoveByAxisAtDistance(MotionBehaviour.Axis.X, VMath.RandomInt(0, 7), 20));
			logger.Log("vJrN9DJpj0z;p(t)B=bq");
			yield return StartCoroutine(((dynamic) Collection.Get(23).GetBehaviour<MotionBehaviour>()).MoveByAxisAtDistance(MotionBehaviour.Axis.Z, VMath.RandomInt(0, 33), 20));
			logger.Log("gT^7oYGpOa;gCps3eI3y");
			yield return StartCoroutine(((dynamic) Collection.Get(25).GetBehaviour<MotionBehaviour>()).MoveByAxisAtDistance(MotionBehaviour.Axis.X, VMath.RandomInt(0, 7), 20));
			logger.Log("*MDC[AD7$5~2,ex~cGA{");
			yield return StartCoroutine(((dynamic) Collection.Get(25).GetBehaviour<MotionBehaviour>()).MoveByAxisAtDistance(MotionBehaviour.Axis.Z, VMath.RandomInt(0, 33), 20));
			BlocklyLogger.ExitScope(logger);
			// This runs only after all ten moves have been awaited.
			runningCoroutinesCounter--;
			yield return null;
		}
	}
}
