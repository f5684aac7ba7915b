/*
 * Runs a gift-throwing scene. Preparation stores the children of object 23 and object 24 in list
 * variables and sets the score to zero. Setup starts three endless per-frame loops: one pins
 * object 2 to object 4, and two move object 3 and turn it with the head of object 2. Using object
 * 3 takes the first gift from the list, refilling the list from object 24 when it is empty, puts
 * the gift at object 37 and lets physics act on it. When a gift starts colliding with an area
 * marker, the second object is deactivated, the score goes up and object 38 shows it out of nine.
 * At nine, object 39 is switched on and played.
 */
using Varwin;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using UnityEngine.Serialization;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Varwin.Core.Behaviours.ConstructorLib;
using Varwin.Core.Behaviours;
using Varwin.Core;
using Varwin.Public;

namespace Varwin
{
	public class LogicOfScene10 : SceneLogic
	{
		#region CodeGeneration
		
		#region Variables

		/// <summary>
		/// Holds the children of object 23, filled during scene preparation.
		/// </summary>
		private LogicVariable Tseli;

		/// <summary>
		/// Gift list that the use handler draws from; filled in preparation and filled again by
		/// that handler when empty.
		/// </summary>
		private LogicVariable Podarki;

		/// <summary>
		/// The gift most recently taken by the use handler.
		/// </summary>
		private LogicVariable Vibrannii_podarok;

		/// <summary>
		/// Score raised by gift collisions; it starts at 0 and is shown as the score over 9.
		/// </summary>
		private LogicVariable Rezultat;

		/// <summary>
		/// Value-change callbacks attached in Setup; each yields once and does nothing else.
		/// </summary>
		private IEnumerator OnValueChanged__Tseli(dynamic oldValue, dynamic newValue)
		{
			yield return true;
		}

		private IEnumerator OnValueChanged__Podarki(dynamic oldValue, dynamic newValue)
		{
			yield return true;
		}

		private IEnumerator OnValueChanged__Vibrannii_podarok(dynamic oldValue, dynamic newValue)
		{
			yield return true;
		}

		private IEnumerator OnValueChanged__Rezultat(dynamic oldValue, dynamic newValue)
		{
			yield return true;
		}


		#endregion

		#region Events

		/// <summary>
		/// Runs at each collision start registered in Events, receiving the two colliding objects.
		/// </summary>
		private IEnumerator CollisionHandler1(dynamic first, dynamic second)
		{
			IBlocklyLogger blocklyLogger = BlocklyLogger.EnterScope("5~l7#d7j=.3Zx|0hT/nU");

			blocklyLogger.Log("Vx.8@zubR9,G]Dxjl/qp");
			
			blocklyLogger.Log("DI.k`9~_uWL;HWp!1`[O");
			second.Deactivate();
			
			blocklyLogger.Log("qyGaws^ZR|0T0aZYAeiv");
			// Worked case: from 8, a hit gives 9, object 38 then reads "9/9" and the check below
			// passes.
			Rezultat.Value = VMath.Sum(Rezultat.Value, 1);
			
			blocklyLogger.Log("4`P3KJ9BFu!{7G^xfYHz");
			((dynamic) Collection.Get(38))
				.SetTextBlockly(VString.Concat(Rezultat.Value, "/9"));
			
			blocklyLogger.Log("y@B%}iWk.PZhLTcC1XOn");
			// The check holds on every hit from the ninth on, so object 39 is activated and played
			// again on later hits too.
			if (VCompare.NotEmpty(VCompare.GreaterOrEquals(Rezultat.Value, 9)))
			{
				blocklyLogger.Log("h,2JgnsRT1*.?VZn2Wtj");
				Collection.Get(39).Activate();
				
				blocklyLogger.Log("XY7h$4PsR.EW$A8L{J/T");
				((dynamic) Collection.Get(39)).Play();
			}

			BlocklyLogger.ExitScope(blocklyLogger);
			yield return true;
		}

