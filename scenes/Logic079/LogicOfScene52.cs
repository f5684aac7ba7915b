/*
 * Keeps scene state in LogicVariable fields, pairs each field with a change handler that only
 * yields once, and reacts to zone entries through two coroutines. Each zone coroutine checks
 * whether the zone target is one specific collection object, 83 or 85. On a match it waits for a
 * forced left-hand drop for object 2, writes a success message to text object 103, recolors the
 * target and sets object 105 or 106 moving along Y. On a mismatch it writes a retry message and
 * recolors an object. Both coroutines open a logger scope on entry and close it at the end.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using Varwin;
using Varwin.Public;
using Varwin.Core.Behaviours;
using Varwin.Core.Behaviours.ConstructorLib;
using UnityEngine;

namespace Varwin
{
	public partial class LogicOfScene52 : SceneLogic
	{
		//local
		private LogicVariable rezultat_myachei;
		private LogicVariable labirint;
		private LogicVariable informatsiya1;
		private LogicVariable informatsiya_reshenie;
		private LogicVariable informatsiya_2;
		private LogicVariable Erika;
		private LogicVariable tochka2;
		private LogicVariable Taimer_test;
		private LogicVariable tochka1;
		private LogicVariable tochka3;
		private LogicVariable tochka4;
		private LogicVariable tochka5;
		private LogicVariable tochka6;
		private LogicVariable tochka7;
		private LogicVariable tochka8;
		private LogicVariable Taimer_zapushchen;
		private LogicVariable otvet_1;
		private LogicVariable kolichestvo_vernikh_otvetov;
		private LogicVariable otvet_3;
		private LogicVariable otvet_2;
		private LogicVariable otvet_4;
		private LogicVariable otvet_5;
		private LogicVariable Vremya_testa;

        //local variables changed handling
        private IEnumerator OnValueChanged__rezultat_myachei(object oldValue, object newValue)
        {
            // All of the change handlers have this same body: a single yield of true and nothing
            // else, so a change to any of these variables triggers no scene reaction here.
            yield return true;
        }
        private IEnumerator OnValueChanged__labirint(object oldValue, object newValue)
        {
            yield return true;
        }
        private IEnumerator OnValueChanged__informatsiya1(object oldValue, object newValue)
        {
            yield return true;
        }
        private IEnumerator OnValueChanged__informatsiya_reshenie(object oldValue, object newValue)
        {
            yield return true;
        }
        private IEnumerator OnValueChanged__informatsiya_2(object oldValue, object newValue)
        {
            yield return true;
        }
        private IEnumerator OnValueChanged__Erika(object oldValue, object newValue)
        {
            yield return true;
        }
        private IEnumerator OnValueChanged__tochka2(object oldValue, object newValue)
        {
            yield return true;
        }
        private IEnumerator OnValueChanged__Taimer_test(object oldValue, object newValue)
        {
            yield return true;
        }
        private IEnumerator OnValueChanged__tochka1(object oldValue, object newValue)
        {
            yield return true;
        }
        private IEnumerator OnValueChanged__tochka3(object oldValue, object newValue)
        {
            yield return true;
        }
        private IEnumerator OnValueChanged__tochka4(object oldValue, object newValue)
        {
            yield return true;
        }
        private IEnumerator OnValueChanged__tochka5(object oldValue, object newValue)
        {
            yield return true;
        }
        private IEnumerator OnValueChanged__tochka6(object oldValue, object newValue)
        {
            yield return true;
        }
        private IEnumerator OnValueChanged__tochka7(object oldValue, object newValue)
        {
            yield return true;
        }
        private IEnumerator OnValueChanged__tochka8(object oldValue, object newValue)
        {
            yield return true;
        }
        private IEnumerator OnValueChanged__Taimer_zapushchen(object oldValue, object newValue)
        {
            yield return true;
        }
        private IEnumerator OnValueChanged__otvet_1(object oldValue, object newValue)
        {
            yield return true;
        }
        private IEnumerator OnValueChanged__kolichestvo_vernikh_otvetov(object oldValue, object newValue)
        {
            yield return true;
        }
        private IEnumerator OnValueChanged__otvet_3(object oldValue, object newValue)
        {
            yield return true;
        }
        private IEnumerator OnValueChanged__otvet_2(object oldValue, object newValue)
        {
            yield return true;
        }
        private IEnumerator OnValueChanged__otvet_4(object oldValue, object newValue)
        {
            yield return true;
        }
        private IEnumerator OnValueChanged__otvet_5(object oldValue, object newValue)
        {
            yield return true;
        }
        private IEnumerator OnValueChanged__Vremya_testa(object oldValue, object newValue)
        {
            yield return true;
        }


		/// <summary>
		/// The zone target is compared by identity with collection object 83; the sender argument
		/// is not read.
		/// </summary>
		private IEnumerator Zone_0_ObjectEnteredHandler1(Wrapper zoneTarget, Wrapper sender)
		{
			var logger = BlocklyLogger.EnterScope("1l/kh~$M|/cgC|JG2SVE");
			logger.Log("M.~{n*m!3S{fZatZo+9q");
			// The second branch tests the inverse comparison rather than using a plain else. If
			// neither result counts as non-empty, no branch runs and the handler goes straight to
			// closing the logger scope.
			if (VCompare.NotEmpty(VCompare.Equals(zoneTarget, Collection.Get(83))))
			{
				logger.Log("!gB,^oKVmY|/}}]wfA6q");
				// The drop coroutine is yielded on, so the message, color change and motion below
				// start only after it completes.
				yield return StartCoroutine(ForceDropObjectInLeftHand((Collection.Get(2))));
				logger.Log("A3LX(~Py$*p[RVPXl)=q");
				SetTextBlockly((Collection.Get(103)), "Молодец! Благодарю!");
				logger.Log("Czpue5hjueck9$(;9F=C");
				// Colors are RGBA floats in the 0 to 1 range, and every color in this file uses
				// alpha 0.73.
				ChangeObjectColor(((Collection.Get(83))).GetBehaviour<VisualizationBehaviour>(), new UnityEngine.Color(0.07f, 0.84f, 0.79f, 0.73f));
				logger.Log(",wOo2^G?k24+q!{yl2~z");
				// The axis motion runs at speed 4. The call is not yielded on, so the handler
				// moves straight on to closing the logger scope.
				MoveByAxisWithSpeed((((Collection.Get(105))).GetBehaviour<MotionBehaviour>()), MotionBehaviour.Axis.Y, 4);
			}
			else if (VCompare.NotEmpty(VCompare.NotEquals(zoneTarget, Collection.Get(83))))
			{
				logger.Log("fPG]7m,mC!HJ0(MXh:4|");
				// Nothing is dropped or moved on a mismatch; only the text and a color change.
				SetTextBlockly((Collection.Get(103)), "Попробуй еще раз!");
				logger.Log("6hX;7Vnyrwfd62~dTgEU");
				ChangeObjectColor(((Collection.Get(85))).GetBehaviour<VisualizationBehaviour>(), new UnityEngine.Color(0.99f, 0.1f, 0.87f, 0.73f));
			}
			// The scope closes only if the coroutine runs to its end. If it is stopped while
			// waiting on the drop, this line is never reached.
			BlocklyLogger.ExitScope(logger);
		}

		/// <summary>
		/// Follows the same steps as the first handler, with object 85 as the expected target,
		/// object 106 as the object that moves and different message text.
		/// </summary>
		private IEnumerator Zone_0_ObjectEnteredHandler2(Wrapper zoneTarget, Wrapper sender)
		{
			var logger = BlocklyLogger.EnterScope("on7=9c,s^RoP1TpDRmY}");
			logger.Log("Q.jm}iX4WrZd}jR[?:$u");
			if (VCompare.NotEmpty(VCompare.Equals(zoneTarget, Collection.Get(85))))
			{
				logger.Log("xU]FR(F-fH0OB!}~s9W3");
				// As in the first handler, the left-hand drop for object 2 must finish before any
				// feedback is shown.
				yield return StartCoroutine(ForceDropObjectInLeftHand((Collection.Get(2))));
				logger.Log("fp,;+Tcwx@0B0sPhu315");
				SetTextBlockly((Collection.Get(103)), "Ты молодец! Спасибо!");
				logger.Log("T[aK+ifM[RYV2yhFd=mD");
				ChangeObjectColor(((Collection.Get(85))).GetBehaviour<VisualizationBehaviour>(), new UnityEngine.Color(0.1f, 0.99f, 0.22f, 0.73f));
				logger.Log("820A/2;g@9Q,h:?OWQe~");
				// Uses the same Y axis and speed 4 as the first handler, but moves object 106
				// instead of 105.
				MoveByAxisWithSpeed((((Collection.Get(106))).GetBehaviour<MotionBehaviour>()), MotionBehaviour.Axis.Y, 4);
			}
			else if (VCompare.NotEmpty(VCompare.NotEquals(zoneTarget, Collection.Get(85))))
			{
				logger.Log("L*CT1PT/E6Z_mq^Snzo]");
				// Text object 103 is shared by both handlers, so whichever handler runs last
				// decides the message shown.
				SetTextBlockly((Collection.Get(103)), "Давай еще раз!");
				logger.Log("#@lhp=Y`6m,UM(ezZ,N6");
				ChangeObjectColor(((Collection.Get(83))).GetBehaviour<VisualizationBehaviour>(), new UnityEngine.Color(0.84f, 0.06f, 0.32f, 0.73f));
			}
			BlocklyLogger.ExitScope(logger);
		}
	}
}
