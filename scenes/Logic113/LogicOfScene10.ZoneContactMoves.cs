/*
 * Eight coroutine handlers each move one scene object to a fixed point through its
 * MotionBehaviour. They come in pairs that send the same object between two positions. Each
 * handler opens a BlocklyLogger scope, logs two entries, waits on the motion coroutine through
 * StartCoroutine, then closes the scope, so the scope stays open for the whole move. Objects 203
 * and 205 shift along x at speed 3, while 201 and 228 go to a higher y at speed 11 and a lower y
 * at speed 9.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Varwin.Core.Behaviours.ConstructorLib;
using Varwin;
using UnityEngine;
using Varwin.Types;

namespace Varwin
{
	public partial class LogicOfScene10 : SceneLogic
	{
		private IEnumerator CollisionHandler22 (dynamic first, dynamic second)
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope ("k7}re|8E]VVAY]RCs0M:");
			logger.Log ("BlSR|g])jCl=5Tuf$:X0");
			logger.Log ("b%cz92r0YG4tn)Fx8979");
			// Yielding the started coroutine suspends this handler until the move to x 7.569049
			// completes, so ExitScope runs only after arrival. Handler 23 targets x 8.820103,
			// which is 1.251054 further along with y and z unchanged.
			yield return StartCoroutine (Collection.Get (203).GetBehaviour<MotionBehaviour>().MoveToCoordinatesAtSpeed (DynamicCast.ConvertToVector3 (7.569049, 0.897132, -24.46311), 3));
			// Closes the scope opened on entry, using the same logger object that EnterScope
			// returned.
			BlocklyLogger.ExitScope (logger);
			// Final yielded value, produced only after the scope is closed.
			yield return true;
		}
		private IEnumerator CollisionHandler23 (dynamic first, dynamic second)
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope ("V;|=M5g*P|3?hq9!ckHv");
			logger.Log ("tIb}w)$j}:u~-9WMorI@");
			logger.Log ("SvGw21I+Jce{w8hjYu2s");
			yield return StartCoroutine (Collection.Get (203).GetBehaviour<MotionBehaviour>().MoveToCoordinatesAtSpeed (DynamicCast.ConvertToVector3 (8.820103, 0.897132, -24.46311), 3));
			BlocklyLogger.ExitScope (logger);
			yield return true;
		}
		private IEnumerator CollisionHandler24 (dynamic first, dynamic second)
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope ("~a;bvh~m=PaN(|)3vZoA");
			logger.Log ("H{?_Zj%Y)yirhuZAEZT(");
			logger.Log ("{TB(pZ-bF(/8G,#fK2mb");
			// Raises 201 to y 2.825219 at speed 11. Handler 25 brings it back to y 0.897139 at
			// speed 9, a drop of 1.92808, keeping x and z.
			yield return StartCoroutine (Collection.Get (201).GetBehaviour<MotionBehaviour>().MoveToCoordinatesAtSpeed (DynamicCast.ConvertToVector3 (9.746374, 2.825219, -27.64789), 11));
			BlocklyLogger.ExitScope (logger);
			yield return true;
		}
		private IEnumerator CollisionHandler25 (dynamic first, dynamic second)
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope (".wytuR*_-:j:_Gbp3hZ]");
			logger.Log ("`e^lpQBgh+=Or!0es3$1");
			logger.Log ("]/`OO|%?kv8vQ7~)yD8f");
			yield return StartCoroutine (Collection.Get (201).GetBehaviour<MotionBehaviour>().MoveToCoordinatesAtSpeed (DynamicCast.ConvertToVector3 (9.746374, 0.897139, -27.64789), 9));
			BlocklyLogger.ExitScope (logger);
			yield return true;
		}
		private IEnumerator CollisionHandler26 (dynamic first, dynamic second)
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope ("D{k7j,2z7DW7[Y}!R*;o");
			logger.Log ("83/vkt2sjyn6]P!+]E9Q");
			logger.Log ("hL=~c;X5$:5-ZIgFLR=E");
			// Object 205 moves between x 6.273694 here and x 5.071606 in handler 27, 1.202088
			// apart, at speed 3 both ways.
			yield return StartCoroutine (Collection.Get (205).GetBehaviour<MotionBehaviour>().MoveToCoordinatesAtSpeed (DynamicCast.ConvertToVector3 (6.273694, 0.897132, -24.44776), 3));
			BlocklyLogger.ExitScope (logger);
			yield return true;
		}
		private IEnumerator CollisionHandler27 (dynamic first, dynamic second)
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope ("A;r6)qq|s4*5N.aVs8Ue");
			logger.Log ("|`T1*9EcBOHz^?4`ze[s");
			logger.Log ("+][l%,=DjsX#yB#F6#=Y");
			yield return StartCoroutine (Collection.Get (205).GetBehaviour<MotionBehaviour>().MoveToCoordinatesAtSpeed (DynamicCast.ConvertToVector3 (5.071606, 0.897132, -24.44776), 3));
			BlocklyLogger.ExitScope (logger);
			yield return true;
		}
		private IEnumerator CollisionHandler28 (dynamic first, dynamic second)
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope (";o7OpXLSq(wmBclpUV~-");
			logger.Log ("`XL0XIDI}I@Pz8UXy4ZS");
			logger.Log ("PX?;OF!ifhkp)2t8kj9^");
			// Object 228 follows the same pattern as 201: down to y 0.897139 at speed 9 here, and
			// up to y 2.758543 at speed 11 in handler 29, a span of 1.861404.
			yield return StartCoroutine (Collection.Get (228).GetBehaviour<MotionBehaviour>().MoveToCoordinatesAtSpeed (DynamicCast.ConvertToVector3 (13.68593, 0.897139, -27.72378), 9));
			BlocklyLogger.ExitScope (logger);
			yield return true;
		}
		private IEnumerator CollisionHandler29 (dynamic first, dynamic second)
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope ("dD]LGf-sY=/pIo#/b8IO");
			logger.Log ("Q_cjPlg.Wci$.nO@P`Tk");
			logger.Log ("WmKvpSNXmOpMM4i/r3Uz");
			yield return StartCoroutine (Collection.Get (228).GetBehaviour<MotionBehaviour>().MoveToCoordinatesAtSpeed (DynamicCast.ConvertToVector3 (13.68593, 2.758543, -27.72378), 11));
			BlocklyLogger.ExitScope (logger);
			yield return true;
		}
	}
}
