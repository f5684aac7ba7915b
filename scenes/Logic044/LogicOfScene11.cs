/*
 * Runs a scene in which three reagents must be placed, one at a time, into a sequence of zones.
 * The one-based step number in nomer_v_spiske picks the matching item from the reagent, copy and
 * zone lists. PrepareScene builds those lists and hides later objects. Setup starts a
 * once-a-second refresh of the current reagent and copy, an intro, and a watch on the step count,
 * and Events binds zone-entry and use handlers by name. A right reagent in the active zone runs
 * to_chto_nuzhno, which animates it into place, swaps in its copy and advances the step; a wrong
 * one only shows a hint and may lower rez__t, and reaching 3 reveals the result objects.
 */
#pragma warning disable 109, 1591, 0169, 0219, 0414, 1998

namespace Varwin
{
	using Varwin;
	using Varwin.Core.Behaviours.ConstructorLib;
	using System.Collections;
	using System.Collections.Generic;
	
	/// <summary>
	/// All step state lives in the LogicVariable fields below, which several coroutines read and
	/// write; Unity runs coroutines on its main thread, so they interleave only at yields.
	/// </summary>
	public class LogicOfScene11 : SceneLogic
	{
		/// <summary>
		/// Three reagent objects in step order. Index nomer_v_spiske - 1 selects the one expected
		/// now, and zones 442, 455 and 457 check for 11, 425 and 452 in that same order.
		/// </summary>
		private SceneLogic.LogicVariable reagenti = new SceneLogic.LogicVariable(); 
		/// <summary>
		/// The current reagent, copied from reagenti by UpdateCurrentReagents about once a second;
		/// to_chto_nuzhno moves, rotates and hides this object.
		/// </summary>
		private SceneLogic.LogicVariable el_iz_spiska_reagentov = new SceneLogic.LogicVariable(); 
		/// <summary>
		/// Count of completed steps, starting at 0. to_chto_nuzhno adds 1, a wrong reagent in a
		/// zone subtracts 1 only when the count is above 1, and the value 3 both stops the refresh
		/// loop and ends WaitForResult's wait.
		/// </summary>
		private SceneLogic.LogicVariable rez__t = new SceneLogic.LogicVariable(); 
		/// <summary>
		/// Copies shown in place of each reagent, in the same order as reagenti; PrepareScene hides
		/// all three at start.
		/// </summary>
		private SceneLogic.LogicVariable kopiya_reagentov = new SceneLogic.LogicVariable(); 
		/// <summary>
		/// Copy matching el_iz_spiska_reagentov: the reagent moves to it and takes its rotation
		/// before the two are swapped.
		/// </summary>
		private SceneLogic.LogicVariable el_iz_spiska_kopii = new SceneLogic.LogicVariable(); 
		/// <summary>
		/// Four zones. When a step completes, entry nomer_v_spiske - 1 is switched off and the next
		/// is switched on, so after the third step the fourth zone, 471, is the one activated.
		/// </summary>
		private SceneLogic.LogicVariable zoni = new SceneLogic.LogicVariable(); 
		/// <summary>
		/// One-based step number, set to 1 in PrepareScene; every lookup subtracts 1 to get a list
		/// index. Example: 2 gives index 1, so reagent 425, copy 473 and zone 455.
		/// </summary>
		private SceneLogic.LogicVariable nomer_v_spiske = new SceneLogic.LogicVariable(); 
		/// <summary>
		/// Children of object 458, hidden at start and shown by WaitForResult.
		/// </summary>
		private SceneLogic.LogicVariable uravnenie = new SceneLogic.LogicVariable(); 
		/// <summary>
		/// Children of object 11, assigned in PrepareScene.
		/// </summary>
		private SceneLogic.LogicVariable Potashsh = new SceneLogic.LogicVariable(); 
		
		/// <summary>
		/// Carries out one correct step. It raises rez__t first, so WaitForResult can react to the
		/// third step while this animation is still running. It then blocks player interaction,
		/// empties the hands, moves the reagent onto its copy, swaps the two and hides both.
		/// Finally it advances nomer_v_spiske to the next zone before allowing interaction again.
		/// The zone handlers await it with yield return StartCoroutine, so their own follow-up
		/// actions run only after it ends.
		/// </summary>
		private IEnumerator to_chto_nuzhno ()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("eymdr~c|/Vl8C.??_UeI");
			
			logger.Log("4j8t*Z_X5LaLeFoj~YE2");
			
