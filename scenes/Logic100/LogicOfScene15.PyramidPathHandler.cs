/*
 * Drives object 202 along a fixed ring of ten point objects whenever a path-targeted movement
 * finishes. The handler is a coroutine. Each move is yielded, so the next move starts only after
 * the MotionBehaviour move before it has finished. A logger scope is opened at the start and
 * closed at the end, so it covers every move in one call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Varwin;
using Varwin.Core;
using Varwin.Core.Behaviours.ConstructorLib;
using Varwin.PublicAPI;
using Varwin.Types;
using UnityEngine;
using Random = System.Random;

namespace Varwin 
{
	public partial class LogicOfScene15 : SceneLogic
	{
		/// <summary>
		/// First sends object 202 to Tochka_piramida_2 at speed 3. It then tests the received
		/// waypoint against each point in ring order, and on a match sends the object on to the
		/// next point.
		/// </summary>
		private IEnumerator OnPathTargetedMovementFinishedHandler4(int wayPointIndex, dynamic waypoint, Wrapper sender)
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("XY?ckaPu]g4-ove2^,^i");
			logger.Log("4mApj!c2j*AQ3!^a.Ug6");
			// Yielding the nested coroutine suspends this handler until the object arrives, which
			// keeps the moves strictly sequential.
			yield return StartCoroutine(Collection.Get(202).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(Tochka_piramida_2.Value, 3));
			logger.Log("QIcyj^AufHGDMxS(`[n.");
			// The waypoint argument is never reassigned, so every later check still tests the
			// original value. A match here does not chain into the next branch unless two points
			// hold the same value. Example: a waypoint equal to Tochka_piramida5 moves the object
			// to point 2 first, then to point 6.
			if (VCompare.NotEmpty(VCompare.Equals(waypoint, Tochka_piramida_2.Value)))
			{
				logger.Log(")c_:5ag7xZP742dcB+2V");
				yield return StartCoroutine(Collection.Get(202).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(Tochka_piramida3.Value, 3));
			}
			logger.Log("M^]gYAev%,l:K3-9vtmC");
			if (VCompare.NotEmpty(VCompare.Equals(waypoint, Tochka_piramida3.Value)))
			{
				logger.Log("6^{NB@n!@i_w1fym=~mo");
				yield return StartCoroutine(Collection.Get(202).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(Tochka_piramida4.Value, 3));
			}
			logger.Log("#}]il:`):YUiCum5aIuV");
			if (VCompare.NotEmpty(VCompare.Equals(waypoint, Tochka_piramida4.Value)))
			{
				logger.Log("Y)jqLu(G`N@ng:ZZQsLK");
				yield return StartCoroutine(Collection.Get(202).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(Tochka_piramida5.Value, 3));
			}
			logger.Log("BlPeal1j$fopo~B`8;iV");
			if (VCompare.NotEmpty(VCompare.Equals(waypoint, Tochka_piramida5.Value)))
			{
				logger.Log("tPiWC*ywJl!Co,v[`{LJ");
				yield return StartCoroutine(Collection.Get(202).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(Tochka_piramida6.Value, 3));
			}
			logger.Log("cH17BSHmjE||%za)s1qw");
			if (VCompare.NotEmpty(VCompare.Equals(waypoint, Tochka_piramida6.Value)))
			{
				logger.Log("+A[S(DHXqOcx1(|%?9sR");
				yield return StartCoroutine(Collection.Get(202).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(Tochka_piramida7.Value, 3));
			}
			logger.Log("*MO}QM[$*@+,iw[T,B^V");
			if (VCompare.NotEmpty(VCompare.Equals(waypoint, Tochka_piramida7.Value)))
			{
				logger.Log("gGea5A##e]I;NA3:Hr7y");
				yield return StartCoroutine(Collection.Get(202).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(Tochka_piramida8.Value, 3));
			}
			logger.Log("cu(}ZuOxPzby@+}w5XB-");
			if (VCompare.NotEmpty(VCompare.Equals(waypoint, Tochka_piramida8.Value)))
			{
				logger.Log("hHLMT|Bwid0ck;#}7jrh");
				yield return StartCoroutine(Collection.Get(202).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(Tochka_piramida9.Value, 3));
			}
			logger.Log("/ojII3:sM3*Zn?OKI@)q");
			if (VCompare.NotEmpty(VCompare.Equals(waypoint, Tochka_piramida9.Value)))
			{
				logger.Log("tY{(inq|FB.(PC-O)Yse");
				yield return StartCoroutine(Collection.Get(202).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(Tochka_piramida10.Value, 3));
			}
			logger.Log(";/tYS^|w$.M4*Tg(#C,8");
			if (VCompare.NotEmpty(VCompare.Equals(waypoint, Tochka_piramida10.Value)))
			{
				logger.Log("~#-`,~1p~V?JjDik20Tq");
				// The ring wraps here, so point 10 leads back to point 1.
				yield return StartCoroutine(Collection.Get(202).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(Tochka_piramida1.Value, 3));
			}
			logger.Log(",B^QoTW4kdi#L6RYp.ny");
			if (VCompare.NotEmpty(VCompare.Equals(waypoint, Tochka_piramida1.Value)))
			{
				logger.Log("w,dJj}!GVbGEN9R=xDBe");
				// When the waypoint is Tochka_piramida1, the first move has already placed the
				// object at Tochka_piramida_2, so this move targets the point it is already at.
				yield return StartCoroutine(Collection.Get(202).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(Tochka_piramida_2.Value, 3));
			}
			// This is reached only after the last yielded move ends, closing the scope opened at
			// the start.
			BlocklyLogger.ExitScope(logger);
		}
	}
}
