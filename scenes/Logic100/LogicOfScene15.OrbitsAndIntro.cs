/*
 * Holds the coroutines of a partial scene-logic class. Seven of them each open a logger scope,
 * give one object from Collection a rotation about the Y axis around a second object at a set
 * speed, close the scope and yield once. Vvedenie_Coroutine starts three local coroutines that
 * fill the list variables Erika, marshrut_neonovaya_viveska and Pifagor_3_treugolnik and activate
 * object 3. It then waits on a counter that all four routines share.
 */
using System.Collections;
using Varwin;
using Varwin.Public;
using Varwin.Core.Behaviours;
using Varwin.Core.Behaviours.ConstructorLib;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


namespace Varwin
{
	public partial class LogicOfScene15 : SceneLogic
	{
		/// <summary>
		/// Makes object 64 rotate around object 65 at speed 10. The logger scope is closed before
		/// the only yield, so no scope stays open across a frame.
		/// </summary>
		IEnumerator Zapusk_11_Coroutine()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("X]1))VIuo(zV.vLs~qU*");
			logger.Log("iA$MKAqWBE)*L8RU];,G");
			Collection.Get(64).GetBehaviour<RotateBehaviour>().RotateAroundAnotherObjectAxisWithSpeed(RotateBehaviour.Axis.Y, Collection.Get(65), 10);
			BlocklyLogger.ExitScope(logger);
			yield return null;
		}


