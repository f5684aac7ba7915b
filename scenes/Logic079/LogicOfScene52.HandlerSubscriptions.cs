/*
 * Wires the scene's events and resets one value, with each step written as a coroutine. Each
 * subscribe method links one named event to a handler named by a string, through
 * LogicUtils.AddEventHandler. The event source is either an object from Collection or a behaviour
 * fetched from that object. Each coroutine wraps its work in a BlocklyLogger scope that it enters
 * and then exits. ResetBallCount sets a shared value to zero instead of subscribing. The nested
 * ParallelCoroutines class reaches the scene logic through Owner and decrements a shared counter
 * once each of its coroutines has done its work.
 */
using System.Collections;
using System.Collections.Generic;

namespace Varwin
{
	public partial class LogicOfScene52 : SceneLogic
	{
		/// <summary>
		/// Because this is an iterator, none of the body runs when the method is called. All of it
		/// runs on the first MoveNext, and the single yield return null lets the second MoveNext
		/// end it. Here the zone event on object 82 is linked to its numbered handler.
		/// </summary>
		private IEnumerator SubscribeZoneEntered2()
		{
			var logger = BlocklyLogger.EnterScope("%4/Y};}vEQwWD|!t#J!u");
			logger.Log("Yt,M[3Gaa,n8AtYv~+JZ");
			// The event and the handler are passed as plain strings, so the compiler does not
			// check them against any member names.
			LogicUtils.AddEventHandler(this, Collection.Get(82), "Zone_0_ObjectEntered", "Zone_0_ObjectEnteredHandler2");

			// The scope is closed before the yield, so it never stays open while the coroutine is
			// suspended.
			BlocklyLogger.ExitScope(logger);

			yield return null;
		}

		/// <summary>
		/// Sets the shared rezultat_myachei value to 0 after writing two log entries.
		/// </summary>
		private IEnumerator ResetBallCount()
		{
			var logger = BlocklyLogger.EnterScope(".P^eyyje%zFwouk+wzL!");
			logger.Log("=eO;(qkdD]1o`x;B{R{n");
			logger.Log("O#@JySX8J[BKC(vv(Ep*");
			// Only Value is reassigned, so any other code that holds this same rezultat_myachei
			// object sees the 0.
			this.rezultat_myachei.Value = 0;

			BlocklyLogger.ExitScope(logger);

			yield return null;
		}

		private IEnumerator SubscribeZoneEntered3()
		{
			var logger = BlocklyLogger.EnterScope("HXxn[pIT~h97KSQQ~V9/");
			logger.Log("n37ee_q$}%J.TWy`Pdh6");
			// This is the same zone event as in SubscribeZoneEntered2, but on object 109, and
			// it goes to a separate handler.
			LogicUtils.AddEventHandler(this, Collection.Get(109), "Zone_0_ObjectEntered", "Zone_0_ObjectEnteredHandler3");

			BlocklyLogger.ExitScope(logger);

			yield return null;
		}
		/// <summary>
		/// Unlike the zone and button subscriptions, this event is on the MotionBehaviour fetched
		/// from object 159, not on the object itself.
		/// </summary>
		private IEnumerator SubscribePathFinished1()
		{
			var logger = BlocklyLogger.EnterScope("5PHuAuOX[OaeY_bU59wT");
			logger.Log("99nPr9`~E^d{~eA?+sW|");
			LogicUtils.AddEventHandler(this, Collection.Get(159).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>(), "OnPathTargetedMovementFinished", "OnPathTargetedMovementFinishedHandler1");

			BlocklyLogger.ExitScope(logger);

			yield return null;
		}

		/// <summary>
		/// Uses the same path-finished event as SubscribePathFinished1, but on the MotionBehaviour
		/// of object 130 and with a separate handler.
		/// </summary>
		private IEnumerator SubscribePathFinished2()
		{
			var logger = BlocklyLogger.EnterScope(":L+!oxv_8ZQ7Ggev/.Y}");
			logger.Log("0dP~wdn!6LJM`QwqexY6");
			LogicUtils.AddEventHandler(this, Collection.Get(130).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>(), "OnPathTargetedMovementFinished", "OnPathTargetedMovementFinishedHandler2");

			BlocklyLogger.ExitScope(logger);

			yield return null;
		}

