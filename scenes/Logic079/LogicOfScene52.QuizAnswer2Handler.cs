/*
 * Coroutine that, when an object is used, compares the question-two text with otvet_1 to otvet_3,
 * writes a verdict to object 193, then fills objects 179, 180, 182 and 184 with question three and
 * its choices.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Varwin;

namespace Varwin
{
	public partial class LogicOfScene52 : SceneLogic
	{
		private IEnumerator OnObjectUsedHandler4 ( dynamic hand , Wrapper sender ) {
			IBlocklyLogger logger = BlocklyLogger.EnterScope("244445");
			logger.Log("3839");
			// The otvet_3 match is tested first; otvet_1 and otvet_2 are checked only when it
			// fails.
			if (@VCompare.NotEmpty(@VCompare.Equals("Вопрос 2. Была ли семья у Пифагора?", otvet_3.Value))) {
			logger.Log("3842");
			Collection.Get(193).SetTextBlockly("хорошо");
			
			}
			else {
			if (@VCompare.NotEmpty(@VCompare.NotEmpty(@VCompare.Equals("Вопрос 2. Была ли семья у Пифагора?", otvet_1.Value)) || @VCompare.NotEmpty(@VCompare.Equals("Вопрос 2. Была ли семья у Пифагора?", otvet_2.Value)))) {
			logger.Log("3849");
			Collection.Get(193).SetTextBlockly("начни заново");
			
			}}
			logger.Log("3852");
			Collection.Get(193).SetTextBlockly("хорошо");
			logger.Log("3854");
			Collection.Get(179).SetTextBlockly("Вопрос 3. Найдите гипотенузу прямоугольного треугольника, катеты которого равны 8 и 15 ");
			logger.Log("3856");
			Collection.Get(180).SetTextBlockly("16");
			logger.Log("3858");
			Collection.Get(182).SetTextBlockly("17");
			logger.Log("3860");
			Collection.Get(184).SetTextBlockly("18");

			// Closes the scope opened on entry before the coroutine ends.
			BlocklyLogger.ExitScope(logger);
			yield break;
		}

	}
}
