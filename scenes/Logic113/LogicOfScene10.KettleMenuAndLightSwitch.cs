/*
 * Three coroutine handlers respond to object-use events in the scene. One plays object 157 for 15
 * seconds and uses the field chainik as a busy flag. Another activates seven scene objects. The
 * third toggles a directional light and the label of object 143, with vklvikl holding the on/off
 * state.
 */
using System;
using System.Linq;
using System.Collections;
using UnityEngine;
using Varwin.Core.Behaviours;
using Varwin.Types;

namespace Varwin
{
	public partial class LogicOfScene10 : SceneLogic
	{
		private IEnumerator OnObjectUsedHandler3(object hand, Wrapper sender)
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("`(Z;-+;iQQa6.!*}}@JQ");
			logger.Log("+bS6P(nzf=ZxfX-avniX");
			// Only a zero counter starts playback, so uses during the 15-second run are ignored
			// until the counter drops back.
			if ((VCompare.NotEmpty(VCompare.Equals(0, chainik.Value)))) {
				logger.Log("g-B+9vd8Q~-I8GLYpYU}");
				chainik.Value = VMath.Sum(chainik.Value, 1);
				logger.Log("~{E.IeS#x/fp=::?M7ft");
				(Collection.Get(157)).Play();
				logger.Log("3Bh[*=QQoeW{/q)DqhgB");
				// Real-time seconds ignore Time.timeScale, so a paused or slowed scene still
				// releases the flag after 15 seconds.
				yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(15));
				logger.Log(";Aiu10!OFfN{6]0/{+%D");
				// Subtracting one undoes the earlier increment, so the counter returns to 0 and
				// the next use can play again.
				chainik.Value = VMath.Sum(chainik.Value, -1);
			}
			BlocklyLogger.ExitScope(logger);
		}
		private IEnumerator OnObjectUsedHandler4(object hand, Wrapper sender)
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("QFlQG-vTl%RySXyFcB)A");
			logger.Log("bxhBclDqhBzo/hLJCD92");
			(Collection.Get(147)).Activate();
			logger.Log("77J_8%/:9`e^bA2w}[i%");
			(Collection.Get(143)).Activate();
			logger.Log("9F)HeBb9s[WXz`64OKu$");
			(Collection.Get(145)).Activate();
			logger.Log("7sE^cuw07`8*H]?;6tpK");
			(Collection.Get(149)).Activate();
			logger.Log(".PRD~cY[.swx]gKQHR)G");
			(Collection.Get(151)).Activate();
			logger.Log("PX4?I_jK$4MWfbe{]]Z`");
			(Collection.Get(153)).Activate();
			logger.Log("@F#C9$^dmb,`fO@zu@8C");
			(Collection.Get(159)).Activate();
			BlocklyLogger.ExitScope(logger);
			yield break;
		}
		private IEnumerator OnObjectUsedHandler5(object hand, Wrapper sender)
		{
			IBlocklyLogger logger = BlocklyLogger.EnterScope("iCajd_cnD@q!7X0ClZmW");
			logger.Log("lr.pUVEK%wyL8Q[9nK2V");
			// Any nonzero value counts as on; for example, 2 turns the light off by setting the
			// range to 0 and the label to the switch-on text.
			if ((VCompare.NotEmpty(VCompare.NotEquals(vklvikl.Value, 0)))) {
				logger.Log("9+))^aTd0CR7ZQ(@82bV");
				vklvikl.Value = 0;
				logger.Log("8*gl4DO`;V0hZ7Np+Wm3");
				(Collection.Get(143)).SetTextBlockly("Включить свет");
				logger.Log("ml]zCw()cUThHY0N$w(S");
				(Collection.Get("Varwin.Types.VDirectionalLight_5fbef84b1dea4711a634092a16246570.VDirectionalLightWrapper")).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.LightBehaviour>().ChangeRange(0);
			}
			else {
				if ((VCompare.NotEmpty(VCompare.Equals(vklvikl.Value, 0)))) {
					logger.Log("DmItvBMIF!VA+prLZ1Gv");
					// Going from 0 stores 2, which the first branch later reads as on, and widens
					// the light range to 50.
					vklvikl.Value = 2;
					logger.Log("gpK51K2/Zld,;jfUn9s5");
					(Collection.Get(143)).SetTextBlockly("Выключить свет");
					logger.Log("O#MRC*2LmTGXUhY2/zlO");
					(Collection.Get("Varwin.Types.VDirectionalLight_5fbef84b1dea4711a634092a16246570.VDirectionalLightWrapper")).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.LightBehaviour>().ChangeRange(50);
				}
			}
			BlocklyLogger.ExitScope(logger);
			yield break;
		}
	}
}