		/// <summary>
		/// This method and the next two each link the ButtonPressed event of a different object
		/// (154, 157 and 161) to a handler of their own.
		/// </summary>
		private IEnumerator SubscribeButtonPressed1()
		{
			var logger = BlocklyLogger.EnterScope("VT;JJp|Q|NH*4$@{XMaX");
			logger.Log("xc-zywZA_JLFu;rq;vk0");
			LogicUtils.AddEventHandler(this, Collection.Get(154), "ButtonPressed", "ButtonPressedHandler1");

			BlocklyLogger.ExitScope(logger);

			yield return null;
		}

		/// <summary>
		/// Same as SubscribeButtonPressed1, but for object 157 with handler 2.
		/// </summary>
		private IEnumerator SubscribeButtonPressed2()
		{
			var logger = BlocklyLogger.EnterScope("-uF,Rw(%bkL}@Do4hNT(");
			logger.Log("N/Vg^[B{g%=2G^)I8Wse");
			LogicUtils.AddEventHandler(this, Collection.Get(157), "ButtonPressed", "ButtonPressedHandler2");

			BlocklyLogger.ExitScope(logger);

			yield return null;
		}

		/// <summary>
		/// Same as SubscribeButtonPressed1, but for object 161 with handler 3.
		/// </summary>
		private IEnumerator SubscribeButtonPressed3()
		{
			var logger = BlocklyLogger.EnterScope("WE]e{L=_Oab%ag+qtO*7");
			logger.Log("~b]/FY1;Ue3#!vr4pDq=");
			LogicUtils.AddEventHandler(this, Collection.Get(161), "ButtonPressed", "ButtonPressedHandler3");

			BlocklyLogger.ExitScope(logger);

			yield return null;
		}

