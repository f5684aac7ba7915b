/*
 * Drives one scene's scripted behaviour through the SceneLogic hooks. Setup starts six coroutines
 * that run side by side: one plays a sound on object 38, four move objects along X, and one
 * assigns GravitySetter on object 2. Events wires a button on object 35 to load another scene, and
 * a zone on object 41 to send object 2 back to its start position. Objects are fetched by number
 * from Collection and called through dynamic, so member names are checked only at run time. Each
 * block logs inside its own BlocklyLogger scope.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Varwin;
using Varwin.Types;
using Varwin.Core.Behaviours.ConstructorLib;

	
namespace Varwin
{
	public class LogicOfScene192 : SceneLogic
	{
		

		

		
	
		private IEnumerator ButtonPressedHandler1(Wrapper sender)
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("E!btFl4rxaz%RYM/2FoQ");
			logger.Log("8b]CZ#|oHE?nsRlTQh/o");
			// Yields one frame between the log call and Scene.Load, and ExitScope runs only after
			// the load call.
			yield return null;
			Scene.Load("d7bfa111-efdb-4518-9007-a31c02f43fd0");
			BlocklyLogger.ExitScope(logger);
		}
	
		/// <summary>
		/// Neither parameter is read, so object 2 is teleported whatever enters the zone.
		/// </summary>
		private IEnumerator Zone_0_ObjectEnteredHandler1(Wrapper zoneTarget, Wrapper sender)
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("TPfI2JVYj|e1KwJnf%_E");
			logger.Log("w0p[J]k/_+6KTc9Xdxm=");
			((dynamic) Collection.Get(2)).TeleportToStartPosition();
			BlocklyLogger.ExitScope(logger);
			yield break;
		}
		protected override IEnumerator PrepareScene()
		{
			int runningCoroutinesCounter = 0;
			// runningCoroutinesCounter starts at zero and nothing changes it, so the loop body is
			// skipped and the method yields true at once.
			while (runningCoroutinesCounter > 0)
			{
				yield return null;
			}
			yield return true;
		}

		protected override void OnPlatformModeChangedToVr()
		{
		}

		protected override void OnPlatformModeChangedToDesktop()
		{
		}

		protected override void Setup()
		{
			// StartCoroutine returns without waiting, so all six coroutines run concurrently, and
			// this order only decides which one takes its first step first.
			StartCoroutine(Start0());
			StartCoroutine(Start1());
			StartCoroutine(Start2());
			StartCoroutine(Start3());
			StartCoroutine(Start4());
			StartCoroutine(SetupCoroutine());
		}

		protected override void Events()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope(")}ea6h-%wOd;p-v$Ra.h");
			logger.Log("nG90_E+4$Oye?FMo*9i{");
			// Handlers are bound by their name strings, so renaming ButtonPressedHandler1 or
			// Zone_0_ObjectEnteredHandler1 without updating these strings breaks the binding.
			LogicUtils.AddEventHandler(this, Collection.Get(35), "ButtonPressed", "ButtonPressedHandler1");
			logger.Log("2#BKR`^bz(LHXd:xpoY}");
			LogicUtils.AddEventHandler(this, Collection.Get(41), "Zone_0_ObjectEntered", "Zone_0_ObjectEnteredHandler1");
			BlocklyLogger.ExitScope(logger);
		}
		
		private IEnumerator Start0()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("HW*fG8@tTJ)nkKoCqoWu");
			logger.Log("puIi#0r0:.Ag$[1IGpMt");
			logger.Log("[(j+ovC?9i5n*`{V(9y(");
			// Waits for the sound coroutine to finish before closing the logger scope.
			yield return StartCoroutine(((dynamic) Collection.Get(38)).PlaySound());
			BlocklyLogger.ExitScope(logger);
			yield return null;
		}

		private IEnumerator Start1()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("]A70pvMHED0r}VRDj^2O");
			logger.Log("CEunMoc#EHvXk%iE6ahV");
			logger.Log("Ffy@Q6iSqC3WrZ,^@JRh");
			// Start1 to Start4 differ only in the object and the last argument (1, 0.5, 0.1, 0.3).
			// Each moves its object 9 along X and closes its scope once the motion coroutine ends.
			yield return StartCoroutine(((dynamic) Collection.Get(17).GetBehaviour<MotionBehaviour>()).MoveByAxisAtDistance(MotionBehaviour.Axis.X, 9, 1));
			BlocklyLogger.ExitScope(logger);
			yield return null;
		}

		private IEnumerator Start2()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("V_qaVdxhXguRpT2bgr)0");
			logger.Log("y@J1ClZz#KcOuyT_G4K)");
			logger.Log("C|1K6WAv!z8j--c{ygVS");
			yield return StartCoroutine(((dynamic) Collection.Get(15).GetBehaviour<MotionBehaviour>()).MoveByAxisAtDistance(MotionBehaviour.Axis.X, 9, 0.5f));
			BlocklyLogger.ExitScope(logger);
			yield return null;
		}

		private IEnumerator Start3()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("7$He;nDurPxsY~AVKa(C");
			logger.Log("9/+yIf7URZ|*QxF5K^`Z");
			logger.Log("Pdk6;_!pVec*mR0{E{O%");
			yield return StartCoroutine(((dynamic) Collection.Get(19).GetBehaviour<MotionBehaviour>()).MoveByAxisAtDistance(MotionBehaviour.Axis.X, 9, 0.1f));
			BlocklyLogger.ExitScope(logger);
			yield return null;
		}

		private IEnumerator Start4()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("5-Oz7XO%5#+1[MWA{;0*");
			logger.Log("0)9c-|@Fv7}cybh2gDkj");
			logger.Log("Q,_Yn0F,r@p$,LyCg=;a");
			yield return StartCoroutine(((dynamic) Collection.Get(21).GetBehaviour<MotionBehaviour>()).MoveByAxisAtDistance(MotionBehaviour.Axis.X, 9, 0.3f));
			BlocklyLogger.ExitScope(logger);
			yield return null;
		}

		private IEnumerator SetupCoroutine()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("rft!)t^=/eexx|wJ1ePc");
			logger.Log("AITZXdeBGOnB-;z+1v#e");
			((dynamic) Collection.Get(2)).GravitySetter = DynamicValueDictionary.Get("Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.Gravity.GravityOff");
			BlocklyLogger.ExitScope(logger);
			yield return null;
		}	}
}
