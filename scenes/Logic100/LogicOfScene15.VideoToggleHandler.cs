/*
 * Toggles playback of object 121, pausing it when VCompare.NotEmpty accepts its IsPlaying result
 * and otherwise loading and playing it, within a logger scope.
 */
using System;
namespace Varwin
{
public partial class LogicOfScene15 : SceneLogic
{
	private System.Collections.IEnumerator OnObjectUsedHandler10(System.Object hand, Wrapper sender)
	{
		IBlocklyLogger logger = Varwin.BlocklyLogger.EnterScope("eckNXa%g*VLxu{uZw#pN");
		logger.Log(":0AM1p(mD)x(*E.bgW[^");
		if (Varwin.VCompare.NotEmpty(Collection.Get(121).IsPlaying()))
		{
			logger.Log("~yIHEXA=wg}UjK,B0Y31");
			yield return StartCoroutine(Collection.Get(121).Pause());
		}
		else
		{
			logger.Log("o.wKKgjr6IQU*+AYs;N9");
			yield return StartCoroutine(Collection.Get(121).LoadAndPlay());
		}

		// Runs only after whichever coroutine was started has finished, then closes the scope
		// opened at entry.
		BlocklyLogger.ExitScope(logger);
	}

};
};