		private IEnumerator SubscribeObjectUsed1()
		{
			var logger = BlocklyLogger.EnterScope("cmqC?g^2t2RF]sEXYEwe");
			logger.Log("jd01B}K3z_Gww+83mY%D");
			// Object 186 gets two OnObjectUsed handlers, one here and one in
			// SubscribeObjectUsed2. A single use of it therefore runs both handlers.
			LogicUtils.AddEventHandler(this, Collection.Get(186).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler1");

			BlocklyLogger.ExitScope(logger);

			yield return null;
		}

		/// <summary>
		/// Adds the second handler on object 186, alongside the one from SubscribeObjectUsed1.
		/// </summary>
		private IEnumerator SubscribeObjectUsed2()
		{
			var logger = BlocklyLogger.EnterScope("-t=Z;O7{INv;-]Ioct+[");
			logger.Log("F?]aQDZnk%TTHrhOshO|");
			LogicUtils.AddEventHandler(this, Collection.Get(186).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler2");

			BlocklyLogger.ExitScope(logger);

			yield return null;
		}

		/// <summary>
		/// SubscribeObjectUsed3 through SubscribeObjectUsed18 all follow one pattern. Each fetches
		/// the InteractionBehaviour of a different object and links its OnObjectUsed event to the
		/// handler whose number matches the method's own.
		/// </summary>
		private IEnumerator SubscribeObjectUsed3()
		{
			var logger = BlocklyLogger.EnterScope("zy*GJl)3U1L[0p?ZneX`");
			logger.Log("6%ES6E#P/:{$._d2`)F.");
			LogicUtils.AddEventHandler(this, Collection.Get(180).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler3");

			BlocklyLogger.ExitScope(logger);

			yield return null;
		}

		private IEnumerator SubscribeObjectUsed4()
		{
			var logger = BlocklyLogger.EnterScope("weLz,FgYSH9_=8KDw#-d");
			logger.Log("dk2[AH+A=9kib@JLcFI@");
			LogicUtils.AddEventHandler(this, Collection.Get(184).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler4");

			BlocklyLogger.ExitScope(logger);

			yield return null;
		}

		/// <summary>
		/// For example, this one links object 182 to OnObjectUsedHandler5. Note that the object
		/// numbers do not rise in step with the method numbers.
		/// </summary>
		private IEnumerator SubscribeObjectUsed5()
		{
			var logger = BlocklyLogger.EnterScope("D9SRFrW!+%|oJ/k1;E)n");
			logger.Log("PQpzOH[??7pWze}p9j^.");
			LogicUtils.AddEventHandler(this, Collection.Get(182).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler5");

			BlocklyLogger.ExitScope(logger);

			yield return null;
		}

		private IEnumerator SubscribeObjectUsed6()
		{
			var logger = BlocklyLogger.EnterScope("a+_Jd;{|tn1DhN+Nx@cI");
			logger.Log("24:ymrvOC:+p$J*H`j^a");
			LogicUtils.AddEventHandler(this, Collection.Get(190).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler6");

			BlocklyLogger.ExitScope(logger);

			yield return null;
		}

		private IEnumerator SubscribeObjectUsed7()
		{
			var logger = BlocklyLogger.EnterScope("*t#rffJ_}4m)5Fsl|g1)");
			logger.Log(";w#iUTN#PX~d%4@TQqYk");
			LogicUtils.AddEventHandler(this, Collection.Get(192).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler7");

			BlocklyLogger.ExitScope(logger);

			yield return null;
		}

		private IEnumerator SubscribeObjectUsed8()
		{
			var logger = BlocklyLogger.EnterScope("1bb8+t9phy2uLQX5jE|}");
			logger.Log("x75lu=j:;*h+xyrFZ/bC");
			LogicUtils.AddEventHandler(this, Collection.Get(196).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler8");

			BlocklyLogger.ExitScope(logger);

			yield return null;
		}

		private IEnumerator SubscribeObjectUsed9()
		{
			var logger = BlocklyLogger.EnterScope("bCp1ou#Qx7VJA$tGp3H{");
			logger.Log("opwg)?C%g.7,#;_1Cu%*");
			LogicUtils.AddEventHandler(this, Collection.Get(207).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler9");

			BlocklyLogger.ExitScope(logger);

			yield return null;
		}

		/// <summary>
		/// Object 198 comes here, after object 207 in SubscribeObjectUsed9, so the object ids
		/// cannot be inferred from the method order.
		/// </summary>
		private IEnumerator SubscribeObjectUsed10()
		{
			var logger = BlocklyLogger.EnterScope("e@503i10v3QWT0)B_SSJ");
			logger.Log("%vhfp1VZ)xf5K;}jIyzY");
			LogicUtils.AddEventHandler(this, Collection.Get(198).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler10");

			BlocklyLogger.ExitScope(logger);

			yield return null;
		}

		private IEnumerator SubscribeObjectUsed11()
		{
			var logger = BlocklyLogger.EnterScope("]~l9i=0j=e.^vg0KqNX(");
			logger.Log("A7,u#Zmg#zVDA.kK%.*R");
			LogicUtils.AddEventHandler(this, Collection.Get(210).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler11");

			BlocklyLogger.ExitScope(logger);

			yield return null;
		}

		private IEnumerator SubscribeObjectUsed12()
		{
			var logger = BlocklyLogger.EnterScope("D^EtxTa_2(^)U/5lv,/6");
			logger.Log("F[v1UNCRg0HWH*p50kc6");
			LogicUtils.AddEventHandler(this, Collection.Get(201).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler12");

			BlocklyLogger.ExitScope(logger);

			yield return null;
		}

		private IEnumerator SubscribeObjectUsed13()
		{
			var logger = BlocklyLogger.EnterScope("=[}Be2]IY:;VUy0]pW{!");
			logger.Log("fz.+Oub-Zp@QsK~jZ6!K");
			LogicUtils.AddEventHandler(this, Collection.Get(213).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler13");

			BlocklyLogger.ExitScope(logger);

			yield return null;
		}

		private IEnumerator SubscribeObjectUsed14()
		{
			var logger = BlocklyLogger.EnterScope("88q#Ef{IjJ:@u[MXJyNg");
			logger.Log("Do;Bh,II|p*4=w]s:aXe");
			LogicUtils.AddEventHandler(this, Collection.Get(204).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler14");

			BlocklyLogger.ExitScope(logger);

			yield return null;
		}

		private IEnumerator SubscribeObjectUsed15()
		{
			var logger = BlocklyLogger.EnterScope("@{(wQzK4#w{dK_DddD`F");
			logger.Log("YlN(on|srm9j@sFrZ(}e");
			LogicUtils.AddEventHandler(this, Collection.Get(217).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler15");

			BlocklyLogger.ExitScope(logger);

			yield return null;
		}

		/// <summary>
		/// The last three methods cover objects 235, 236 and 239.
		/// </summary>
		private IEnumerator SubscribeObjectUsed16()
		{
			var logger = BlocklyLogger.EnterScope("[~gk@4?bz^Q^f{$/~o9)");
			logger.Log("s`9JJWSx*=5YxlE~6:dI");
			LogicUtils.AddEventHandler(this, Collection.Get(235).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler16");

			BlocklyLogger.ExitScope(logger);

			yield return null;
		}

		private IEnumerator SubscribeObjectUsed17()
		{
			var logger = BlocklyLogger.EnterScope("zia;wD*D2Iip^Dv;tE}#");
			logger.Log(",xs1CLOK2N0k0FU!CM-r");
			LogicUtils.AddEventHandler(this, Collection.Get(236).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler17");

			BlocklyLogger.ExitScope(logger);

			yield return null;
		}

		private IEnumerator SubscribeObjectUsed18()
		{
			var logger = BlocklyLogger.EnterScope("tyaT@C6!A@4rcMU[#rRU");
			logger.Log("g@~Mv#-hcF:DBXB,lKqA");
			LogicUtils.AddEventHandler(this, Collection.Get(239).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler18");

			BlocklyLogger.ExitScope(logger);

			yield return null;
		}

		private sealed partial class ParallelCoroutines
		{
			/// <summary>
			/// Reference back to the scene logic. Both coroutines below read and write the scene's
			/// fields through it, so it must be set before either of them runs.
			/// </summary>
			public LogicOfScene52 Owner;
			/// <summary>
			/// Each coroutine below decrements this once its work is done. Nothing in this class
			/// ever raises it.
			/// </summary>
			public int runningCoroutinesCounter;

			/// <summary>
			/// Sends object 194 toward object 2 at the pace looked up under a name in
			/// DynamicValueDictionary, then puts four lines of text into Owner.Erika. The move call
			/// goes through dynamic, so its method name and arguments are resolved only at run
			/// time, and a mismatch fails at run time rather than at compile time.
			/// </summary>
			internal IEnumerator ErikaRunsToPlayer()
			{
				var logger = BlocklyLogger.EnterScope("17i1+2PX%wJ`3*Tvqv..");
				logger.Log("Or)q63oAozN1TzRD=51r");
				logger.Log("Euv~_6,6$A{mTQpiy2zJ");
				((dynamic) Owner.Collection.Get(194)).VarwinBot_bdf38dd8_MoveTowardsObject((dynamic) DynamicValueDictionary.Get("Varwin.Public.VarwinBot.MovementPace.Run"), Owner.Collection.Get(2));
				logger.Log(".TV2O2/lC|7Mx8i#p]$3");
				// Each run assigns a new list, which replaces the previous value instead of adding
				// to it.
				Owner.Erika.Value = new List<object> {"Я Эрика!", "Вы во втором зале!", "Здесь можно и отдохнуть, кидая мячик и немного поучиться!", "Приятной вам экскурсии!"};
				BlocklyLogger.ExitScope(logger);
				// The decrement comes after all the work and before the yield, so the counter
				// drops during the coroutine's first step, not when it is resumed.
				runningCoroutinesCounter--;
				yield return null;
			}

			/// <summary>
			/// Collects the values of tochka1 through tochka8, in that order, into a new list and
			/// stores the list in Owner.labirint.
			/// </summary>
			internal IEnumerator BuildLabirint()
			{
				var logger = BlocklyLogger.EnterScope("B=eqKbT6?fvHB#S95qdR");
				logger.Log("SsBdjSllS5q9G0FF*F?l");
				logger.Log("b^TgW(iiBOm4m:6l,SEn");
				// The list is filled completely before it is assigned, so Owner.labirint never
				// holds a partly built list. The list keeps the eight values as they are at this
				// moment, so later assignments to the tochka Value properties do not change it.
				List<object> labirint = new List<object>();labirint.Add(Owner.tochka1.Value);labirint.Add(Owner.tochka2.Value);labirint.Add(Owner.tochka3.Value);labirint.Add(Owner.tochka4.Value);labirint.Add(Owner.tochka5.Value);labirint.Add(Owner.tochka6.Value);labirint.Add(Owner.tochka7.Value);labirint.Add(Owner.tochka8.Value);Owner.labirint.Value = labirint;

				BlocklyLogger.ExitScope(logger);
				// Decremented in the same place as in ErikaRunsToPlayer, once the list has been
				// stored.
				runningCoroutinesCounter--;
				yield return null;
			}
		}
	}
}
