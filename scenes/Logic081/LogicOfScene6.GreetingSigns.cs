/*
 * Steps one display object, fetched from Collection by key 209, through greeting texts, one text
 * per run of this coroutine. While OcheryodnostTablichek is below 6, it blocks interaction, blanks
 * and shrinks the display, loads the next text from tekstTablichek, then grows it back with an
 * overshoot, re-enables interaction and advances both counters. Otherwise it shrinks the display
 * and deactivates it. Each awaited StartCoroutine finishes before the next step begins.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Varwin.Core.Behaviours.ConstructorLib;
using Varwin.PublicAPI;

namespace Varwin
{
	public partial class LogicOfScene6 : SceneLogic
	{
		private IEnumerator PokazatDispleiPrivetstviya()
		{
			var logger = BlocklyLogger.EnterScope("8WbH*d`M/jME|XaxtBz)");
			//  pokazat displei s privetstviya, poka oni ne pokarnetyut
			logger.Log("w8*H5Z3c{)`R/=dxt8Bw");
			if (VCompare.NotEmpty(VCompare.Less(OcheryodnostTablichek.Value, 6)))
			{
				logger.Log("o}at(uLX2gX;]-~7908E");
				// Interaction stays off while the display animates and changes text, and is
				// switched back on once it settles.
				Collection.Get(209).GetBehaviour<InteractionBehaviour>().UsingSetter = InteractionBehaviour.Using.Off;
				logger.Log("Kc;]WzpYLN15]F;u$LcX");
				//   vyvesti tekst na displei Tekst:
				//   ( ничего не пишем, он не нужен)
				yield return StartCoroutine(Collection.Get(209).Text(""));
				logger.Log("9M.CV{=97`Q!#LjV9Qx[");
				//   skryt displei
				yield return StartCoroutine(Collection.Get(209).GetBehaviour<ScaleBehaviour>().ScaleUpToForTime(DynamicCast.ConvertToVector3(0.1, 0.1, 0.1), 0.2f));
				logger.Log("#xHF5`aNhTfB,T4Sz`w$");
				//   pokazat tekst Privetstvuyu
				yield return StartCoroutine(Collection.Get(209).Text(VList.GetItem(tekstTablichek.Value, OcheryodnostTekstaTablichek.Value - 1, false)));
				logger.Log("-_CW#?KBK|gd~u#]GEO/");
				//   pokazat displei , osdat'sa vklyuchennym poka ne poydut v front deuatelnostu i ne uznaut tekst
				yield return StartCoroutine(Collection.Get(209).GetBehaviour<ScaleBehaviour>().ScaleUpToForTime(DynamicCast.ConvertToVector3(1.2, 1.2, 1.2), 0.4f));
				logger.Log("!?B4@!8|^Uah62Al;;8h");
				yield return StartCoroutine(Collection.Get(209).GetBehaviour<ScaleBehaviour>().ScaleUpToForTime(DynamicCast.ConvertToVector3(1, 1, 1), 0.2f));
				logger.Log("8r#w0I8$8i,*4e0I0|al");
				Collection.Get(209).GetBehaviour<InteractionBehaviour>().UsingSetter = InteractionBehaviour.Using.On;
				logger.Log("~guDv%%ZZEiCrp1+(.pz");
				//   uvelichit ocheryodnostTablichek na 1
				OcheryodnostTablichek.Value = VMath.Sum(OcheryodnostTablichek.Value, 1);
				logger.Log("b5yc!i+_Z$y*l|N.J%Az");
				//   uvelichit ocheryodnostTekstaTablichek na 1
				OcheryodnostTekstaTablichek.Value = VMath.Sum(OcheryodnostTekstaTablichek.Value, 1);
			}
			else
			{
				//  else
				logger.Log("cjOK~|8pMFQTxnLxT;I^");
				//   skryt displei
				yield return StartCoroutine(Collection.Get(209).GetBehaviour<ScaleBehaviour>().ScaleUpToForTime(DynamicCast.ConvertToVector3(0.1, 0.1, 0.1), 0.4f));
				logger.Log("YoH:G2VF$ynQ)Qu@-Mp-");
				Collection.Get(209).Deactivate();
			}

			// The logger scope closes here for both branches.
			BlocklyLogger.ExitScope(logger);
			yield return null;
		}
	}
}
