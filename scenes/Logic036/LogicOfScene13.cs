/*
 * Runs one scene's logic. Numbered objects are fetched from Collection and tied to coroutine
 * handlers: grab, use and collision-start events change six shared LogicVariables, switch objects
 * on and off, play objects and write text into them. Setup attaches the value-change handlers and
 * then starts coroutines that set the initial values, subscribe the grab and use handlers, set
 * syuzhet to 1 and start object 62 moving along Z. Events registers four collision-start handlers.
 * The story step syuzhet goes from 1 to 2 in CollisionHandler1, from 2 to 3 in
 * OnObjectUsedHandler6 and from 3 to 4 in OnObjectUsedHandler1. Reaching 4 activates object 52.
 */
namespace Varwin
{
	public class LogicOfScene13 : SceneLogic
	{
		/// <summary>
		/// Story step counter. StartStory sets it to 1 and three handlers add 1 to it.
		/// OnObjectUsedHandler6 acts on it only at 2 and OnObjectUsedHandler1 only at 3, so the
		/// steps must come in order.
		/// </summary>
		private SceneLogic.LogicVariable syuzhet;
		/// <summary>
		/// Set to 0 in VariablesDeclaration and to 1 when object 4 is grabbed. Nothing in this
		/// class sets it back to 0. CollisionHandler1 and CollisionHandler2 only act while it is 1.
		/// </summary>
		private SceneLogic.LogicVariable musor;
		/// <summary>
		/// Set to 0 in StartVehicle. Each time CollisionHandler4 runs it gets a new random value,
		/// and that value picks the turn direction of object 62.
		/// </summary>
		private SceneLogic.LogicVariable random;
		/// <summary>
		/// Starts at 1000000. It drops by 500 in CollisionHandler2 and by 1000 in
		/// OnObjectUsedHandler1. OnObjectUsedHandler14 shows its current value.
		/// </summary>
		private SceneLogic.LogicVariable dengi;
		/// <summary>
		/// Starts at 0 and goes up by 1 on each CollisionHandler1 run. OnObjectUsedHandler9 turns
		/// 0, 1 or 2 into text.
		/// </summary>
		private SceneLogic.LogicVariable uroven_musora;
		/// <summary>
		/// Holds the text that OnObjectUsedHandler9 picks from uroven_musora. It is only written
		/// there.
		/// </summary>
		private SceneLogic.LogicVariable tekst_kolvo_musora;

		/// <summary>
		/// This hides the six panel buttons and plays sound 75. ShowPanelButtonsAndHide shows the
		/// same six buttons again, so the two lists must be kept identical.
		/// </summary>
		private System.Collections.IEnumerator HidePanelButtons()
		{
			var __logger = BlocklyLogger.EnterScope("F^@ANxlI79K|*zZa]a4,");
			__logger.Log("^Y!QY+mN2t*!Pz2W)zZA");
			Collection.Get(29).Deactivate();
			__logger.Log("xy$I3qQAgmRE_9Ev%lhj");
			Collection.Get(31).Deactivate();
			__logger.Log(".isCKKs-snVCR#R(CS5I");
			Collection.Get(33).Deactivate();
			
			__logger.Log("J]S*s:Uvs4?WCel$e_v]");
			Collection.Get(35).Deactivate();
			__logger.Log("{F:(4HdSHb.%!3TP_3G=");
			Collection.Get(36).Deactivate();
			__logger.Log("AiDA}F/uC6/F:DaHRv-B");
			Collection.Get(37).Deactivate();
			__logger.Log("WWn8x6ot*`#2ea|@@C1N");
			((dynamic)Collection.Get(75)).Play();
			BlocklyLogger.ExitScope(__logger);
			// Callers that wait on this with StartCoroutine resume one frame later, after the
			// deactivations and the sound have already been issued.
			yield return null;
		}
		private System.Collections.IEnumerator OnValueChanged__syuzhet(dynamic oldValue, dynamic newValue)
		{
			var __logger = BlocklyLogger.EnterScope("b7s-lXsIt}CF_=bd!@?:");
			__logger.Log("cY1yS`C]oTlUzt@almq+");
			__logger.Log("?;eb!9nVzJ~N1{^accKf");
			// Only a new value of 4 acts here. OnObjectUsedHandler1 makes that value by advancing
			// from step 3. Once active, object 52 can take part in the collision with object 2
			// that CollisionHandler3 handles.
			if (VCompare.NotEmpty(VCompare.Equals(newValue, 4)))
			{
			__logger.Log("Dd#8Gf0Z;x.*yTYE!{iP");
			        Collection.Get(52).Activate();
			}
			BlocklyLogger.ExitScope(__logger);
			yield return true;
		}

		private System.Collections.IEnumerator OnValueChanged__musor(object oldValue, object newValue)
		{
			yield return true;
		}

		private System.Collections.IEnumerator OnValueChanged__random(object oldValue, object newValue)
		{
			yield return true;
		}