		private IEnumerator OnObjectUsedHandler1(dynamic hand, Wrapper sender)
		{
			IBlocklyLogger blocklyLogger = BlocklyLogger.EnterScope("c)|[]L4lP+XL|?2*Fy$+");

			blocklyLogger.Log("A0WpxhueqTc4an8+2`~2");
			// Refills only when the list is empty. The refill makes the gifts kinematic and
			// teleports them to object 24 before one is drawn.
			if (VCompare.NotEmpty(VList.IsEmpty(Podarki.Value)))
			{
				blocklyLogger.Log("$1IYHv63o!:TGD1v6b$e");
				Podarki.Value = Collection.GetChildren(Collection.Get(24));
				
				blocklyLogger.Log("zBa!^N$oC{eVDMNA0,7c");
				Podarki.Value.GetBehaviour<PhysicsBehaviour>()
					.KinematicSetter = PhysicsBehaviour.Kinematic.Enabled;
				
				blocklyLogger.Log("5:;#OHO)Xsy9P3YBOP2Q");
				Podarki.Value.GetBehaviour<MotionBehaviour>()
					.TeleportTo(Collection.Get(24));
			}
			
			blocklyLogger.Log(")MTRbF9wd2Ew=tx-4B_.");
			// Index 0 picks the first entry of the list.
			Vibrannii_podarok.Value = VList.GetItem(Podarki.Value, 0, true);
			
			blocklyLogger.Log("rrcu8wHv6e*)-l^0F?jy");
			Vibrannii_podarok.Value.GetBehaviour<MotionBehaviour>()
				.TeleportTo(Collection.Get(37));
			
			blocklyLogger.Log("v:1r9y[b.?du@yN9YJfg");
			// Turning kinematic off after the teleport lets physics act on the gift from its new
			// place at object 37.
			Vibrannii_podarok.Value.GetBehaviour<PhysicsBehaviour>()
				.KinematicSetter = PhysicsBehaviour.Kinematic.Disabled;

			BlocklyLogger.ExitScope(blocklyLogger);
			yield break;
		}

		#region CollisionDispatcherMethods

		#endregion
		
		#endregion

		#region Methods

		#region LogicMethods

