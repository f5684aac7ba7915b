/*
 * Runs the scene's sum check, score and win handling, plus one button-driven motion sequence, as
 * Unity coroutines on one partial scene-logic class. Proverka_summi compares the two addend
 * variables' sum with the current number, raises the score in rezultat and shows it on object 144
 * before starting Razbivka_chisla. Pobeda_ili_porazhenie reads the same score and, at 5, shows a
 * win message and starts Deaktivatsiya_knopok over Spisok_knopok. Each logic routine brackets its
 * work in a BlocklyLogger scope. The OnValueChanged__ hooks do no work.
 */
using UnityEngine;
using UnityEngine.Events;

using Varwin;
using Varwin.Public;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Varwin
{
	public partial class LogicOfScene15 : SceneLogic
	{
		
		/// <summary>
		/// Only a match advances the score, so the score counts matched sums rather than attempts.
		/// </summary>
		private IEnumerator Proverka_summi()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("-{rEA0S:xGN1e|QQVu[d");
			logger.Log("oA[?Nkt-NGd`4i)==t7p");
			// Example: Pervoe_slagaemoe 3 and Vtoroe_slagaemoe 4 sum to 7, so with
			// Tekushchee_chislo at 7 the branch runs if VCompare.NotEmpty accepts the equality
			// result. With Tekushchee_chislo at 8 it is skipped, and nothing changes.
			if (VCompare.NotEmpty(VCompare.Equals(VMath.Sum(Pervoe_slagaemoe.Value, Vtoroe_slagaemoe.Value), Tekushchee_chislo.Value)))
			{
				logger.Log("iuB`byw01xmclcP+wJmS");
				// Read-modify-write through VMath.Sum, so a score of 2 becomes 3 here.
				rezultat.Value = VMath.Sum(rezultat.Value, 1);
				logger.Log("j|]aXJ)b9De/K?`C?WeM");
				// Builds the label from the score just stored. A score of 3 shows "3/5", and the
				// fixed "/5" matches the 5 that Pobeda_ili_porazhenie checks for.
				Collection.Get(144).SetTextBlockly(VString.Concat(rezultat.Value, "/5"));
				logger.Log("Zt-H[b/)V]-!(NG9ADX;");
				// Yielding the started coroutine makes this routine wait for Razbivka_chisla to
				// finish before closing the logger scope.
				yield return StartCoroutine(Razbivka_chisla());
			}
			// Reached on both branches, so the scope opened above is closed whether or not the sum
			// matched.
			BlocklyLogger.ExitScope(logger);
			yield return null;
			
		}
		
		/// <summary>
		/// Does not change the score itself; it only reacts to the value Proverka_summi has built
		/// up.
		/// </summary>
		private IEnumerator Pobeda_ili_porazhenie()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("?oTW=t@v:$e=2=;U*LXF");
			logger.Log("w5,]nFnHu.+#Ac776EuO");
			// Only the exact value 5 triggers the win. A score that has gone past 5 will not pass
			// this check.
			if (VCompare.NotEmpty(VCompare.Equals(rezultat.Value, 5)))
			{
				logger.Log("XDJj4gnH`;gJP;T(JULR");
				// Overwrites the same text object that shows the "N/5" score, so the win message
				// replaces the score display.
				Collection.Get(144).SetTextBlockly("вы победили");
				logger.Log("dsO`{OGpgMBh4D4=+Z/Y");
				// Waits for every button to be deactivated before the scope is closed.
				yield return StartCoroutine(Deaktivatsiya_knopok());
			}
			BlocklyLogger.ExitScope(logger);
			yield return null;
			
		}
		
		/// <summary>
		/// Runs to the end in one frame, because its only yield comes after the loop.
		/// </summary>
		private IEnumerator Deaktivatsiya_knopok()
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("r$3?Ld;pTQIV28(dgoRy");
			logger.Log("+cPkng4rl95~Pbe_PV,g");
			// The list elements are typed dynamic, so each Deactivate call is bound at run time.
			// An element without that method throws a RuntimeBinderException and stops the loop.
			// An empty list deactivates nothing.
			foreach (dynamic element_in_list in Spisok_knopok.Value)
			{
				logger.Log("}o;gq7-%K6,4bU#Y6_{e");
				element_in_list.Deactivate();
			}
			BlocklyLogger.ExitScope(logger);
			yield return null;
			
		}
		
		/// <summary>
		/// This hook and every OnValueChanged__ hook below yield a single true and then end, so
		/// whatever drives them sees one step and no change to the scene.
		/// </summary>
		private IEnumerator OnValueChanged__Erika(object oldValue, object newValue)
		{
			yield return true;
			
		}
		
		private IEnumerator OnValueChanged__marshrut_neonovaya_viveska(object oldValue, object newValue)
		{
			yield return true;
			
		}
		
		private IEnumerator OnValueChanged__Pifagor_3_treugolnik(object oldValue, object newValue)
		{
			yield return true;
			
		}
		
		private IEnumerator OnValueChanged__Pifagor_7(object oldValue, object newValue)
		{
			yield return true;
			
		}
		
		private IEnumerator OnValueChanged__Pifagor_4_tekst(object oldValue, object newValue)
		{
			yield return true;
			
		}
		
		private IEnumerator OnValueChanged__rezultat(object oldValue, object newValue)
		{
			yield return true;
			
		}
		
		private IEnumerator OnValueChanged__Tekushchee_chislo(object oldValue, object newValue)
		{
			yield return true;
			
		}
		
		private IEnumerator OnValueChanged__dvizhenie_shara_po_tsilindram(object oldValue, object newValue)
		{
			yield return true;
			
		}
		
		private IEnumerator OnValueChanged__Piramida_treugolnik(object oldValue, object newValue)
		{
			yield return true;
			
		}
		
		private IEnumerator OnValueChanged__Tochka_1_neonovaya_4(object oldValue, object newValue)
		{
			yield return true;
			
		}
		
		private IEnumerator OnValueChanged__Spisok_knopok(object oldValue, object newValue)
		{
			yield return true;
			
		}
		
		private IEnumerator OnValueChanged__Pervoe_slagaemoe(object oldValue, object newValue)
		{
			yield return true;
			
		}
		
		private IEnumerator OnValueChanged__Spisok_sluchainikh_tochek_poyavleniya(object oldValue, object newValue)
		{
			yield return true;
			
		}
		
		private IEnumerator OnValueChanged__Kolvo_slagaemikh(object oldValue, object newValue)
		{
			yield return true;
			
		}
		
		private IEnumerator OnValueChanged__Vtoroe_slagaemoe(object oldValue, object newValue)
		{
			yield return true;
			
		}
		
		private IEnumerator OnValueChanged__Tochka_shar_2(object oldValue, object newValue)
		{
			yield return true;
			
		}
		
		private IEnumerator OnValueChanged__Tochka_piramida_2(object oldValue, object newValue)
		{
			yield return true;
			
		}
		
		private IEnumerator OnValueChanged__Tochka_1_neonovaya_1(object oldValue, object newValue)
		{
			yield return true;
			
		}
		
		private IEnumerator OnValueChanged__Tochka_1_neonovaya_2(object oldValue, object newValue)
		{
			yield return true;
			
		}
		
		private IEnumerator OnValueChanged__Tochka_1_neonovaya_3(object oldValue, object newValue)
		{
			yield return true;
			
		}
		
		private IEnumerator OnValueChanged__Treugolnik_1(object oldValue, object newValue)
		{
			yield return true;
			
		}
		
		private IEnumerator OnValueChanged__Treugolnik_2(object oldValue, object newValue)
		{
			yield return true;
			
		}
		
		private IEnumerator OnValueChanged__Treugolnik_3(object oldValue, object newValue)
		{
			yield return true;
			
		}
		
		private IEnumerator OnValueChanged__Spisok_chisel(object oldValue, object newValue)
		{
			yield return true;
			
		}
		
		private IEnumerator OnValueChanged__Tochka_shar_1(object oldValue, object newValue)
		{
			yield return true;
			
		}
		
		private IEnumerator OnValueChanged__Tochka_shar_3(object oldValue, object newValue)
		{
			yield return true;
			
		}
		
		private IEnumerator OnValueChanged__Tochka_shar_4(object oldValue, object newValue)
		{
			yield return true;
			
		}
		
		private IEnumerator OnValueChanged__Tochka_shar_5(object oldValue, object newValue)
		{
			yield return true;
			
		}
		
		private IEnumerator OnValueChanged__Tochka_piramida1(object oldValue, object newValue)
		{
			yield return true;
			
		}
		
		private IEnumerator OnValueChanged__Tochka_piramida3(object oldValue, object newValue)
		{
			yield return true;
			
		}
		
		private IEnumerator OnValueChanged__Tochka_piramida4(object oldValue, object newValue)
		{
			yield return true;
			
		}
		
		private IEnumerator OnValueChanged__Tochka_piramida5(object oldValue, object newValue)
		{
			yield return true;
			
		}
		
		private IEnumerator OnValueChanged__Tochka_piramida6(object oldValue, object newValue)
		{
			yield return true;
			
		}
		
		private IEnumerator OnValueChanged__Tochka_piramida7(object oldValue, object newValue)
		{
			yield return true;
			
		}
		
		private IEnumerator OnValueChanged__Tochka_piramida8(object oldValue, object newValue)
		{
			yield return true;
			
		}
		
		private IEnumerator OnValueChanged__Tochka_piramida9(object oldValue, object newValue)
		{
			yield return true;
			
		}
		
		private IEnumerator OnValueChanged__Tochka_piramida10(object oldValue, object newValue)
		{
			yield return true;
			
		}
		
		private IEnumerator OnValueChanged__c(object oldValue, object newValue)
		{
			yield return true;
			
		}
		
		private IEnumerator OnValueChanged__Spisok_slagaemikh(object oldValue, object newValue)
		{
			yield return true;
			
		}
		
		private IEnumerator OnValueChanged__a(object oldValue, object newValue)
		{
			yield return true;
			
		}
		
		private IEnumerator OnValueChanged__b(object oldValue, object newValue)
		{
			yield return true;
			
		}
		
		/// <summary>
		/// Runs as one sequence: move, pause, then teleport, each step waiting for the one before
		/// it.
		/// </summary>
		private IEnumerator ButtonPressedHandler1(Wrapper sender)
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("RktIt#(.X8y9r{|[9n)f");
			logger.Log("k1J|IBom@zHEw)l.R?{m");
			// Speed 4 is passed as given. Because StartCoroutine is yielded, the pause below
			// starts only after the move toward object 111 completes.
			yield return StartCoroutine(Collection.Get(108).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>().MoveToObjectAtSpeed(Collection.Get(111), 4));
			logger.Log("Wnlt_H3C^(qHtE$!Q=QX");
			// WaitForSecondsRealtime ignores Time.timeScale, so the 3-second pause holds even when
			// scene time is slowed or paused.
			yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(3));
			logger.Log("fRebt%XbA*k=TiNXr;T?");
			// Moves object 108 to object 113 at once, with no travel like the move above.
			Collection.Get(108).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>().TeleportTo(Collection.Get(113));
			BlocklyLogger.ExitScope(logger);
		}
		
	}
}