		private System.Collections.IEnumerator OnValueChanged__dengi(object oldValue, object newValue)
		{
			yield return true;
		}

		private System.Collections.IEnumerator OnValueChanged__uroven_musora(object oldValue, object newValue)
		{
			yield return true;
		}

		private System.Collections.IEnumerator OnValueChanged__tekst_kolvo_musora(object oldValue, object newValue)
		{
			yield return true;
		}

		private System.Collections.IEnumerator CollisionHandler1(object first, object second)
		{
			var __logger = BlocklyLogger.EnterScope("JtKD~g^D{zG=!TygH^F*");
			__logger.Log("4(0v^+w5T$E50~bP^KE?");
			__logger.Log("(^U%2C#_2*=m/S/3s-y=");
			// Nothing happens until object 4 has been grabbed, since OnObjectGrabbedHandler1 is
			// what sets musor to 1. This handler runs when object 14 starts touching object 4.
			if (VCompare.NotEmpty(VCompare.Equals(musor.Value, 1)))
			{
			__logger.Log("]4da_!X8ld}WqLOW`TLT");
				// Both hands of object 2 are released one after the other, and each release is
				// awaited, before object 4 is deactivated. A held object is therefore dropped
				// before it disappears.
				yield return StartCoroutine(((dynamic)Collection.Get(2)).ForceDropObjectInLeftHand());
			__logger.Log("+gOrtn8-bl|ubUFtfjnk");
				yield return StartCoroutine(((dynamic)Collection.Get(2)).ForceDropObjectInRightHand());
			__logger.Log("sfesGKD6kE7R1b(*d43Q");
				Collection.Get(4).Deactivate();
			__logger.Log("R$`KsmaS+m#cHc7)zt(K");
				// The step is raised without checking its current value. From the 1 set by
				// StartStory it becomes 2, which is the value OnObjectUsedHandler6 waits for.
				syuzhet.Value = VMath.Sum(syuzhet.Value, 1);
			__logger.Log("XU~AN^W6i=G1,jp3Z,Xy");
				((dynamic)Collection.Get(53)).Play();
			__logger.Log("/KM_70rSG)SplJ4f!E#,");
				// Each run adds 1. For example 0 becomes 1 and then 2, and OnObjectUsedHandler9
				// has a text for each of those. A third run would give 3, which none of its
				// branches matches.
				uroven_musora.Value = VMath.Sum(uroven_musora.Value, 1);
			}
			BlocklyLogger.ExitScope(__logger);
			yield return true;
		}
		private System.Collections.IEnumerator CollisionHandler2(object first, object second)
		{
			var __logger = BlocklyLogger.EnterScope(")@0-U*7I_(o3RqT?NOuV");
			__logger.Log("0TBx[4:uq]W=7F}H}:*l");
			__logger.Log("I`lce}n%q(HSFB%OK$x`");
			// This runs when object 4 starts touching object 50, and only after object 4 has been
			// grabbed. Every new contact subtracts another 500, for example 1000000, then 999500,
			// then 999000.
			if (VCompare.NotEmpty(VCompare.Equals(musor.Value, 1)))
			{
			__logger.Log("_SmP?Apb+sidXn=QEA9:");
				((dynamic)Collection.Get(55)).Play();
			__logger.Log("#YuA.:L+W$RH}_[EZGoL");
				dengi.Value = VMath.Sum(dengi.Value, -500);
			}
			BlocklyLogger.ExitScope(__logger);
			yield return true;
		}
		private System.Collections.IEnumerator CollisionHandler3(object first, object second)
		{
			var __logger = BlocklyLogger.EnterScope("d5NQb5r4K4B+[pst9p~K");
			__logger.Log("z}uWWXX[*~J7)O5~_sEa");
			__logger.Log("2xG@E4W~T3|D#j]}#.9H");
			((dynamic)Collection.Get(2)).TeleportToVector(DynamicCast.ConvertToVector3(-60, -11, 18));
			BlocklyLogger.ExitScope(__logger);
			yield return true;
		}
		private System.Collections.IEnumerator CollisionHandler4(object first, object second)
		{
			var __logger = BlocklyLogger.EnterScope("%w:Z^MW6zD,[7zfNDwW[");
			__logger.Log("A.A8z:(lr4{H_ls[T4L*");
			__logger.Log("M9_d9SV/;@nBGdv0d_oE");
			((dynamic)Collection.Get(62).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>()).StopAnyMovement();
			__logger.Log("zFQC6i$18fb)H|{6MDot");
			yield return StartCoroutine(((dynamic)Collection.Get(62).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>()).MoveByAxisAtDistance(Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour.Axis.Z, 0.3f, -0.3f));
			__logger.Log(":Wk+vVG(P1|(*-~:]-uV");
			// The new value is kept in random. Only a result equal to 1 takes the first branch and
			// turns with +30; any other result turns with -30.
			random.Value = VMath.RandomInt(1, 2);
			__logger.Log("[3`xf`,p5gh|NXE`n5$i");
			if (VCompare.NotEmpty(VCompare.Equals(random.Value, 1)))
			{
			__logger.Log("n__V9XP3@0_mp~g0o!m~");
				yield return StartCoroutine(((dynamic)Collection.Get(62).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.RotateBehaviour>()).RotateAroundAxisForDurationWithSpeed(Varwin.Core.Behaviours.ConstructorLib.RotateBehaviour.Axis.Y, 1, 30));
			}
			else
			{
			__logger.Log("BAAJ?|*tg~-cIg/In0L5");
				yield return StartCoroutine(((dynamic)Collection.Get(62).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.RotateBehaviour>()).RotateAroundAxisForDurationWithSpeed(Varwin.Core.Behaviours.ConstructorLib.RotateBehaviour.Axis.Y, 1, -30));
			}
			__logger.Log("+!FP@C3a+H53%298trf[");
			((dynamic)Collection.Get(62).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>()).MoveByAxisWithSpeed(Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour.Axis.Z, 1);
			BlocklyLogger.ExitScope(__logger);
			yield return true;
		}
		private System.Collections.IEnumerator OnObjectGrabbedHandler1(object hand, Wrapper sender)
		{
			var __logger = BlocklyLogger.EnterScope("!}x*k)G1~W^favR@Jl3s");
			__logger.Log("XXj0~L*quk{is^ei=S#{");
			// Grabbing object 4 unlocks both musor-guarded collision handlers. The value stays 1
			// afterwards.
			musor.Value = 1;
			BlocklyLogger.ExitScope(__logger);
			yield break;
		}
		private System.Collections.IEnumerator OnObjectUsedHandler1(object hand, Wrapper sender)
		{
			var __logger = BlocklyLogger.EnterScope("HC^b~1dJ9n7o`Yvv8z#/");
			__logger.Log("5q`xoOGVS|37%z{}PG%z");
			// Using object 57 does something only at step 3, which OnObjectUsedHandler6 reaches.
			// Raising the step to 4 makes OnValueChanged__syuzhet activate object 52. At any other
			// step the use is ignored.
			if (VCompare.NotEmpty(VCompare.Equals(syuzhet.Value, 3)))
			{
			__logger.Log("+FImPVGH$#:[Jr_tXlJR");
				Collection.Get(22).Activate();
			__logger.Log(")Fstr0Y}b#!!N`@Lp95F");
				// For example, with no earlier charges this takes the balance from 1000000 to
				// 999000.
				dengi.Value = VMath.Sum(dengi.Value, -1000);
			__logger.Log(";E70VVriiQVbn9ws*yJ2");
				syuzhet.Value = VMath.Sum(syuzhet.Value, 1);
			__logger.Log("i_ngaMeCZ7CaF)-iF`cq");
				((dynamic)Collection.Get(58)).Play();
			}
			BlocklyLogger.ExitScope(__logger);
			yield break;
		}
		private System.Collections.IEnumerator OnObjectUsedHandler2(object hand, Wrapper sender)
		{
			var __logger = BlocklyLogger.EnterScope("*f}7Hmc8P_9aX`FvybL}");
			__logger.Log("#_^W37]7x*p.t,Qot2Nf");
			// Using object 28 brings the panel back and deactivates object 28 itself, because
			// sender is passed as the object to hide.
			yield return StartCoroutine(ShowPanelButtonsAndHide( sender));
			BlocklyLogger.ExitScope(__logger);
		}