		protected override IEnumerator PrepareScene()
		{
			// Counts running preparation coroutines; the loop below keeps PrepareScene waiting
			// until the inner coroutine brings it back to zero.
			int runningCoroutinesCounter = 0;

			IEnumerator StartPrepareScene()
			{
				IBlocklyLogger blocklyLogger = BlocklyLogger.EnterScope("E4pBmE5wkYYrRdGvRDMo");

				blocklyLogger.Log("Kp%sS:OO%kj1=k8Fv0/B");
				
				blocklyLogger.Log("z`+oeutNpDc=fICu2iqc");
				Tseli.Value = Collection.GetChildren(Collection.Get(23));
				
				blocklyLogger.Log("J$jMh9(FXH^BE[=CXgEo");
				Podarki.Value = Collection.GetChildren(Collection.Get(24));
				
				blocklyLogger.Log("O5l+L61^qXt7Z5BEgKGK");
				// Starting at zero makes the first hit show "1/9".
				Rezultat.Value = 0;
				BlocklyLogger.ExitScope(blocklyLogger);
				runningCoroutinesCounter -= 1;
				yield return null;
			}

			runningCoroutinesCounter += 1;
			StartCoroutine(StartPrepareScene());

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


		#endregion

		#region EventHandlersMethods

		/// <summary>
		/// Yields once per frame and never exits, so object 2 is teleported to object 4 on every
		/// frame for the life of the scene.
		/// </summary>
		private IEnumerator HoldPlayerAtObject4()
		{
			IBlocklyLogger blocklyLogger = BlocklyLogger.EnterScope("(WHv~#NDvkQEz$/m!RX@");
			blocklyLogger.Log("5kAmU$P%0TPzo*{+Fe*C");
			while (true)
			{
				blocklyLogger.Log("khOi}Xp~sKO;]kRCHBp2");
				((dynamic) Collection.Get(2)).TeleportToObject(Collection.Get(4));
				yield return null;
			}
		}

		private IEnumerator StepLauncherAlongX()
		{
			IBlocklyLogger blocklyLogger = BlocklyLogger.EnterScope("(6tp(V!vv2$=P@ZMt+Wn");
			blocklyLogger.Log("Z/q@Cbfz_JCC{w!cEjoQ");
			while (true)
			{
				// On each frame, a move along X at speed -10 is started and then stopped before
				// yielding.
				blocklyLogger.Log("+)D!gc#~uI=z8a4(;NBx");
				((dynamic) Collection.Get(3).GetBehaviour<MotionBehaviour>())
					.MoveByAxisWithSpeed(MotionBehaviour.Axis.X, -10);
				
				blocklyLogger.Log("=dA4nll1H3dKMDKB~PdI");
				((dynamic) Collection.Get(3).GetBehaviour<MotionBehaviour>())
					.StopAnyMovement();
				yield return null;
			}
		}

		private IEnumerator TurnLauncherWithHead()
		{
			IBlocklyLogger blocklyLogger = BlocklyLogger.EnterScope("79)WFc_??z]MB1(!Qe!N");
			blocklyLogger.Log("Y4kK_t*uQ^2Zw}a!bFa:");
			while (true)
			{
				blocklyLogger.Log("Oj%/VUjp^%Er?T}+%Gwd");
				((dynamic) Collection.Get(3).GetBehaviour<RotateBehaviour>())
					.SetRotation(DynamicCast.ConvertToVector3(0, VMath.Sum(90, ((dynamic) Collection.Get(2)).HeadRotation.y), 0));
				
				blocklyLogger.Log("a{.gKHLiDd=ho-f5X`1e");
				((dynamic) Collection.Get(3).GetBehaviour<RotateBehaviour>())
					.StopAnyRotation();
				yield return null;
			}
		}
		
		#endregion
		
		#region PropertyMethods
		#endregion
		
		#region Functions
		#endregion

		#endregion

		#region SceneLogicBaseSetup
		protected override void Setup()
		{
			#region Variables

			Tseli.ValueChanged += OnValueChanged__Tseli;

			Podarki.ValueChanged += OnValueChanged__Podarki;

			Vibrannii_podarok.ValueChanged += OnValueChanged__Vibrannii_podarok;

			Rezultat.ValueChanged += OnValueChanged__Rezultat;

			#endregion

			#region Timers

			// These three loops start here and none of them ends on its own.
			StartCoroutine(HoldPlayerAtObject4());

			#endregion

			#region Axis

			StartCoroutine(StepLauncherAlongX());

			#endregion

			#region Rotate

			StartCoroutine(TurnLauncherWithHead());

			#endregion

			#region BlocklyEvents

			#endregion
		}

		protected override void Events()
		{
			IBlocklyLogger blocklyLogger = BlocklyLogger.EnterScope("7M7Iy~g|%kY1^rloIp{7");

			blocklyLogger.Log("%^fwK==;G!t=M4gnx1D`");
			// The handler is named as a string, so it must keep matching the method name
			// OnObjectUsedHandler1.
			LogicUtils.AddEventHandler(this, Collection.Get(3).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed",
				"OnObjectUsedHandler1");
			// Colliding objects are picked by wrapper type strings rather than by object number.
			CollisionDispatcher.AddCollisionStartHandler(Collection.Get(@"Varwin.Types.Gift_43d3633957c34b5f83d4b8a50533aeab.GiftWrapper"), Collection.Get(@"Varwin.Types.AreaMarker_d32df1e17f894385bae4edf7a77d41d1.AreaMarkerWrapper"), new CollisionDispatcher.CollisionHandler(CollisionHandler1));

			BlocklyLogger.ExitScope(blocklyLogger);
		}

		#endregion
		#endregion
	}
}
