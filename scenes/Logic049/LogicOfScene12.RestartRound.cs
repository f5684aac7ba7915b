/*
 * Resets the round. The coroutine sets XP to zero, plays a sound, then moves eight scene objects
 * one after another along X, Z and Y, each move using a random value. Objects 217, 219 and 221
 * share one set of fixed values, and 324, 326, 328, 330 and 332 share another. Each move is
 * awaited before the next begins, so the twenty-four moves run strictly in sequence. Blockly
 * logger calls mark each step inside one logging scope.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Varwin;
using Varwin.Core.Behaviours.ConstructorLib;
using Varwin.Data;
using Varwin.PlatformAdapter;
using Varwin.Public;
using Varwin.UI;
using Varwin.VarwinUnityDLL;
using Varwin.VRInput;
using Varwin.WWW;

namespace Varwin
{
	public partial class LogicOfScene12 : SceneLogic
	{
		/// <summary>
		/// Must be started with StartCoroutine, because it yields. It ends only after every awaited
		/// move has finished, so a caller that yields on it waits for the whole reset.
		/// </summary>
		IEnumerator RestartRound()
		{
			// Opens the logging scope that ExitScope closes at the end. Each Log call in between
			// records the step that follows it.
			IBlocklyLogger logger = BlocklyLogger.EnterScope("t=x?`11x7R@u1Y+/|Hzr");
			logger.Log("A2FIm2c{7u,X+CP8depe");
			logger.Log("+)V]Hwk%DM(:/.l-d9;#");
			// The score is cleared before any movement, so it already reads zero while the objects
			// are still moving.
			XP.Value = (0);
			logger.Log("x43=8hLBy-$_O4vAla3e");
			// Only the playback of object 255's sound is requested here, with nothing awaited, so
			// the moves start straight after this call.
			Soundplay.Play(Collection.Get(255));
			logger.Log("-wr@OEVe4tyH=+}JW+li");
			// Yielding on StartCoroutine suspends this method until the motion coroutine finishes.
			// Each move takes a random integer drawn from 0 to 12 and the fixed value -14. Object
			// 217 runs X, then Z, then Y, each with its own range.
			yield return StartCoroutine(Collection.Get(217).GetBehaviour<MotionBehaviour>().MoveByAxisAtDistance(MotionBehaviour.Axis.X, VMath.RandomInt(0, 12), -14));
			logger.Log("wEz!tMgV*k1uC}bO-/)-");
			yield return StartCoroutine(Collection.Get(217).GetBehaviour<MotionBehaviour>().MoveByAxisAtDistance(MotionBehaviour.Axis.Z, VMath.RandomInt(0, 11), -13));
			logger.Log("/WtEsk1=|YNMEailAOp)");
			yield return StartCoroutine(Collection.Get(217).GetBehaviour<MotionBehaviour>().MoveByAxisAtDistance(MotionBehaviour.Axis.Y, VMath.RandomInt(0, 6), 6));
			logger.Log("xN-*jP7c+QLj|ZKRk6H1");
			// Objects 219 and 221 repeat object 217's ranges and fixed values exactly: X with 0 to
			// 12 and -14, Z with 0 to 11 and -13, Y with 0 to 6 and 6.
			yield return StartCoroutine(Collection.Get(219).GetBehaviour<MotionBehaviour>().MoveByAxisAtDistance(MotionBehaviour.Axis.X, VMath.RandomInt(0, 12), -14));
			logger.Log("@lTXScw(oDdX947E9r!.");
			yield return StartCoroutine(Collection.Get(219).GetBehaviour<MotionBehaviour>().MoveByAxisAtDistance(MotionBehaviour.Axis.Z, VMath.RandomInt(0, 11), -13));
			logger.Log("e`]fYL=zXYj7?ADQ^DSw");
			yield return StartCoroutine(Collection.Get(219).GetBehaviour<MotionBehaviour>().MoveByAxisAtDistance(MotionBehaviour.Axis.Y, VMath.RandomInt(0, 6), 6));
			logger.Log("g[IvCsTKtz{N1I/(#a$-");
			yield return StartCoroutine(Collection.Get(221).GetBehaviour<MotionBehaviour>().MoveByAxisAtDistance(MotionBehaviour.Axis.X, VMath.RandomInt(0, 12), -14));
			logger.Log("nv$kF+.T]*jD@S0LxZ?_");
			yield return StartCoroutine(Collection.Get(221).GetBehaviour<MotionBehaviour>().MoveByAxisAtDistance(MotionBehaviour.Axis.Z, VMath.RandomInt(0, 11), -13));
			logger.Log("mA]#E(9_kdm/!h2[(jU#");
			yield return StartCoroutine(Collection.Get(221).GetBehaviour<MotionBehaviour>().MoveByAxisAtDistance(MotionBehaviour.Axis.Y, VMath.RandomInt(0, 6), 6));
			logger.Log("jbHr9inPN!?]@r8`SrH+");
			// From here on, objects 324 to 332 use wider ranges with matching fixed values: X with
			// 0 to 18 and 18, Z with 0 to 18 and -18, Y with 0 to 9 and 9.
			yield return StartCoroutine(Collection.Get(324).GetBehaviour<MotionBehaviour>().MoveByAxisAtDistance(MotionBehaviour.Axis.X, VMath.RandomInt(0, 18), 18));
			logger.Log("x}Gz(H..B@Nv4;jBkDRS");
			yield return StartCoroutine(Collection.Get(324).GetBehaviour<MotionBehaviour>().MoveByAxisAtDistance(MotionBehaviour.Axis.Z, VMath.RandomInt(0, 18), -18));
			logger.Log("6cc,x5iEws~k:3o6Y:#w");
			yield return StartCoroutine(Collection.Get(324).GetBehaviour<MotionBehaviour>().MoveByAxisAtDistance(MotionBehaviour.Axis.Y, VMath.RandomInt(0, 9), 9));
			logger.Log(";Q%Xpq_~!*x_1VKVC3{M");
			yield return StartCoroutine(Collection.Get(326).GetBehaviour<MotionBehaviour>().MoveByAxisAtDistance(MotionBehaviour.Axis.X, VMath.RandomInt(0, 18), 18));
			logger.Log("=@ZZk$WfwL4d$4QKRN)D");
			yield return StartCoroutine(Collection.Get(326).GetBehaviour<MotionBehaviour>().MoveByAxisAtDistance(MotionBehaviour.Axis.Z, VMath.RandomInt(0, 18), -18));
			logger.Log("M#_wPLXlYEd~LyQ|%:8V");
			yield return StartCoroutine(Collection.Get(326).GetBehaviour<MotionBehaviour>().MoveByAxisAtDistance(MotionBehaviour.Axis.Y, VMath.RandomInt(0, 9), 9));
			logger.Log("PZr)GM!XYfFjcdLhfs/d");
			yield return StartCoroutine(Collection.Get(328).GetBehaviour<MotionBehaviour>().MoveByAxisAtDistance(MotionBehaviour.Axis.X, VMath.RandomInt(0, 18), 18));
			logger.Log(")g(CMBWruR/`OZOi#xxi");
			yield return StartCoroutine(Collection.Get(328).GetBehaviour<MotionBehaviour>().MoveByAxisAtDistance(MotionBehaviour.Axis.Z, VMath.RandomInt(0, 18), -18));
			logger.Log("jlGp[L!kd5u)XQSnF,y6");
			yield return StartCoroutine(Collection.Get(328).GetBehaviour<MotionBehaviour>().MoveByAxisAtDistance(MotionBehaviour.Axis.Y, VMath.RandomInt(0, 9), 9));
			logger.Log("~m~G2[j+{k`zR[YNEBc`");
			yield return StartCoroutine(Collection.Get(330).GetBehaviour<MotionBehaviour>().MoveByAxisAtDistance(MotionBehaviour.Axis.X, VMath.RandomInt(0, 18), 18));
			logger.Log("oIi9J!$!uLBb+{T[$U~z");
			yield return StartCoroutine(Collection.Get(330).GetBehaviour<MotionBehaviour>().MoveByAxisAtDistance(MotionBehaviour.Axis.Z, VMath.RandomInt(0, 18), -18));
			logger.Log("a79k)Z#v=gXS`:IZnade");
			yield return StartCoroutine(Collection.Get(330).GetBehaviour<MotionBehaviour>().MoveByAxisAtDistance(MotionBehaviour.Axis.Y, VMath.RandomInt(0, 9), 9));
			logger.Log("|NMZKr}jGO~O[|Y5{gT)");
			yield return StartCoroutine(Collection.Get(332).GetBehaviour<MotionBehaviour>().MoveByAxisAtDistance(MotionBehaviour.Axis.X, VMath.RandomInt(0, 18), 18));
			logger.Log("|CP!KjIvN=pfTzN?zN8m");
			yield return StartCoroutine(Collection.Get(332).GetBehaviour<MotionBehaviour>().MoveByAxisAtDistance(MotionBehaviour.Axis.Z, VMath.RandomInt(0, 18), -18));
			logger.Log("X2k.1)8t1_wc8A]mb3`}");
			yield return StartCoroutine(Collection.Get(332).GetBehaviour<MotionBehaviour>().MoveByAxisAtDistance(MotionBehaviour.Axis.Y, VMath.RandomInt(0, 9), 9));
			// The scope is closed only after the last of the twenty-four moves completes.
			BlocklyLogger.ExitScope(logger);
			// Waits one further frame before the coroutine ends.
			yield return null;
		}
	}
}