		/// <summary>
		/// The reverse of HidePanelButtons. It shows the six panel buttons again, hides the
		/// object passed in, and plays sound 75. The object passed in is used through dynamic
		/// dispatch, so its Deactivate call is bound at run time.
		/// </summary>
		private System.Collections.IEnumerator ShowPanelButtonsAndHide(dynamic Nazhatii)
		{
			var __logger = BlocklyLogger.EnterScope("sfG};.#N0H`RIZ/su*gb");
			__logger.Log("-:;E+jE5dF]zHVs#i;P=");
			Collection.Get(29).Activate();
			__logger.Log("Gqq*a?[})biP9rGm]}@j");
			Collection.Get(31).Activate();
			__logger.Log("4_m3Co@))Wf]G7AWbSmc");
			Collection.Get(33).Activate();
			
			__logger.Log("_=vXwTePT5@5FNozqsHl");
			Collection.Get(35).Activate();
			__logger.Log(")T37oFCx0)!]#pft*[][");
			Collection.Get(36).Activate();
			__logger.Log("h^H@9a@~pC4uw=AT8:XR");
			Collection.Get(37).Activate();
			
			__logger.Log(";_j*GSY1B-T1nvgy!ijm");
			Nazhatii.Deactivate();
			__logger.Log("odU`xw#d{=d}@Kzh`?nF");
			((dynamic)Collection.Get(75)).Play();
			BlocklyLogger.ExitScope(__logger);
			yield return null;
		}