			((dynamic)Collection.Get(418)).SetTextBlockly("Правильно!");
			
			logger.Log("nK+]gv79gB~:+6gJead0");
			
			rez__t.Value = VMath.Sum(rez__t.Value, 1);
			
			logger.Log("yE^KxZ{T`9r_B@#~.ht3");
			
			((dynamic)VList.GetItem(zoni.Value, ((dynamic)nomer_v_spiske.Value) - 1, false)).Deactivate();
			
			logger.Log("Aa/yS;$O{U5Ev|i[/2uy");
			
			// Both hands are emptied, and this is fully awaited, before the reagent is touched.
			yield return StartCoroutine(OtPuStI());
			
			logger.Log("eHZ=K}7o{d0TjvcgnQGv");
			
			((dynamic)Collection.Get(2)).ObjectInteraction = DynamicValueDictionary.Get("Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.AllowedStates.Prohibited");
			
			logger.Log("A^`U+~ZS47Fa]M+q{8S_");
			
			((dynamic)el_iz_spiska_reagentov.Value).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.PhysicsBehaviour>().KinematicSetter = Varwin.Core.Behaviours.ConstructorLib.PhysicsBehaviour.Kinematic.Enabled;
			
			logger.Log("tDFoVaXINH5Q*%y{26B-");
			
			// The reagent was made kinematic just above, so physics does not act on it while it
			// travels to the copy at speed 2. The yield waits until the move finishes.
			yield return StartCoroutine(((dynamic)el_iz_spiska_reagentov.Value).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>().MoveToObjectAtSpeed(el_iz_spiska_kopii.Value, 2));
			
			logger.Log("nvHh[q@`E)g{~zBAE^;V");
			
			((dynamic)el_iz_spiska_reagentov.Value).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.RotateBehaviour>().RotateAsObject(el_iz_spiska_kopii.Value);
			
			logger.Log(";^mbaUC.|lKKObgFxp0+");
			
			((dynamic)el_iz_spiska_reagentov.Value).Deactivate();
			
			logger.Log("VyU)J?Pj[6TTJYNrtNu^");
			
			((dynamic)el_iz_spiska_kopii.Value).Activate();
			
			logger.Log("-yQ+;E@_:mcV}T/EuJ|6");
			
			// The copy stays visible in place of the reagent for two real-time seconds before both
			// are hidden.
			yield return new UnityEngine.WaitForSecondsRealtime(DynamicCast.ConvertToFloat(2));
			
			logger.Log("ZgAlhd;=VgL3{Us#]/VS");
			
			((dynamic)el_iz_spiska_reagentov.Value).Deactivate();
			
			logger.Log("1DAH:yL..w}8dib~}fK5");
			
			((dynamic)el_iz_spiska_kopii.Value).Deactivate();
			
			logger.Log("(t$GFD%Yf_VI{Lcj!)uF");
			
			// Advances the step after the old zone was switched off, so the lookup below activates
			// the next one. Example: 1 becomes 2, and index 1, zone 455, is activated.
			nomer_v_spiske.Value = VMath.Sum(nomer_v_spiske.Value, 1);
			
			logger.Log("iR7$WS76?X|D3xqY9B[;");
			
			((dynamic)VList.GetItem(zoni.Value, ((dynamic)nomer_v_spiske.Value) - 1, false)).Activate();
			
			logger.Log("7Xc[tXMPuh$nqLs0:/=T");
			
			// Interaction stays prohibited for one more real-time second after the next zone
			// appears.
			yield return new UnityEngine.WaitForSecondsRealtime(DynamicCast.ConvertToFloat(1));
			
			logger.Log("uK~~LU2;:eV)%UhmIRe6");
			
			((dynamic)Collection.Get(2)).ObjectInteraction = DynamicValueDictionary.Get("Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.AllowedStates.Allowed");
			
			BlocklyLogger.ExitScope(logger);
			yield return null;
		}
		
		/// <summary>
		/// Forces the player, object 2, to drop what is in the left hand and then the right hand,
		/// waiting for each drop in turn.
		/// </summary>
		private IEnumerator OtPuStI ()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("k;~w7ZxiE{2t,C!j._v*");
			
			logger.Log("GezA:M`J/1r7/UO(4K:5");
			
			yield return StartCoroutine(((dynamic)Collection.Get(2)).ForceDropObjectInLeftHand());
			