		IEnumerator Zapusk_3_Coroutine()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("}Y/smZHmgLZMMxV12huT");
			logger.Log("0mZb`E0cFLKTu{_PJUe`");
			Collection.Get(62).GetBehaviour<RotateBehaviour>().RotateAroundAnotherObjectAxisWithSpeed(RotateBehaviour.Axis.Y, Collection.Get(65), 5);
			BlocklyLogger.ExitScope(logger);
			yield return null;
		}


		IEnumerator Zapusk_7_Coroutine()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("$N4dUq$[3/Zn.jeJtxS^");
			logger.Log("RAbnc;lAluE@|zawa5lD");
			Collection.Get(67).GetBehaviour<RotateBehaviour>().RotateAroundAnotherObjectAxisWithSpeed(RotateBehaviour.Axis.Y, Collection.Get(65), 9);
			BlocklyLogger.ExitScope(logger);
			yield return null;
		}


		IEnumerator Zapusk_5_Coroutine()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("BU4m4q5yT%giy=Ueu/_=");
			logger.Log(":k$D+NyZCGXmo5Qjr^rh");
			Collection.Get(63).GetBehaviour<RotateBehaviour>().RotateAroundAnotherObjectAxisWithSpeed(RotateBehaviour.Axis.Y, Collection.Get(65), 5);
			BlocklyLogger.ExitScope(logger);
			yield return null;
		}


		IEnumerator Pifagor_Legenda_Coroutine()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("ToSeR#!p+*_jEAId)~Y$");
			logger.Log("mZ}ovyTm-4m|ofwc4Q~e");
			Collection.Get(66).GetBehaviour<RotateBehaviour>().RotateAroundAnotherObjectAxisWithSpeed(RotateBehaviour.Axis.Y, Collection.Get(65), 9);
			BlocklyLogger.ExitScope(logger);
			yield return null;
		}


		/// <summary>
		/// Same pattern as the routines above, but the pivot is object 177 rather than 65.
		/// </summary>
		IEnumerator Zapusk_10_Coroutine()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("{vrv$E+TLdd}:S`CRzNd");
			logger.Log("45O,wC_yeDj%K(H;j5/o");
			Collection.Get(176).GetBehaviour<RotateBehaviour>().RotateAroundAnotherObjectAxisWithSpeed(RotateBehaviour.Axis.Y, Collection.Get(177), 15);
			BlocklyLogger.ExitScope(logger);
			yield return null;
		}


		/// <summary>
		/// Uses pivot 177 and speed 20, the highest of these rotation calls.
		/// </summary>
		IEnumerator Zapusk_1_Coroutine()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("j9PhCvpa%$P)3Jt,7yxr");
			logger.Log("=|%Lg8Ug~09Zy@0WaA)f");
			Collection.Get(178).GetBehaviour<RotateBehaviour>().RotateAroundAnotherObjectAxisWithSpeed(RotateBehaviour.Axis.Y, Collection.Get(177), 20);
			BlocklyLogger.ExitScope(logger);
			yield return null;
		}


		IEnumerator Vvedenie_Coroutine()
		{
			// The local coroutines capture this counter, so their decrements reach the waiting
			// loop below.
			int runningCoroutinesCounter = 0;
			IEnumerator Text_of_start_Coroutine()
			{
				IBlocklyLogger logger = BlocklyLogger.EnterScope("6Hx@DC/8OzO1(rz$:wxd");
				logger.Log("Si%:-CTLr+aHgu*;@=?$");
				logger.Log("zLeR+Omx!E{lQYNzXz?4");
				// Replaces the whole list with seven new strings instead of appending to the old
				// value.
				Erika.Value = new List<object>
				{
					"Я Эрика!",
					"Вы в музее МАТЕМАТИКИ, в одном из наших новых залов! ",
					"Приветствую вас на экскурсии, посвященной знаменитому математику, философу, астроному  Пифагору.",
					"Вы узнаете о жизни, трудах и открытиях ученого и многое - многое другое!",
					"Вас ждет увлекательное путешествие по нашим залам",
					"Пройдя по первому залу, нажав на кнопку. вы попадаете во второй зал",
					"Приятной вам экскурсии!"
				};
				logger.Log("IMhT#ls;0+$^`[9+dwQ6");
				// Object 3 is activated only after the text list has been assigned.
				Collection.Get(3).Activate();
				BlocklyLogger.ExitScope(logger);
				// The decrement comes before the yield, so it already runs inside the
				// StartCoroutine call that launched this routine.
				runningCoroutinesCounter--;
				yield return null;
			
			}
			IEnumerator marshrut_neonovaya_viveska_Coroutine()
			{
				IBlocklyLogger logger = BlocklyLogger.EnterScope("pF(sOZ?!ROul!uYLVbo*");
				logger.Log("asa+e];v6!C?m+l,D*G,");
				logger.Log("C~fu3!uX[Xa-xk3Dax%!");
				// Builds a new list from the four point variables as they are read at this moment;
				// assigning a new Value to one of them later does not change this list.
				marshrut_neonovaya_viveska.Value = new List<object>
				{
					Tochka_1_neonovaya_1.Value,
					Tochka_1_neonovaya_2.Value,
					Tochka_1_neonovaya_3.Value,
					Tochka_1_neonovaya_4.Value
				};
				BlocklyLogger.ExitScope(logger);
				runningCoroutinesCounter--;
				yield return null;
			
			}
			IEnumerator Pifagor_3_treugolnik_Coroutine()
			{
				IBlocklyLogger logger = BlocklyLogger.EnterScope("O-H9Grn5FJ/*D:^[_3??");
				logger.Log(")f@Jeey3T|Z(|^$nrl4S");
				logger.Log("(jORnp-qir~1U0D9?PK`");
				Pifagor_3_treugolnik.Value = new List<object>
				{
					Treugolnik_1.Value,
					Treugolnik_2.Value,
					Treugolnik_3.Value
				};
				BlocklyLogger.ExitScope(logger);
				runningCoroutinesCounter--;
				yield return null;
			
			}
			// Raising the counter before each StartCoroutine keeps it from going negative. Unity
			// runs a started coroutine up to its first yield at once, so the count goes 1, 0, 1,
			// 0, 1, 0 across these calls.
			runningCoroutinesCounter++;
			StartCoroutine(Text_of_start_Coroutine());
			runningCoroutinesCounter++;
			StartCoroutine(marshrut_neonovaya_viveska_Coroutine());
			runningCoroutinesCounter++;
			StartCoroutine(Pifagor_3_treugolnik_Coroutine());
			// Finishes only after each local coroutine has lowered the counter.
			while (runningCoroutinesCounter > 0)
			{
				// Waits one frame per check. With the ordering above the counter is already 0, so
				// this loop never runs.
				yield return null;
			}
		}
	}
}