		private System.Collections.IEnumerator OnObjectUsedHandler3(object hand, Wrapper sender)
		{
			var __logger = BlocklyLogger.EnterScope("KN$i8Rueg0SG)C17o1a$");
			__logger.Log("K})TjpB.z!#;_0;*^;A{");
			// Objects 39 and 124 are activated before the panel is hidden, and object 29 is part
			// of that panel. Each of the two objects' own handlers later restores the panel and
			// hides both of them, so using either one closes the pair.
			Collection.Get(39).Activate();
			__logger.Log("W;HQ#u)5wjHb;t,xNg9N");
			Collection.Get(124).Activate();
			__logger.Log("/f~p|_bHOJ;u.OLN-Ab.");
			((dynamic)Collection.Get(110)).Play();
			__logger.Log("Jd?lu7/wBxC~hHGP2tZt");
			yield return StartCoroutine(HidePanelButtons());
			BlocklyLogger.ExitScope(__logger);
		}
		private System.Collections.IEnumerator OnObjectUsedHandler4(object hand, Wrapper sender)
		{
			var __logger = BlocklyLogger.EnterScope("6@cn.yC?*d1#pWWi7-=M");
			__logger.Log("R#b9i=`yw%)Q]i7/]z7O");
			// Hides object 39 (the sender) and then object 124. ShowPanelButtonsAndHide runs
			// twice, so the panel is activated again and object 75 plays twice.
			yield return StartCoroutine(ShowPanelButtonsAndHide( sender));
			__logger.Log(")ZXgYMb5j(s{=hvuT+|l");
			yield return StartCoroutine(ShowPanelButtonsAndHide( Collection.Get(124)));
			BlocklyLogger.ExitScope(__logger);
		}
		private System.Collections.IEnumerator OnObjectUsedHandler5(object hand, Wrapper sender)
		{
			var __logger = BlocklyLogger.EnterScope("8J3Hw8$p!A*2LRM{x)}s");
			__logger.Log("x~LpSDm9.L8OI+-v+,li");
			// The mirror of OnObjectUsedHandler4: it hides object 124 (the sender), then object
			// 39, then plays object 125.
			yield return StartCoroutine(ShowPanelButtonsAndHide( sender));
			__logger.Log("x2l8ypRBq:izu)0A(qTt");
			yield return StartCoroutine(ShowPanelButtonsAndHide( Collection.Get(39)));
			__logger.Log("T+1C?$/6cUa{EJE@xVe3");
			((dynamic)Collection.Get(125)).Play();
			BlocklyLogger.ExitScope(__logger);
		}
		private System.Collections.IEnumerator OnObjectUsedHandler6(object hand, Wrapper sender)
		{
			var __logger = BlocklyLogger.EnterScope("2C/TS=0lQAx]?6lcRns6");
			__logger.Log("]-t6KVr^D:F;uY:Ig5o`");
			// Each info button first hides the panel, then shows its own display object. That
			// object's handler calls ShowPanelButtonsAndHide with itself to return to the panel.
			yield return StartCoroutine(HidePanelButtons());
			__logger.Log(";%v^vCgJPaf(h$wfL*w:");
			// Object 41 is activated before text is written into it. The temperature in the text
			// is a new random integer, drawn with bounds -10 and 30, on every use.
			Collection.Get(41).Activate();
			__logger.Log("rWR+[O-sq-w7ph@$Oz))");
			((dynamic)Collection.Get(112)).Play();
			__logger.Log("~*4|.RA5u`E!_]rDO^,%");
			((dynamic)Collection.Get(41)).SetTextBlockly(VString.Concat("На улице солнечно, ", VMath.RandomInt(-10, 30), "°С"));
			__logger.Log("Y`AZky#8GuaJ`cF+$Rs5");
			// The step only moves on at 2, which CollisionHandler1 sets. The step becomes 3, the
			// value OnObjectUsedHandler1 needs. Later uses still rewrite the weather text but
			// leave the step alone.
			if (VCompare.NotEmpty(VCompare.Equals(syuzhet.Value, 2)))
			{
			__logger.Log("}HPq-@w~,wJL_|5OQAAy");
				syuzhet.Value = VMath.Sum(syuzhet.Value, 1);
			__logger.Log("FnI4^2R[!9XcaWz(w]@1");
				((dynamic)Collection.Get(56)).Play();
			}
			BlocklyLogger.ExitScope(__logger);
		}
		private System.Collections.IEnumerator OnObjectUsedHandler7(object hand, Wrapper sender)
		{
			var __logger = BlocklyLogger.EnterScope("VM$y}x*KJj{J2B;J`y6(");
			__logger.Log("{~4mEP(~(=lwcRC*P;dh");
			// Used on display object 41, which returns to the panel by hiding itself.
			// OnObjectUsedHandler8, 10, 11 and 12 do the same for objects 43, 45, 47 and 49.
			yield return StartCoroutine(ShowPanelButtonsAndHide( sender));
			BlocklyLogger.ExitScope(__logger);
		}
		private System.Collections.IEnumerator OnObjectUsedHandler8(object hand, Wrapper sender)
		{
			var __logger = BlocklyLogger.EnterScope("r@h4_wCV,Ye*n1Tv+rh^");
			__logger.Log("_Lw64_y1l6:JRK){n@:X");
			yield return StartCoroutine(ShowPanelButtonsAndHide( sender));
			BlocklyLogger.ExitScope(__logger);
		}
		private System.Collections.IEnumerator OnObjectUsedHandler9(object hand, Wrapper sender)
		{
			var __logger = BlocklyLogger.EnterScope("(o_5(QeJ4~tJ21mb0=e;");
			__logger.Log("TQxy[S5lkk8{wH]q.z4s");
			// Object 33's handler. It hides the panel, shows object 43, and picks a text and a
			// sound to match uroven_musora.
			yield return StartCoroutine(HidePanelButtons());
			__logger.Log("77+VyU~Y,dbbL5QZd@,o");
			Collection.Get(43).Activate();
			__logger.Log("$Mc:|;a~E!2FN4#a?WKo");
			// Values 0, 1 and 2 each pick a text and one of objects 114, 116 or 118 to play. Any
			// other value matches no branch, so tekst_kolvo_musora keeps its earlier text.
			if (VCompare.NotEmpty(VCompare.Equals(uroven_musora.Value, 0)))
			{
			__logger.Log("EsnVVDKV]86n)u$_:$E4");
				tekst_kolvo_musora.Value = "пусты";
			__logger.Log("CZIqxm-MbAe`oql,pV]k");
				((dynamic)Collection.Get(114)).Play();
			}
			else if (VCompare.NotEmpty(VCompare.Equals(uroven_musora.Value, 1)))
			{
			__logger.Log("#C(+x`K+Ie0.$6fe?@/3");
				tekst_kolvo_musora.Value = "на половину заполнены";
			__logger.Log("oJmjt;~$zv{~%`CK;pIX");
				((dynamic)Collection.Get(116)).Play();
			}
			else if (VCompare.NotEmpty(VCompare.Equals(uroven_musora.Value, 2)))
			{
			__logger.Log("R.Of)0fOe[XzymA*C!wT");
				tekst_kolvo_musora.Value = "полные";
			__logger.Log("kJ9pX_0:^gYBll^:[_Pq");
				((dynamic)Collection.Get(118)).Play();
			}
			__logger.Log("W#3M:Que8h=KA/d$zD],");
			((dynamic)Collection.Get(43)).SetTextBlockly(VString.Concat("Мусорные баки ", tekst_kolvo_musora.Value));
			BlocklyLogger.ExitScope(__logger);
		}
		private System.Collections.IEnumerator OnObjectUsedHandler10(object hand, Wrapper sender)
		{
			var __logger = BlocklyLogger.EnterScope("QSg4%wF.zkr]@k`QP!$y");
			__logger.Log("nf16TA02`skgS#|4oVNq");
			yield return StartCoroutine(ShowPanelButtonsAndHide( sender));
			BlocklyLogger.ExitScope(__logger);
		}
		private System.Collections.IEnumerator OnObjectUsedHandler11(object hand, Wrapper sender)
		{
			var __logger = BlocklyLogger.EnterScope("#awf22(WD7ynL$f0w3Wi");
			__logger.Log("q93nl=xo%`8XQ($$.DW8");
			yield return StartCoroutine(ShowPanelButtonsAndHide( sender));
			BlocklyLogger.ExitScope(__logger);
		}
		private System.Collections.IEnumerator OnObjectUsedHandler12(object hand, Wrapper sender)
		{
			var __logger = BlocklyLogger.EnterScope("@2GL6qG;c(H[@/4?G?^5");
			__logger.Log("X@?78_j]b(s1}YYcC-hO");
			yield return StartCoroutine(ShowPanelButtonsAndHide( sender));
			BlocklyLogger.ExitScope(__logger);
		}
		private System.Collections.IEnumerator OnObjectUsedHandler13(object hand, Wrapper sender)
		{
			var __logger = BlocklyLogger.EnterScope("yWh^a/%kdqm6ph9:UaY+");
			__logger.Log("c@+jg/GAJ@hD#D#RROIp");
			yield return StartCoroutine(HidePanelButtons());
			__logger.Log("nM1sv~:1Gj@Jc(nXA5+H");
			// Object 35's handler shows object 45 and plays object 121 without writing any text.
			Collection.Get(45).Activate();
			__logger.Log("Zv7|Ew_oQ%rZ/9=!}-Li");
			((dynamic)Collection.Get(121)).Play();
			BlocklyLogger.ExitScope(__logger);
		}
		private System.Collections.IEnumerator OnObjectUsedHandler14(object hand, Wrapper sender)
		{
			var __logger = BlocklyLogger.EnterScope("6}vdG?Fe*8l4wpiME4]9");
			__logger.Log(":A?`=8#V]~!(B@^xC^JH");
			yield return StartCoroutine(HidePanelButtons());
			__logger.Log("6RS-G0X^al4]pcjAYz|E");
			Collection.Get(47).Activate();
			__logger.Log("{Oe;ZrMLOiu/.t0-_Mzb");
			((dynamic)Collection.Get(120)).Play();
			__logger.Log("+*2a{4s+4+m,B?8Mfxey");
			((dynamic)Collection.Get(47)).SetTextBlockly(VString.Concat("Ваш баланс:", System.Environment.NewLine, dengi.Value, " рублей"));
			BlocklyLogger.ExitScope(__logger);
		}
		private System.Collections.IEnumerator OnObjectUsedHandler15(object hand, Wrapper sender)
		{
			var __logger = BlocklyLogger.EnterScope("Jxlqb0N,r=u](,CPAu7,");
			__logger.Log("2,R/mJ/T_^hc}q:)M^.r");
			yield return StartCoroutine(HidePanelButtons());
			__logger.Log("W[tASao#/xM63llQ3Q(^");
			Collection.Get(49).Activate();
			__logger.Log("UXT0WHnj-S;]3B|=E*ap");
			((dynamic)Collection.Get(122)).Play();
			__logger.Log("j%1|VM%0)z8P[0QDMJM:");
			((dynamic)Collection.Get(49)).SetTextBlockly(VString.Concat("-", VMath.RandomInt(1, 5000), " рублей", System.Environment.NewLine, "-", VMath.RandomInt(500, 10000), " рублей", System.Environment.NewLine, "+", VMath.RandomInt(1, 100), " рублей"));
			BlocklyLogger.ExitScope(__logger);
		}
		protected override System.Collections.IEnumerator PrepareScene()
		{
			int runningCoroutinesCounter = 0;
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
			// The value-change handlers are attached before the coroutines below assign their
			// first values.
			syuzhet.ValueChanged += new SceneLogic.LogicVariable.ValueChangedHandler(OnValueChanged__syuzhet);
			musor.ValueChanged += new SceneLogic.LogicVariable.ValueChangedHandler(OnValueChanged__musor);
			random.ValueChanged += new SceneLogic.LogicVariable.ValueChangedHandler(OnValueChanged__random);
			dengi.ValueChanged += new SceneLogic.LogicVariable.ValueChangedHandler(OnValueChanged__dengi);
			uroven_musora.ValueChanged += new SceneLogic.LogicVariable.ValueChangedHandler(OnValueChanged__uroven_musora);
			tekst_kolvo_musora.ValueChanged += new SceneLogic.LogicVariable.ValueChangedHandler(OnValueChanged__tekst_kolvo_musora);
			// Each subscription coroutine links one object's interaction event to a handler method
			// of this class.
			StartCoroutine(VariablesDeclaration());
			StartCoroutine(OnObjectGrabbedSubscription1());
			StartCoroutine(OnObjectUsedSubscription1());
			StartCoroutine(OnObjectUsedSubscription2());
			StartCoroutine(OnObjectUsedSubscription3());
			StartCoroutine(OnObjectUsedSubscription4());
			StartCoroutine(OnObjectUsedSubscription5());
			StartCoroutine(OnObjectUsedSubscription6());
			StartCoroutine(OnObjectUsedSubscription7());
			StartCoroutine(OnObjectUsedSubscription8());
			StartCoroutine(OnObjectUsedSubscription9());
			StartCoroutine(OnObjectUsedSubscription10());
			StartCoroutine(OnObjectUsedSubscription11());
			StartCoroutine(OnObjectUsedSubscription12());
			StartCoroutine(OnObjectUsedSubscription13());
			StartCoroutine(OnObjectUsedSubscription14());
			StartCoroutine(OnObjectUsedSubscription15());
			// StartStory is started after VariablesDeclaration. It sets the story step to 1 and
			// leaves the other variables alone.
			StartCoroutine(StartStory());
			StartCoroutine(StartVehicle());
		}
		protected override void Events()
		{
			var __logger = BlocklyLogger.EnterScope("uZXgPbqrt(|}{5lG=Gkw");
			// Each registration ties one pair of objects to a handler that runs when the two start
			// touching. The pairs are 14 with 4, 4 with 50, and 2 with 52.
			Varwin.Public.CollisionDispatcher.AddCollisionStartHandler(Collection.Get(14), Collection.Get(4), new Varwin.Public.CollisionDispatcher.CollisionHandler( CollisionHandler1 ));
			Varwin.Public.CollisionDispatcher.AddCollisionStartHandler(Collection.Get(4), Collection.Get(50), new Varwin.Public.CollisionDispatcher.CollisionHandler( CollisionHandler2 ));
			Varwin.Public.CollisionDispatcher.AddCollisionStartHandler(Collection.Get(2), Collection.Get(52), new Varwin.Public.CollisionDispatcher.CollisionHandler( CollisionHandler3 ));

			// The zone is looked up by its wrapper type name instead of a number. Each time object
			// 62 starts touching it, CollisionHandler4 turns object 62 around.
			Varwin.Public.CollisionDispatcher.AddCollisionStartHandler(Collection.Get(62), Collection.Get("Varwin.Types.CustomZone_610793b3a89e405daa2ecf1527337d5a.CustomZoneWrapper"), new Varwin.Public.CollisionDispatcher.CollisionHandler( CollisionHandler4 ));
			BlocklyLogger.ExitScope(__logger);
		}