			logger.Log("/l]sC~mu:X{_ZDs##:X;");
			
			yield return StartCoroutine(((dynamic)Collection.Get(2)).ForceDropObjectInRightHand());
			
			BlocklyLogger.ExitScope(logger);
			yield return null;
		}
		
		/// <summary>
		/// Setup subscribes each of the nine OnValueChanged__ handlers to its own logic variable;
		/// every one only yields true and changes no state.
		/// </summary>
		private IEnumerator OnValueChanged__reagenti (object oldValue, object newValue)
		{
			yield return true;
		}
		
		private IEnumerator OnValueChanged__el_iz_spiska_reagentov (object oldValue, object newValue)
		{
			yield return true;
		}
		
		private IEnumerator OnValueChanged__rez__t (object oldValue, object newValue)
		{
			yield return true;
		}
		
		private IEnumerator OnValueChanged__kopiya_reagentov (object oldValue, object newValue)
		{
			yield return true;
		}
		
		private IEnumerator OnValueChanged__el_iz_spiska_kopii (object oldValue, object newValue)
		{
			yield return true;
		}
		
		private IEnumerator OnValueChanged__zoni (object oldValue, object newValue)
		{
			yield return true;
		}
		
		private IEnumerator OnValueChanged__nomer_v_spiske (object oldValue, object newValue)
		{
			yield return true;
		}
		
		private IEnumerator OnValueChanged__uravnenie (object oldValue, object newValue)
		{
			yield return true;
		}
		
		private IEnumerator OnValueChanged__Potashsh (object oldValue, object newValue)
		{
			yield return true;
		}
		
		/// <summary>
		/// Use handler for object 452. It writes a description on text panel 420 and tints that
		/// panel light green.
		/// </summary>
		private IEnumerator OnObjectUsedHandler1 (object hand, Wrapper sender)
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("Zb,B.Z^6/n5Y+~Z{!:Ci");
			
			logger.Log("c{Vy]aNQKUjW%`q@Al,Y");
			
			((dynamic)Collection.Get(420)).SetTextBlockly("Это соляная кислота HCl");
			
			logger.Log(",hZ8RMdaOM|!9X,5Aj+X");
			
			((dynamic)Collection.Get(420)).PanelColor = new UnityEngine.Color(0.75f, 1f, 0.75f, 1f);
			
			BlocklyLogger.ExitScope(logger);
			yield break;
		}
		
		/// <summary>
		/// Use handler for object 11. It writes its description on panel 420 with a light blue
		/// panel.
		/// </summary>
		private IEnumerator OnObjectUsedHandler2 (object hand, Wrapper sender)
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("^w7u#6TG!Vtj~kFi#k_}");
			
			logger.Log("0x;_c=={9OU}`cjwtQG%");
			
			((dynamic)Collection.Get(420)).SetTextBlockly("Это поташ (Карбонат калия) K2CO3");
			
			logger.Log("1KM7{73e[kfDB9mef83s");
			
			((dynamic)Collection.Get(420)).PanelColor = new UnityEngine.Color(0.83f, 0.96f, 1f, 1f);
			
			BlocklyLogger.ExitScope(logger);
			yield break;
		}
		
		/// <summary>
		/// Use handler for object 425. It is the only description handler that also sets the text
		/// colour, here to dark grey, along with a pale yellow panel.
		/// </summary>
		private IEnumerator OnObjectUsedHandler3 (object hand, Wrapper sender)
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("9B:LL0Dt452MNo~lb5q!");
			
			logger.Log("lIGEADr]YzmTus=WTR5G");
			
			((dynamic)Collection.Get(420)).SetTextBlockly("Это амиак");
			
			logger.Log("MrJ`Voi_(4a0FWlq1r!I");
			
			((dynamic)Collection.Get(420)).TextColor = new UnityEngine.Color(0.31f, 0.33f, 0.34f, 1f);
			
			logger.Log("y8C_g^*nUD7=eGZU@=EM");
			
			((dynamic)Collection.Get(420)).PanelColor = new UnityEngine.Color(1f, 1f, 0.85f, 1f);
			
			BlocklyLogger.ExitScope(logger);
			yield break;
		}
		
		/// <summary>
		/// Use handler for object 441. It allows the WASD movement that StartIntro prohibited, then
		/// hides object 424, which StartIntro plays, and object 441 itself.
		/// </summary>
		private IEnumerator OnObjectUsedHandler4 (object hand, Wrapper sender)
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("X,*~zQ^BC:vWVKYwPb[2");
			
			logger.Log("mHlRr_}uaaPvcZT,ly{O");
			
			((dynamic)Collection.Get(2)).IsWasdMovementAllowed = DynamicValueDictionary.Get("Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.AllowedStates.Allowed");
			
			logger.Log("6IaR~@??QSjr,,4Y7WQ`");
			
			Collection.Get(424).Deactivate();
			
			logger.Log("IpZd^zO}z+:2Rr~=,qlp");
			
			Collection.Get(441).Deactivate();
			
			BlocklyLogger.ExitScope(logger);
			yield break;
		}
		
		/// <summary>
		/// Use handler for object 459. It turns that panel green, plays object 466, which
		/// PrepareScene stopped, waits two real-time seconds and one frame, then loads another
		/// scene by its identifier.
		/// </summary>
		private IEnumerator OnObjectUsedHandler5 (object hand, Wrapper sender)
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("iFtDk^ihT[TTBc?a|JRo");
			
			logger.Log("b}+.Os_^.`aN)p`aY%D(");
			
			((dynamic)Collection.Get(459)).PanelColor = new UnityEngine.Color(0f, 0.99f, 0.02f, 1f);
			
			logger.Log("(.2@AE.zs+X~b%31/p0I");
			
			((dynamic)Collection.Get(466)).Play();
			
			logger.Log("N,`%`oNZ`R1K8^71)O;I");
			
			yield return new UnityEngine.WaitForSecondsRealtime(DynamicCast.ConvertToFloat(2));
			
			logger.Log("q0QCuPww=*4Zg0.42!.W");
			
			yield return null;
			Scene.Load("c14ff424-4aa7-4f5a-ae73-94e7c847d1cf");
			
			BlocklyLogger.ExitScope(logger);
		}
		
		/// <summary>
		/// Objects 465, 463 and 461 each turn their own panel red when used; these three handlers
		/// do nothing else.
		/// </summary>
		private IEnumerator OnObjectUsedHandler6 (object hand, Wrapper sender)
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("f#[{.Lq~Q@}xNRN~r-5]");
			
			logger.Log("2,gH}3%M2=Cra*8Zrl^/");
			
			((dynamic)Collection.Get(465)).PanelColor = new UnityEngine.Color(0.99f, 0f, 0f, 1f);
			
			BlocklyLogger.ExitScope(logger);
			yield break;
		}
		
		private IEnumerator OnObjectUsedHandler7 (object hand, Wrapper sender)
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("3bqbm$;0H]4gJz|HDt)+");
			
			logger.Log("qJTrL]dnxOm2(7p4o~vf");
			
			((dynamic)Collection.Get(463)).PanelColor = new UnityEngine.Color(0.99f, 0f, 0f, 1f);
			
			BlocklyLogger.ExitScope(logger);
			yield break;
		}
		
		private IEnumerator OnObjectUsedHandler8 (object hand, Wrapper sender)
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("Pd}A{d*Pqq_kVb22T[~]");
			
			logger.Log("@+2yZ}NN423;0tz)1gTj");
			
			((dynamic)Collection.Get(461)).PanelColor = new UnityEngine.Color(0.99f, 0f, 0f, 1f);
			
			BlocklyLogger.ExitScope(logger);
			yield break;
		}
		
		/// <summary>
		/// Bound to zone 442, the first step. Object 11 is the expected reagent: it resets 574's
		/// colour to white and runs a full step. Objects 425 and 452 only get the hint on panel
		/// 418, and any other object does nothing.
		/// </summary>
		private IEnumerator Zone_0_ObjectEnteredHandler1 (Wrapper zoneTarget, Wrapper sender)
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("b(Ew9tc/p6XI;!I,r#[;");
			
			logger.Log("b3lRD1PXxVY@NW]V88%b");
			
			if (VCompare.NotEmpty(VCompare.Equals(zoneTarget, Collection.Get(11))))
			{
				logger.Log("?)#z=6txl=`G{#^bo$z#");
				
				((dynamic)Collection.Get(574).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.VisualizationBehaviour>()).ChangeObjectColor(new UnityEngine.Color(1f, 1f, 1f, 1f));
				
				logger.Log("y1XI=7Ic@(Xtpgqa#=~:");
				
				yield return StartCoroutine(to_chto_nuzhno());
			}
			else if (VCompare.NotEmpty(VCompare.Equals(zoneTarget, Collection.Get(425))))
			{
				logger.Log("u@J{_Cb6#FL?hBE~eWPg");
				
				// With at most one step done, only the hint text is shown. With more steps done,
				// the count in rez__t is also reduced by one. Both branches show the same text.
				if (VCompare.NotEmpty(VCompare.LessOrEquals(rez__t.Value, 1)))
				{
					logger.Log("^%i[0~[m.vZiK$i*%Gl8");
					
					((dynamic)Collection.Get(418)).SetTextBlockly("нужен поташ");
				}
				else
				{
					logger.Log("FN|Na^Ss#L~2,N|wADDu");
					
					// The steps done (rez__t) go down by one for the wrong reagent.
					rez__t.Value = VMath.Sum(((dynamic)rez__t.Value), -1);
					
					logger.Log("_Y24Fid0Z#E[CU]Y(c/=");
					
					((dynamic)Collection.Get(418)).SetTextBlockly("нужен поташ");
				}
			}
			else if (VCompare.NotEmpty(VCompare.Equals(zoneTarget, Collection.Get(452))))
			{
				logger.Log("VbpVxm`ta/i@1D1={)TQ");
				
				if (VCompare.NotEmpty(VCompare.LessOrEquals(rez__t.Value, 1)))
				{
					logger.Log("zsFb6khp:fd4%bXRL8V1");
					
					((dynamic)Collection.Get(418)).SetTextBlockly("нужен поташ");
				}
				else
				{
					logger.Log("|%W,,b0=e{4Im6~+w%aC");
					
					rez__t.Value = VMath.Sum(((dynamic)rez__t.Value), -1);
					
					logger.Log("eZRG4=8;($.$[j!Z#VMD");
					
					((dynamic)Collection.Get(418)).SetTextBlockly("нужен поташ");
				}
			}
			
			BlocklyLogger.ExitScope(logger);
		}
		
		/// <summary>
		/// Bound to zone 455, the second step. Object 425 tints 574 pale yellow, runs the step and,
		/// once that finishes, shows object 555, which PrepareScene hid. Object 452 gets a hint
		/// asking for ammonia; object 11 and any other object are ignored.
		/// </summary>
		private IEnumerator Zone_0_ObjectEnteredHandler2 (Wrapper zoneTarget, Wrapper sender)
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("};W-mlgwIYhz63Ro-6/Y");
			
			logger.Log("III#*6@yY0W)P;kbql~`");
			
			if (VCompare.NotEmpty(VCompare.Equals(zoneTarget, Collection.Get(425))))
			{
				logger.Log("s;Hd0^#t#vD8xSeisB@B");
				
				((dynamic)Collection.Get(574).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.VisualizationBehaviour>()).ChangeObjectColor(new UnityEngine.Color(1f, 1f, 0.61f, 1f));
				
				logger.Log("SO@0@~zE.jh?3IAXk;f#");
				
				yield return StartCoroutine(to_chto_nuzhno());
				
				logger.Log("M?(gFCBdd#m^@BRx~W3C");
				
				Collection.Get(555).Activate();
			}
			else if (VCompare.NotEmpty(VCompare.Equals(zoneTarget, Collection.Get(452))))
			{
				logger.Log("#-R[QqC7.E8e$Px+}CS]");
				
				// Same rule as in the first zone: rez__t is lowered only when above 1. Example: 2
				// becomes 1, and a second wrong entry then leaves it at 1.
				if (VCompare.NotEmpty(VCompare.LessOrEquals(rez__t.Value, 1)))
				{
					logger.Log("0mU1{V4s`9EcE!YR}T2c");
					
					((dynamic)Collection.Get(418)).SetTextBlockly("нужен амиак");
				}
				else
				{
					logger.Log("l^N^EGAmslQGVii7YK|k");
					
					rez__t.Value = VMath.Sum(((dynamic)rez__t.Value), -1);
					
					logger.Log("Le:;iI#Q_u(,KWBH#1,p");
					
					((dynamic)Collection.Get(418)).SetTextBlockly("нужен амиак");
				}
			}
			
			BlocklyLogger.ExitScope(logger);
		}
		
		/// <summary>
		/// Bound to zone 457, the third step. Only object 452 is handled, and after its step object
		/// 552 is shown; this handler never lowers rez__t.
		/// </summary>
		private IEnumerator Zone_0_ObjectEnteredHandler3 (Wrapper zoneTarget, Wrapper sender)
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("|SsRJb~b4t5Q5E.EGu`e");
			
			logger.Log("z}s~YM(jKs@`HQf+cgq|");
			
			if (VCompare.NotEmpty(VCompare.Equals(zoneTarget, Collection.Get(452))))
			{
				logger.Log(".5EJ9|Zhg|yjxcptH~vC");
				
				((dynamic)Collection.Get(574).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.VisualizationBehaviour>()).ChangeObjectColor(new UnityEngine.Color(1f, 1f, 1f, 1f));
				
				logger.Log("47?Bn{w3f_{ft3#iFYst");
				
				yield return StartCoroutine(to_chto_nuzhno());
				
				logger.Log("G7XbdoQI7`4@/8!Kos.B");
				
				Collection.Get(552).Activate();
			}
			
			BlocklyLogger.ExitScope(logger);
		}
		
		/// <summary>
		/// Starts PrepareVariables and yields every frame until its counter returns to 0, then
		/// yields true to end preparation.
		/// </summary>
		protected override System.Collections.IEnumerator PrepareScene()
		{
			int runningCoroutinesCounter = 0;
			// Sets the starting state. It stops objects 466 and 440, fills the reagent, copy and
			// zone lists, and sets the step to 1 and rez__t to 0. It then hides the result
			// objects, the three copies and zones 455 and 457, so 442 is the only one of the first
			// three zones not hidden here.
			IEnumerator PrepareVariables()
			{
				IBlocklyLogger logger = BlocklyLogger.EnterScope(",h;Q%+1YZa#1ofaObA|h");
				
				logger.Log("@g}f~-4*$O([b2x|:!82");
				
				logger.Log("hHeOT%X=+,$+wyo]ff-:");
				
				((dynamic)Collection.Get(466)).Stop();
				
				logger.Log("n)S}8yPmq7dJ^WhI,Sf[");
				
				// These three lists must keep the same order: index i of reagenti,
				// kopiya_reagentov and zoni all belong to the same step.
				reagenti.Value = new List<object>() { Collection.Get(11), Collection.Get(425), Collection.Get(452) };
				
				logger.Log("}Z+N4W;*L.j_[a@=K--S");
				
				kopiya_reagentov.Value = new List<object>() { Collection.Get(479), Collection.Get(473), Collection.Get(476) };
				
				logger.Log("~be/C.|s.WeT6QMw*bj(");
				
				zoni.Value = new List<object>() { Collection.Get(442), Collection.Get(455), Collection.Get(457), Collection.Get(471) };
				
				logger.Log("Mc1Epm$PJav3$ij4*^vw");
				
				nomer_v_spiske.Value = 1;
				
				logger.Log("vg@}nMS[-3dWhhZ)J|+4");
				
				uravnenie.Value = Collection.GetChildren(Collection.Get(458));
				
				logger.Log("GvCzvJSe`,3^K}.8Z7Gv");
				
				rez__t.Value = 0;
				
				logger.Log("12tF?n=:upK3BdB/75(]");
				
				Potashsh.Value = Collection.GetChildren(Collection.Get(11));
				
				logger.Log("9;:^E#%IjGxbjE02y@Ab");
				
				Collection.Get(555).Deactivate();
				
				logger.Log("%CPb78aYR9C0cy^axqy=");
				
				Collection.Get(552).Deactivate();
				
				logger.Log("2-vkC2zd5W;Bbq121p8,");
				
				((dynamic)uravnenie.Value).Deactivate();
				
				logger.Log("_(*!8WXI|-ltj_eu*twB");
				
				Collection.Get(479).Deactivate();
				
				logger.Log("uOv%v7qucx|g+4PsqE2X");
				
				Collection.Get(473).Deactivate();
				
				logger.Log("e%pl#mh^iF+m,)jlHO{/");
				
				Collection.Get(476).Deactivate();
				
				logger.Log("-=zV65Gib6B,ELtY[tSU");
				
				((dynamic)Collection.Get(440)).Stop();
				
				logger.Log("A7[k8nDUS#k8MlRL.4zZ");
				
				((dynamic)Collection.Get(440)).Stop();
				
				logger.Log("5OCM8;c*gI|*5arHNGv_");
				
				Collection.Get(458).Deactivate();
				
				logger.Log("Bcq[kapb?QqT8LWHP{j5");
				
				Collection.Get(444).Deactivate();
				
				logger.Log("-8#!c9rv6^3:n7=y^T9`");
				
				// Object 1 is the point StartIntro teleports the player to.
				Collection.Get(1).Activate();
				
				logger.Log("Y5y(yx9Uc*gl[2UR?-l/");
				
				Collection.Get(455).Deactivate();
				
				logger.Log("r|(FX(bEf+E$D1Y%Qr@9");
				
				Collection.Get(457).Deactivate();
				
				BlocklyLogger.ExitScope(logger);
				// The decrement comes before the final yield, so PrepareScene's wait loop can end.
				runningCoroutinesCounter--;
				yield return null;
			}
			// The counter is raised before the coroutine starts. PrepareVariables has no yield
			// before its decrement, so Unity runs it to that point inside StartCoroutine, and the
			// while loop below finds 0 on its first check.
			runningCoroutinesCounter++;
			StartCoroutine(PrepareVariables());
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
		
		/// <summary>
		/// Subscribes the value-change handlers and starts three coroutines without awaiting them,
		/// so they run side by side.
		/// </summary>
		protected override void Setup()
		{
			reagenti.ValueChanged += OnValueChanged__reagenti;
			el_iz_spiska_reagentov.ValueChanged += OnValueChanged__el_iz_spiska_reagentov;
			rez__t.ValueChanged += OnValueChanged__rez__t;
			kopiya_reagentov.ValueChanged += OnValueChanged__kopiya_reagentov;
			el_iz_spiska_kopii.ValueChanged += OnValueChanged__el_iz_spiska_kopii;
			zoni.ValueChanged += OnValueChanged__zoni;
			nomer_v_spiske.ValueChanged += OnValueChanged__nomer_v_spiske;
			uravnenie.ValueChanged += OnValueChanged__uravnenie;
			Potashsh.ValueChanged += OnValueChanged__Potashsh;
			// UpdateCurrentReagents never exits; WaitForResult exits once rez__t is 3; StartIntro
			// ends after object 424 has played.
			StartCoroutine(UpdateCurrentReagents());
			StartCoroutine(StartIntro());
			StartCoroutine(WaitForResult());
		}
		
		/// <summary>
		/// Binds handlers by method name passed as a string, so renaming a handler method requires
		/// changing the matching string here. Zones 442, 455 and 457 each get one zone-entry
		/// handler, and objects 452, 11, 425, 441, 459, 465, 463 and 461 each get a use handler.
		/// </summary>
		protected override void Events()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("d;-;l8MI]hdYV])p`]#l");
			
			logger.Log("=_S-G!$|7--t}KHI%B,F");
			
			LogicUtils.AddEventHandler(this, Collection.Get(452).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler1");
			
			logger.Log("?i,fSR%drb#nmHtSSs91");
			
			LogicUtils.AddEventHandler(this, Collection.Get(442), "Zone_0_ObjectEntered", "Zone_0_ObjectEnteredHandler1");
			
			logger.Log("sG1II37?!Spz^B*{-`-_");
			
			LogicUtils.AddEventHandler(this, Collection.Get(11).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler2");
			
			logger.Log("5*$vIrp0{XPP$$O)Sj5L");
			
			LogicUtils.AddEventHandler(this, Collection.Get(425).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler3");
			
			logger.Log("9h[50eu#}TC8~SnEgiUx");
			
			LogicUtils.AddEventHandler(this, Collection.Get(455), "Zone_0_ObjectEntered", "Zone_0_ObjectEnteredHandler2");
			
			logger.Log("m66*x)Kn:ec{:|~=w0*M");
			
			LogicUtils.AddEventHandler(this, Collection.Get(441).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler4");
			
			logger.Log("vbKI6Kk7_Mg}w}x}nyq!");
			
			LogicUtils.AddEventHandler(this, Collection.Get(457), "Zone_0_ObjectEntered", "Zone_0_ObjectEnteredHandler3");
			
			logger.Log("3)!o}KC5`R#Y%_GZ*W0;");
			
			LogicUtils.AddEventHandler(this, Collection.Get(459).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler5");
			
			logger.Log("@MrxsWO[3y7qM-4+7T?p");
			
			LogicUtils.AddEventHandler(this, Collection.Get(465).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler6");
			
			logger.Log("Ym[Z@,P;`cwvPR-{yPx*");
			
			LogicUtils.AddEventHandler(this, Collection.Get(463).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler7");
			
			logger.Log("dc*!jl[#gY=#K3cO1F[^");
			
			LogicUtils.AddEventHandler(this, Collection.Get(461).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler8");
			
			BlocklyLogger.ExitScope(logger);
		}

		/// <summary>
		/// Once per real-time second, refreshes the current reagent and copy from nomer_v_spiske.
		/// The lookup is skipped while rez__t is 3. That count is reached on the third step, after
		/// which nomer_v_spiske becomes 4, and index 3 would lie past the end of the three-item
		/// lists.
		/// </summary>
		private IEnumerator UpdateCurrentReagents ()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("84BRJFOTlY1xN04w(X/j");
			
			logger.Log("[{znKpAj0{-?+KZ$1)YN");
			
			while (true)
			{
				yield return new UnityEngine.WaitForSecondsRealtime(DynamicCast.ConvertToFloat(1));
				
				logger.Log("!4`d|0[`[dR;K4/%~jx{");
				
				if (VCompare.NotEmpty(VCompare.NotEquals(rez__t.Value, 3)))
				{
					logger.Log("!,yY`Yii^ZP8*~}HRQkH");
					
					el_iz_spiska_reagentov.Value = VList.GetItem(reagenti.Value, ((dynamic)nomer_v_spiske.Value) - 1, false);
					
					logger.Log("1bUYL:YJ9opZ0L*+bbm)");
					
					el_iz_spiska_kopii.Value = VList.GetItem(kopiya_reagentov.Value, ((dynamic)nomer_v_spiske.Value) - 1, false);
				}
			}
		}
		
		/// <summary>
		/// Moves the player, object 2, to object 1 and forbids teleporting and WASD movement, then
		/// waits while object 424 loads and plays. OnObjectUsedHandler4 later allows WASD movement
		/// again.
		/// </summary>
		private IEnumerator StartIntro ()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("!+PSGjF)jL%v;x1gM)u;");
			
			logger.Log("H|=L#n#TYf[[xv?y@Kf]");
			
			logger.Log("u~#O2~CZ=vn!`Q;S!$gz");

			((dynamic)Collection.Get(2)).TeleportToObject(Collection.Get(1));

			logger.Log("JPTU%dYyf0|*WJ/z(/CX");

			((dynamic)Collection.Get(2)).IsTeleportationAllowed = DynamicValueDictionary.Get("Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.AllowedStates.Prohibited");

			logger.Log("b=RjD0QzU{;PaV:VXqr5");

			((dynamic)Collection.Get(2)).IsWasdMovementAllowed = DynamicValueDictionary.Get("Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.AllowedStates.Prohibited");

			logger.Log("{V!bN9wA%I{8l_S+e-1O");
			
			yield return StartCoroutine(((dynamic)Collection.Get(424)).LoadAndPlay());
			
			BlocklyLogger.ExitScope(logger);
			yield return null;
		}

		/// <summary>
		/// Runs every frame until rez__t equals 3, then makes the activation and Play calls once
		/// and exits.
		/// </summary>
		private IEnumerator WaitForResult ()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("-pr:PQX-hs1:B!t.7hM]");
			
			logger.Log("oxzZXn#!|HNWbuse2`s}");
			
			while (true)
			{
				logger.Log("`5M`5e[IJ)*#Apz3QkUg");
				
				if (VCompare.NotEmpty(VCompare.Equals(rez__t.Value, 3)))
				{
					logger.Log("vyTKz9ypV`k/{U8WI^/M");

					// On the third step, hint panel 418 and description panel 420 are hidden.
					// Objects 444 and 458, together with 458's children, all hidden in
					// PrepareScene, are shown, and object 440, stopped there, is played.
					Collection.Get(418).Deactivate();

					logger.Log("|NB0okxa)mY80BxO,CTY");

					Collection.Get(420).Deactivate();

					logger.Log("4;c5;o[.67Ha-DZ_Sh(d");

					Collection.Get(444).Activate();

					logger.Log("YjSlY3XEBOP]-P:6{W2j");

					((dynamic)Collection.Get(440)).Play();

					logger.Log("n2$CAA2G=qlYfF/~L|Db");

					((dynamic)uravnenie.Value).Activate();

					logger.Log("eQ57xO@T;55N+P.)#L$b");

					Collection.Get(458).Activate();

					BlocklyLogger.ExitScope(logger);
					yield break;
				}
				
				// One check per frame until the count reaches 3.
				yield return null;
			}
		}
	}
}
