/*
 * Part of the partial scene-logic class: nine LogicVariable fields, each paired by name suffix
 * with an OnValueChanged__ coroutine that takes the old and new values and yields true once before
 * it ends. The code shown sets no field and calls no handler, so the caller that supplies values
 * to the handlers is outside this file.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



namespace Varwin
{
	
	public partial class LogicOfScene10 : SceneLogic
	{
		/// <summary>
		/// Each field has a same-suffixed OnValueChanged__ method below.
		/// </summary>
		private LogicVariable pilesos;
		private LogicVariable svet;
		private LogicVariable asistent;
		private LogicVariable temperatura;
		private LogicVariable syuzhet;
		private LogicVariable gaz;
		private LogicVariable chainik;
		private LogicVariable vklvikl;
		private LogicVariable random;
		

		/// <summary>
		/// Produces one step: MoveNext returns true with Current set to true, and the next MoveNext
		/// returns false.
		/// </summary>
		private IEnumerator OnValueChanged__pilesos(object oldValue, object newValue)
		{
			yield return true;
		}
		
		private IEnumerator OnValueChanged__svet(object oldValue, object newValue)
		{
			yield return true;
		}
		
		private IEnumerator OnValueChanged__asistent(object oldValue, object newValue)
		{
			yield return true;
		}
		
		private IEnumerator OnValueChanged__temperatura(object oldValue, object newValue)
		{
			yield return true;
		}
		
		private IEnumerator OnValueChanged__syuzhet(object oldValue, object newValue)
		{
			yield return true;
		}
		
		private IEnumerator OnValueChanged__gaz(object oldValue, object newValue)
		{
			yield return true;
		}
		
		private IEnumerator OnValueChanged__chainik(object oldValue, object newValue)
		{
			yield return true;
		}
		
		private IEnumerator OnValueChanged__vklvikl(object oldValue, object newValue)
		{
			yield return true;
		}
		
		/// <summary>
		/// Follows the same one-step pattern as the other handlers.
		/// </summary>
		private IEnumerator OnValueChanged__random(object oldValue, object newValue)
		{
			yield return true;
		}
	}
}
