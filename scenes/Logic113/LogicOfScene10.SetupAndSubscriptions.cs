/*
 * Sets up the scene's runtime logic. Setup attaches change handlers to nine scene variables, then
 * starts coroutines that subscribe use and grab handlers to objects, set starting variable values
 * and begin the story. Events registers collision start and end handlers between object 2 and a
 * set of other objects fetched from Collection by id or type name. The use and grab handlers here
 * change shared variables such as asistent and temperatura and switch objects on or off by id,
 * which decides what the player can use or touch next. Each handler and subscription coroutine
 * here wraps its steps between BlocklyLogger.EnterScope and ExitScope, logging before each step.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Varwin;
using Varwin.Core.Behaviours;
using Varwin.Core.Behaviours.ConstructorLib;
using Varwin.Public;

namespace Varwin
{
	public partial class LogicOfScene10 : SceneLogic
	{
		/// <summary>
		/// Runs when object 196 is used, as subscribed by SubscribeObjectUsed19. It sets asistent
		/// to 2 and deactivates objects 194, 196 and 198, so the object that was just used also
		/// disappears with its two siblings. Handler 21 clears the same three objects but sets
		/// asistent to 1, so which of the set was used is recorded only in that variable's value.
		/// </summary>
		private IEnumerator OnObjectUsedHandler19(object hand, Wrapper sender)
		{
			// The scope opened here must be closed by the ExitScope below on every path; this
			// handler has a single straight path, so one ExitScope is enough.
			IBlocklyLogger logger = BlocklyLogger.EnterScope("#*@FhO;VO@Hf$rZgq^N1");
			logger.Log("MJER:m}-Bg,=B,8ze5{$");
			// Assigning asistent can fire OnValueChanged__asistent, because Setup subscribes it
			// before any use handler can run.
			this.asistent.Value = 2;
			logger.Log("X53z?,v5ZRSupli_8OF4");
			// Object 198 carries handler 15 through SubscribeObjectUsed15, and object 196 carries
			// this handler, so deactivating them removes those interaction points until something
			// activates them again.
			Collection.Get(194).Deactivate();
			logger.Log("7]QIWMe!w`2%oZL`%`FN");
			Collection.Get(196).Deactivate();
			logger.Log("lS$KVB?$K5KfcFiH7r=j");
			Collection.Get(198).Deactivate();
			BlocklyLogger.ExitScope(logger);
			// yield break ends the coroutine after its first step, so all of the work above
			// finishes in the same frame it is started.
			yield break;
		}

		/// <summary>
		/// Lowers temperatura by 2 per use and then deactivates five objects: 167, 169, 171, 173
		/// and 175. Objects 169, 173 and 175 carry use handlers 18, 16 and 13, so after this runs
		/// those handlers can no longer be triggered by use until the objects are activated again.
		/// </summary>
		private IEnumerator OnObjectUsedHandler20(object hand, Wrapper sender)
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("u?Ih-EoNrl7%oS16rd3R");
			logger.Log("`0R==?EtY^lI7dsjzW?F");
			// VMath.Sum adds -2 to the current value. Starting from the 20 set in
			// InitializeVariables, one use gives 18 and a second gives 16. No lower bound is
			// applied here, so repeated uses keep lowering the value.
			temperatura.Value = VMath.Sum(temperatura.Value, -2);
			logger.Log("p`#P;H_}}MpzGeyJ*mz3");
			// The deactivations come after the temperature change, so OnValueChanged__temperatura
			// sees the new value while these objects are still active.
			Collection.Get(167).Deactivate();
			logger.Log("WH/Aw4ESz`2X-xHnQVf?");
			Collection.Get(169).Deactivate();
			logger.Log("NWOg62m?zo/bWro?VXEj");
			Collection.Get(171).Deactivate();
			logger.Log("6O(ms.vchmZronD)Oh6Z");
			Collection.Get(173).Deactivate();
			logger.Log("VDY^#4#dxzxk*i!FBY9S");
			Collection.Get(175).Deactivate();
			BlocklyLogger.ExitScope(logger);
			yield break;
		}

		/// <summary>
		/// Mirrors handler 19 but writes 1 to asistent instead of 2, then clears the same three
		/// objects, 194, 196 and 198.
		/// </summary>
		private IEnumerator OnObjectUsedHandler21(object hand, Wrapper sender)
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("Xd9Im3kot#Z5Ww8$k!I}");
			logger.Log("W!Q.1n}a|glM6;GB0#nl");
			// This is the only step that differs from handler 19. Code reacting to asistent can
			// tell the two choices apart only by 1 versus 2; 0 is the value left by
			// InitializeVariables.
			this.asistent.Value = 1;
			logger.Log("S?ex=@v2OYT.!X%nn8Vl");
			Collection.Get(194).Deactivate();
			logger.Log("cda,mwEun.t+LVbScv~D");
			Collection.Get(196).Deactivate();
			logger.Log("rWJS!bdkvE]^S`w,tO^=");
			Collection.Get(198).Deactivate();
			BlocklyLogger.ExitScope(logger);
			yield break;
		}

		/// <summary>
		/// Grab handler that activates object 206. Object 206 is a collision target registered in
		/// Events for handlers 23 and 27, so grabbing is what makes those collisions possible once
		/// the object is back in the scene.
		/// </summary>
		private IEnumerator OnObjectGrabbedHandler1(object hand, Wrapper sender)
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("/`@tMZ~JY5Aj`a6]=,I=");
			logger.Log("#CA,Mt(#/S:4a#^FUq7N");
			Collection.Get(206).Activate();
			BlocklyLogger.ExitScope(logger);
			yield break;
		}

		/// <summary>
		/// Runs the base class's preparation hook. With the counter set to 0, the while condition
		/// is false at once, so the coroutine skips waiting and yields true on its first step.
		/// </summary>
		protected override IEnumerator PrepareScene()
		{
			int runningCoroutinesCounter = 0;
			while (runningCoroutinesCounter > 0)
			{
				yield return null;
			}
			yield return true;
		}

		/// <summary>
		/// Left empty, so switching to VR causes no scene-specific change.
		/// </summary>
		protected override void OnPlatformModeChangedToVr()
		{
		}

		/// <summary>
		/// Left empty, so switching to desktop causes no scene-specific change.
		/// </summary>
		protected override void OnPlatformModeChangedToDesktop()
		{
		}

		/// <summary>
		/// Change handlers are attached first so that any later assignment to these variables,
		/// including those in InitializeVariables and the use handlers, can reach them. Unity runs
		/// each started coroutine synchronously up to its first yield. Because every coroutine
		/// started here does all its work before its first yield, all subscriptions and the
		/// variable setup are complete, in the listed order, before Setup returns.
		/// </summary>
		protected override void Setup()
		{
			this.pilesos.ValueChanged += this.OnValueChanged__pilesos;
			this.svet.ValueChanged += this.OnValueChanged__svet;
			this.asistent.ValueChanged += this.OnValueChanged__asistent;
			this.temperatura.ValueChanged += this.OnValueChanged__temperatura;
			this.syuzhet.ValueChanged += this.OnValueChanged__syuzhet;
			this.gaz.ValueChanged += this.OnValueChanged__gaz;
			this.chainik.ValueChanged += this.OnValueChanged__chainik;
			this.vklvikl.ValueChanged += this.OnValueChanged__vklvikl;
			this.random.ValueChanged += this.OnValueChanged__random;
			// InitializeVariables starts after the first subscription and before the rest. The
			// variables already have their ValueChanged handlers at this point, because those are
			// attached above.
			base.StartCoroutine(this.SubscribeObjectUsed1());
			// Only six variables get starting values there. syuzhet, chainik and random are left
			// as they are.
			base.StartCoroutine(this.InitializeVariables());
			base.StartCoroutine(this.SubscribeObjectUsed2());
			base.StartCoroutine(this.SubscribeObjectUsed3());
			base.StartCoroutine(this.SubscribeObjectUsed4());
			base.StartCoroutine(this.SubscribeObjectUsed5());
			base.StartCoroutine(this.SubscribeObjectUsed6());
			base.StartCoroutine(this.SubscribeObjectUsed7());
			base.StartCoroutine(this.SubscribeObjectUsed8());
			base.StartCoroutine(this.SubscribeObjectUsed9());
			base.StartCoroutine(this.SubscribeObjectUsed10());
			base.StartCoroutine(this.SubscribeObjectUsed11());
			base.StartCoroutine(this.SubscribeObjectUsed12());
			base.StartCoroutine(this.SubscribeObjectUsed13());
			base.StartCoroutine(this.SubscribeObjectUsed14());
			base.StartCoroutine(this.SubscribeObjectUsed15());
			base.StartCoroutine(this.SubscribeObjectUsed16());
			base.StartCoroutine(this.SubscribeObjectUsed17());
			base.StartCoroutine(this.SubscribeObjectUsed18());
			base.StartCoroutine(this.SubscribeObjectUsed19());
			base.StartCoroutine(this.SubscribeObjectGrabbed1());
			base.StartCoroutine(this.SubscribeObjectUsed20());
			base.StartCoroutine(this.SubscribeObjectUsed21());
			// StartStory is started last, so it begins after every subscription and initial value
			// above is in place.
			base.StartCoroutine(this.StartStory());
		}

		/// <summary>
		/// Registers collision callbacks keyed on pairs of objects. Object 2 is the first member of
		/// every pair except the one with object 13. Most targets get both a start handler and an
		/// end handler, so each one can track both entering and leaving. Objects 208 and 206 each
		/// receive two start handlers: 22 and 26, and 23 and 27.
		/// </summary>
		protected override void Events()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("BOX]#6VdEqhU]+nH$7C.");
			// Targets 81 through 105 form a group with start handlers 1 to 8 here and end handlers
			// 11 to 18 below. Object 90 appears only with an end handler.
			CollisionDispatcher.AddCollisionStartHandler(Collection.Get(2), Collection.Get(81), new CollisionDispatcher.CollisionHandler(this.CollisionHandler1));
			CollisionDispatcher.AddCollisionStartHandler(Collection.Get(2), Collection.Get(84), new CollisionDispatcher.CollisionHandler(this.CollisionHandler2));
			CollisionDispatcher.AddCollisionStartHandler(Collection.Get(2), Collection.Get(87), new CollisionDispatcher.CollisionHandler(this.CollisionHandler3));
			CollisionDispatcher.AddCollisionStartHandler(Collection.Get(2), Collection.Get(105), new CollisionDispatcher.CollisionHandler(this.CollisionHandler4));
			CollisionDispatcher.AddCollisionStartHandler(Collection.Get(2), Collection.Get(102), new CollisionDispatcher.CollisionHandler(this.CollisionHandler5));
			CollisionDispatcher.AddCollisionStartHandler(Collection.Get(2), Collection.Get(93), new CollisionDispatcher.CollisionHandler(this.CollisionHandler6));
			CollisionDispatcher.AddCollisionStartHandler(Collection.Get(2), Collection.Get(96), new CollisionDispatcher.CollisionHandler(this.CollisionHandler7));
			CollisionDispatcher.AddCollisionStartHandler(Collection.Get(2), Collection.Get(99), new CollisionDispatcher.CollisionHandler(this.CollisionHandler8));
			CollisionDispatcher.AddCollisionEndHandler(Collection.Get(2), Collection.Get(90), new CollisionDispatcher.CollisionHandler(this.CollisionHandler10));
			CollisionDispatcher.AddCollisionEndHandler(Collection.Get(2), Collection.Get(105), new CollisionDispatcher.CollisionHandler(this.CollisionHandler11));
			CollisionDispatcher.AddCollisionEndHandler(Collection.Get(2), Collection.Get(81), new CollisionDispatcher.CollisionHandler(this.CollisionHandler12));
			CollisionDispatcher.AddCollisionEndHandler(Collection.Get(2), Collection.Get(99), new CollisionDispatcher.CollisionHandler(this.CollisionHandler13));
			CollisionDispatcher.AddCollisionEndHandler(Collection.Get(2), Collection.Get(87), new CollisionDispatcher.CollisionHandler(this.CollisionHandler14));
			CollisionDispatcher.AddCollisionEndHandler(Collection.Get(2), Collection.Get(102), new CollisionDispatcher.CollisionHandler(this.CollisionHandler15));
			CollisionDispatcher.AddCollisionEndHandler(Collection.Get(2), Collection.Get(96), new CollisionDispatcher.CollisionHandler(this.CollisionHandler16));
			CollisionDispatcher.AddCollisionEndHandler(Collection.Get(2), Collection.Get(93), new CollisionDispatcher.CollisionHandler(this.CollisionHandler17));
			CollisionDispatcher.AddCollisionEndHandler(Collection.Get(2), Collection.Get(84), new CollisionDispatcher.CollisionHandler(this.CollisionHandler18));
			// Here the target is found by the zone wrapper's type name instead of a numeric id,
			// and the first object is 13 rather than 2.
			CollisionDispatcher.AddCollisionStartHandler(Collection.Get(13), Collection.Get("Varwin.Types.CustomZone_610793b3a89e405daa2ecf1527337d5a.CustomZoneWrapper"), new CollisionDispatcher.CollisionHandler(this.CollisionHandler19));
			// Objects 209, 211 and 229 each get a start and end pair. For 229, the end handler is
			// registered before the start handler.
			CollisionDispatcher.AddCollisionStartHandler(Collection.Get(2), Collection.Get(209), new CollisionDispatcher.CollisionHandler(this.CollisionHandler20));
			CollisionDispatcher.AddCollisionEndHandler(Collection.Get(2), Collection.Get(209), new CollisionDispatcher.CollisionHandler(this.CollisionHandler21));
			CollisionDispatcher.AddCollisionStartHandler(Collection.Get(2), Collection.Get(208), new CollisionDispatcher.CollisionHandler(this.CollisionHandler22));
			CollisionDispatcher.AddCollisionStartHandler(Collection.Get(2), Collection.Get(206), new CollisionDispatcher.CollisionHandler(this.CollisionHandler23));
			CollisionDispatcher.AddCollisionStartHandler(Collection.Get(2), Collection.Get(211), new CollisionDispatcher.CollisionHandler(this.CollisionHandler24));
			CollisionDispatcher.AddCollisionEndHandler(Collection.Get(2), Collection.Get(211), new CollisionDispatcher.CollisionHandler(this.CollisionHandler25));
			CollisionDispatcher.AddCollisionStartHandler(Collection.Get(2), Collection.Get(208), new CollisionDispatcher.CollisionHandler(this.CollisionHandler26));
			CollisionDispatcher.AddCollisionStartHandler(Collection.Get(2), Collection.Get(206), new CollisionDispatcher.CollisionHandler(this.CollisionHandler27));
			CollisionDispatcher.AddCollisionEndHandler(Collection.Get(2), Collection.Get(229), new CollisionDispatcher.CollisionHandler(this.CollisionHandler28));
			CollisionDispatcher.AddCollisionStartHandler(Collection.Get(2), Collection.Get(229), new CollisionDispatcher.CollisionHandler(this.CollisionHandler29));
			BlocklyLogger.ExitScope(logger);
		}

		/// <summary>
		/// Subscribes OnObjectUsedHandler1 to use events on object 381. Every SubscribeObjectUsed
		/// coroutine below follows this pattern with its own object id and handler number.
		/// </summary>
		private IEnumerator SubscribeObjectUsed1()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("=zvOR4UQom5W;;D|RkZW");
			logger.Log("0Z!c;Puw4_^Sv]eidj!w");
			// The handler is passed by name as a string rather than as a delegate, so the compiler
			// does not check it against the method names. Renaming a handler method means changing
			// this string too.
			LogicUtils.AddEventHandler(this, Collection.Get(381).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler1");
			BlocklyLogger.ExitScope(logger);
			// The single yield happens after the subscription, so the subscription is already in
			// place when Setup's StartCoroutine call returns.
			yield return null;
		}

		/// <summary>
		/// Sets starting values: pilesos 0, svet 1, vklvikl 2, temperatura 20, gaz 0 and asistent
		/// 0. The temperature of 20 is the base from which handler 20 subtracts 2 per use.
		/// </summary>
		private IEnumerator InitializeVariables()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("{wK)/+dOksW-1?)8zkB7");
			logger.Log("q]F|xhQ]Y!~R]Fvk4c9E");
			logger.Log("UPvC-Oj)]Z0dE3[gN*7D");
			this.pilesos.Value = 0;
			logger.Log("dcKrpM#qWB.1f3*}#fs^");
			this.svet.Value = 1;
			logger.Log("(51VMy{W4,wYs2*=hlby");
			this.vklvikl.Value = 2;
			logger.Log("i6ky)w{L3)Up?k%vI9Uf");
			this.temperatura.Value = 20;
			logger.Log("~Q_ES[U[+[)e-JbDEEq|");
			this.gaz.Value = 0;
			logger.Log("C+mI92O!!HUa*PoO~uiM");
			// asistent starts at 0, distinct from the 1 and 2 written by handlers 21 and 19.
			this.asistent.Value = 0;
			BlocklyLogger.ExitScope(logger);
			yield return null;
		}

		private IEnumerator SubscribeObjectUsed2()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("0#O)w,$}udVz;nUwMxTD");
			logger.Log("F|PxIdBm5x9W9/)Xl%_4");
			// Object 13 gets a use handler here and is also the first object of the zone collision
			// pair in Events.
			LogicUtils.AddEventHandler(this, Collection.Get(13).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler2");
			BlocklyLogger.ExitScope(logger);
			yield return null;
		}

		private IEnumerator SubscribeObjectUsed3()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("8BD/:iR#{-|_4i!CT)Ls");
			logger.Log("Fj[qSYpnaMuc{gYeE3QJ");
			LogicUtils.AddEventHandler(this, Collection.Get(156).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler3");
			BlocklyLogger.ExitScope(logger);
			yield return null;
		}

		private IEnumerator SubscribeObjectUsed4()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("i29])/NieaW:dj(SEYgf");
			logger.Log("joLPlQ;Wesm[ND%^y{B2");
			LogicUtils.AddEventHandler(this, Collection.Get(142).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler4");
			BlocklyLogger.ExitScope(logger);
			yield return null;
		}

		private IEnumerator SubscribeObjectUsed5()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("l?-.[uo4V+SW=-@1g(1G");
			logger.Log(".QWgS$~I2=LDh[OTq^@8");
			LogicUtils.AddEventHandler(this, Collection.Get(143).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler5");
			BlocklyLogger.ExitScope(logger);
			yield return null;
		}

		private IEnumerator SubscribeObjectUsed6()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("#G:HCk^a(9kOfzo$}vnA");
			logger.Log("BjcLj,n^Y~n)WcECaV-!");
			LogicUtils.AddEventHandler(this, Collection.Get(147).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler6");
			BlocklyLogger.ExitScope(logger);
			yield return null;
		}

		private IEnumerator SubscribeObjectUsed7()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("WD4r3|!]b3T=Ld`53o/S");
			logger.Log("6Z[Od!KYIPXiAQbK%#u2");
			LogicUtils.AddEventHandler(this, Collection.Get(159).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler7");
			BlocklyLogger.ExitScope(logger);
			yield return null;
		}

		private IEnumerator SubscribeObjectUsed8()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("BraaGU%iwbd.RMH=j3mz");
			logger.Log("-Vx7]^!aI*TBZFtC1Xfx");
			LogicUtils.AddEventHandler(this, Collection.Get(163).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler8");
			BlocklyLogger.ExitScope(logger);
			yield return null;
		}

		private IEnumerator SubscribeObjectUsed9()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("5F-V!r`t*0rVAeW]!v8*");
			logger.Log("6!y4*vl3rQpUhfymUl|R");
			LogicUtils.AddEventHandler(this, Collection.Get(145).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler9");
			BlocklyLogger.ExitScope(logger);
			yield return null;
		}

		private IEnumerator SubscribeObjectUsed10()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("Zt]x;rwj}|Jw;:P%iI0W");
			logger.Log("RfCD1-]*,oNL}W62H6bW");
			LogicUtils.AddEventHandler(this, Collection.Get(161).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler10");
			BlocklyLogger.ExitScope(logger);
			yield return null;
		}

		private IEnumerator SubscribeObjectUsed11()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("=M9xq8=FKlt-qi?H|SD9");
			logger.Log(",{=^m!`2M+m`/z75~!{8");
			LogicUtils.AddEventHandler(this, Collection.Get(165).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler11");
			BlocklyLogger.ExitScope(logger);
			yield return null;
		}

		private IEnumerator SubscribeObjectUsed12()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("wIFz?$y}7[:.eRDuA2?D");
			logger.Log("2`+a|;53X+kYJL/bV6{g");
			LogicUtils.AddEventHandler(this, Collection.Get(149).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler12");
			BlocklyLogger.ExitScope(logger);
			yield return null;
		}

		private IEnumerator SubscribeObjectUsed13()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("#Z{yAR=B)Oj{piKF`=iF");
			logger.Log("9|-Zl!zcp@9JMqeh|#0e");
			LogicUtils.AddEventHandler(this, Collection.Get(175).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler13");
			BlocklyLogger.ExitScope(logger);
			yield return null;
		}

		private IEnumerator SubscribeObjectUsed14()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("y.;4+#?T45`ou:a,zB[l");
			logger.Log("+F+X!7s1`q!(Cd$63dv7");
			LogicUtils.AddEventHandler(this, Collection.Get(151).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler14");
			BlocklyLogger.ExitScope(logger);
			yield return null;
		}

		private IEnumerator SubscribeObjectUsed15()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("_X_oNI3Q*j,_d+4ryj_7");
			logger.Log("1xw-[TGgfN6Aes!0iz!h");
			// Object 198 is one of the three objects that handlers 19 and 21 deactivate, so this
			// subscription only matters while it is still active.
			LogicUtils.AddEventHandler(this, Collection.Get(198).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler15");
			BlocklyLogger.ExitScope(logger);
			yield return null;
		}

		private IEnumerator SubscribeObjectUsed16()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("UhIH/0!NXe+x1Om9d*Hf");
			logger.Log(".(is|LL+7G@h+hB@L@xB");
			// Object 173 is deactivated by handler 20, which stops these use events until it is
			// active again.
			LogicUtils.AddEventHandler(this, Collection.Get(173).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler16");
			BlocklyLogger.ExitScope(logger);
			yield return null;
		}

		private IEnumerator SubscribeObjectUsed17()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("`jZUwp~6|s=hM)yn,1hn");
			logger.Log("QoSYgt[6zQD~NCEQY@Yg");
			LogicUtils.AddEventHandler(this, Collection.Get(406).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler17");
			BlocklyLogger.ExitScope(logger);
			yield return null;
		}

		private IEnumerator SubscribeObjectUsed18()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("mD[o+.Q.v6!9roJ%eRRT");
			logger.Log("Kf^;I#,uDH;u3)1!!zVc");
			// Object 169 is also among the objects handler 20 deactivates.
			LogicUtils.AddEventHandler(this, Collection.Get(169).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler18");
			BlocklyLogger.ExitScope(logger);
			yield return null;
		}

		private IEnumerator SubscribeObjectUsed19()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("S!PILXQ|{M]_;~7s.^R_");
			logger.Log("PKI)Fquipufvxx3!m4Yw");
			// This attaches handler 19, defined above, to object 196. When that handler runs, it
			// deactivates this same object.
			LogicUtils.AddEventHandler(this, Collection.Get(196).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler19");
			BlocklyLogger.ExitScope(logger);
			yield return null;
		}
	}
}