		private System.Collections.IEnumerator VariablesDeclaration()
		{
			var __logger = BlocklyLogger.EnterScope("(ua?;$%2S]?|*m{o{x?c");
			__logger.Log("vuv~aWUAsoDM3Ocb?r+:");
			__logger.Log("KX!vL.y(ZH%gdX@8j27R");
			// Sets the starting values that the handlers read: nothing grabbed yet, a balance of
			// 1000000 and an uroven_musora of 0.
			musor.Value = 0;
			__logger.Log("Bs_B/WcFPqY}w%90NC8z");
			dengi.Value = 1000000;
			__logger.Log("#~C)Y!,RC;ogMj9gN@^r");
			uroven_musora.Value = 0;
			BlocklyLogger.ExitScope(__logger);
			yield return null;
		}

		private System.Collections.IEnumerator OnObjectGrabbedSubscription1()
		{
			var __logger = BlocklyLogger.EnterScope("m:]9?_`PZH~*o(7yvo*l");
			__logger.Log("Tb%Smj_PN9}/O0SN`]}d");
			// The handler is named by a string. Renaming OnObjectGrabbedHandler1 means this string
			// must be changed too, or the grab will no longer reach it.
			LogicUtils.AddEventHandler(this, Collection.Get(4).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectGrabbed", "OnObjectGrabbedHandler1");
			BlocklyLogger.ExitScope(__logger);
			yield return null;
		}
		private System.Collections.IEnumerator OnObjectUsedSubscription1()
		{
			var __logger = BlocklyLogger.EnterScope("6oAQo|#,t$S8yn{RsNKk");
			__logger.Log("*Hr^=%J/Xk1b;6clh:`p");
			// Using object 57 calls OnObjectUsedHandler1. The handler name is given as a string
			// here as well, and the same holds for every subscription below.
			LogicUtils.AddEventHandler(this, Collection.Get(57).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler1");
			BlocklyLogger.ExitScope(__logger);
			yield return null;
		}
		private System.Collections.IEnumerator OnObjectUsedSubscription2()
		{
			var __logger = BlocklyLogger.EnterScope("!;Nk{[X@U7M#v7yIA{~N");
			__logger.Log("03dY$-CVS4Ek6IOs^-_Y");
			LogicUtils.AddEventHandler(this, Collection.Get(28).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler2");
			BlocklyLogger.ExitScope(__logger);
			yield return null;
		}
		private System.Collections.IEnumerator OnObjectUsedSubscription3()
		{
			var __logger = BlocklyLogger.EnterScope("/;;IyqQj`5.p=M`8rpbX");
			__logger.Log("x[~ipZ$-}aFQ!h+:CBg(");
			// Object 29 is one of the six objects HidePanelButtons deactivates, so using it hides
			// itself as well.
			LogicUtils.AddEventHandler(this, Collection.Get(29).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler3");
			BlocklyLogger.ExitScope(__logger);
			yield return null;
		}
		private System.Collections.IEnumerator OnObjectUsedSubscription4()
		{
			var __logger = BlocklyLogger.EnterScope(":(qnaq$H|HqsthGoq{`Y");
			__logger.Log("rk8dL}Ry;=J:#NjzE{eO");
			LogicUtils.AddEventHandler(this, Collection.Get(39).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler4");
			BlocklyLogger.ExitScope(__logger);
			yield return null;
		}
		private System.Collections.IEnumerator OnObjectUsedSubscription5()
		{
			var __logger = BlocklyLogger.EnterScope("t-pP`O{Ck.XAjMIl@)Ri");
			__logger.Log(".Ai;=DlmNvQ*/*^Y=#L4");
			LogicUtils.AddEventHandler(this, Collection.Get(124).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler5");
			BlocklyLogger.ExitScope(__logger);
			yield return null;
		}
		private System.Collections.IEnumerator OnObjectUsedSubscription6()
		{
			var __logger = BlocklyLogger.EnterScope("B?XlcJ;ByJ_g^8%|Bnrb");
			__logger.Log("W[+^U@8_=y2,)-*T:xeF");
			// Object 31 is linked to the weather display handler, OnObjectUsedHandler6.
			LogicUtils.AddEventHandler(this, Collection.Get(31).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler6");
			BlocklyLogger.ExitScope(__logger);
			yield return null;
		}
		private System.Collections.IEnumerator OnObjectUsedSubscription7()
		{
			var __logger = BlocklyLogger.EnterScope("WT:.+!prQ]?p52k~ZDq|");
			__logger.Log("`QY}S+z-|%S(eCE:!Zk:");
			LogicUtils.AddEventHandler(this, Collection.Get(41).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler7");
			BlocklyLogger.ExitScope(__logger);
			yield return null;
		}
		private System.Collections.IEnumerator OnObjectUsedSubscription8()
		{
			var __logger = BlocklyLogger.EnterScope("N7Ke_(NKL!S!eWXCC?{A");
			__logger.Log("X{:}L?r,8J#5.[*K-xKf");
			LogicUtils.AddEventHandler(this, Collection.Get(43).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler8");
			BlocklyLogger.ExitScope(__logger);
			yield return null;
		}
		private System.Collections.IEnumerator OnObjectUsedSubscription9()
		{
			var __logger = BlocklyLogger.EnterScope("(~0`fXlYl=ZsGq]o?mvs");
			__logger.Log("Lb2!~2F4v0`PJ34F[u`M");
			// Object 33 is linked to the display that describes uroven_musora.
			LogicUtils.AddEventHandler(this, Collection.Get(33).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler9");
			BlocklyLogger.ExitScope(__logger);
			yield return null;
		}
		private System.Collections.IEnumerator OnObjectUsedSubscription10()
		{
			var __logger = BlocklyLogger.EnterScope("n+#bV1Rr)TA!^Vh{7j;N");
			__logger.Log("RmQPR/]_R,=-e5]y%#ED");
			LogicUtils.AddEventHandler(this, Collection.Get(45).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler10");
			BlocklyLogger.ExitScope(__logger);
			yield return null;
		}
		private System.Collections.IEnumerator OnObjectUsedSubscription11()
		{
			var __logger = BlocklyLogger.EnterScope("sW5;Z%hmG(R{h*:|;/F#");
			__logger.Log("fY6Rs?LnbP+S8:w7;ET3");
			LogicUtils.AddEventHandler(this, Collection.Get(47).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler11");
			BlocklyLogger.ExitScope(__logger);
			yield return null;
		}
		private System.Collections.IEnumerator OnObjectUsedSubscription12()
		{
			var __logger = BlocklyLogger.EnterScope("GVxH:07a.DLXI}KLxG8A");
			__logger.Log("_U)`o8%!;3+S/{kPxW07");
			LogicUtils.AddEventHandler(this, Collection.Get(49).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler12");
			BlocklyLogger.ExitScope(__logger);
			yield return null;
		}
		private System.Collections.IEnumerator OnObjectUsedSubscription13()
		{
			var __logger = BlocklyLogger.EnterScope("yFb#im`Il63M#3xM1VYl");
			__logger.Log("HdiG0kPEznbSYNE}mF=6");
			LogicUtils.AddEventHandler(this, Collection.Get(35).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler13");
			BlocklyLogger.ExitScope(__logger);
			yield return null;
		}
		private System.Collections.IEnumerator OnObjectUsedSubscription14()
		{
			var __logger = BlocklyLogger.EnterScope("34Ba[6IsoYZh-QdkboLG");
			__logger.Log("9nm}tf)/NNv-/imE}XiW");
			// Object 36 is linked to the balance display, which shows dengi as it is at that
			// moment.
			LogicUtils.AddEventHandler(this, Collection.Get(36).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler14");
			BlocklyLogger.ExitScope(__logger);
			yield return null;
		}
		private System.Collections.IEnumerator OnObjectUsedSubscription15()
		{
			var __logger = BlocklyLogger.EnterScope("e2Yt/aj.Rrl875y)ko9n");
			__logger.Log("5d)YocO3An2~:VL}5*@u");
			LogicUtils.AddEventHandler(this, Collection.Get(37).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler15");
			BlocklyLogger.ExitScope(__logger);
			yield return null;
		}
		private System.Collections.IEnumerator StartStory()
		{
			var __logger = BlocklyLogger.EnterScope("z?6^hRu?p%hxFG@~mqfT");
			__logger.Log("?hVHA$GyfXd^AuUVLmi%");
			__logger.Log("me=9hDIc1+a|;uqtinw_");
			// Story step 1. Only a CollisionHandler1 run moves it to 2.
			syuzhet.Value = 1;
			BlocklyLogger.ExitScope(__logger);
			yield return null;
		}

		private System.Collections.IEnumerator StartVehicle()
		{
			var __logger = BlocklyLogger.EnterScope("BCH[$+.sf75GE6N;gi1,");
			__logger.Log("reN@XJzJ,o~_nxC:5yiX");
			__logger.Log("KRZj;(#DH3hhvoO?Eb=:");
			// random starts at 0. CollisionHandler4 gives it a new value each time object 62
			// enters the zone.
			random.Value = 0;
			__logger.Log("/;hc7(PQNA-rq8Iv~#^[");
			((dynamic)Collection.Get(62).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>()).MoveByAxisWithSpeed(Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour.Axis.Z, 1);
			BlocklyLogger.ExitScope(__logger);
			yield return null;
		}

		public LogicOfScene13() : base()
		{
		}
	}
}
