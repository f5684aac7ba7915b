/*
 * Applies lamp 177's light intensity and colour from the values of vklvikl and svet in one
 * coroutine step, with the changes logged inside a logger scope that is opened at the start and
 * closed before the yield.
 */
using System.Collections;
using UnityEngine;
using Varwin;

namespace Varwin
{
public partial class LogicOfScene10 : Varwin.SceneLogic
{
/// <summary>
/// The arguments first and second are never read. vklvikl values 0, 1, 2 and 3 set intensity to 0,
/// 0.5, 1 and 2; any other value leaves it unchanged. svet values 1, 2 and 3 independently pick
/// white, amber (1, 0.71, 0.08) or cyan (0.08, 0.81, 1); any other value keeps the current colour.
/// </summary>
private IEnumerator CollisionHandler1(dynamic first, dynamic second)
{IBlocklyLogger __logger = BlocklyLogger.EnterScope("G|T][eYovVo1fpK1;ioF"); __logger.Log("0y%xQ%[nP(0xD@4#Pm5h"); __logger.Log("m7.CV#b2J.htxsQibZZS"); if (VCompare.NotEmpty(VCompare.Equals(0, vklvikl.Value))) {__logger.Log("A);%DqMADAwW%atI:iO)"); Collection.Get(177).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.LightBehaviour>().ChangeIntensity(0); } else {if (VCompare.NotEmpty(VCompare.Equals(1, vklvikl.Value))) {__logger.Log("hyh8Hj9N+x[*71RU3fsH"); Collection.Get(177).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.LightBehaviour>().ChangeIntensity(0.5f); } else {if (VCompare.NotEmpty(VCompare.Equals(2, vklvikl.Value))) {__logger.Log("vdE]Q?e5MkJ)/!D+Sm;`"); Collection.Get(177).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.LightBehaviour>().ChangeIntensity(1); } else {if (VCompare.NotEmpty(VCompare.Equals(3, vklvikl.Value))) {__logger.Log("`@mUc:t_h)3*fu2EDKSP"); Collection.Get(177).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.LightBehaviour>().ChangeIntensity(2); }
}
} }__logger.Log("KwsPM:0G2FI8tPO|h}^3"); if (VCompare.NotEmpty(VCompare.Equals(1, svet.Value))) {__logger.Log("[Azo)3o*O!t)Ht+F!CEA"); Collection.Get(177).ColorBlockly = new Color(1f,1f,1f,1f); } else {if (VCompare.NotEmpty(VCompare.Equals(2, svet.Value))) {__logger.Log("@Z-fz-8=R4wC_^(i_P0z"); Collection.Get(177).ColorBlockly = new Color(1f,0.71f,0.08f,1f); } else {if (VCompare.NotEmpty(VCompare.Equals(3, svet.Value))) {__logger.Log("**P%dV`j}.%!%j^xS?13"); Collection.Get(177).ColorBlockly = new Color(0.08f,0.81f,1f,1f); }
}
}BlocklyLogger.ExitScope(__logger);
// All changes happen on the first MoveNext, before this single yield.
yield return true;}
}
}
