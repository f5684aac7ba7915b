/*
 * Coroutine that moves collection object 36 to the fourth neon point at speed 5, then compares the
 * waypoint with several points and moves the object on at speed 20 for each match. Each move is
 * awaited before the next check, so the steps run strictly in order.
 */
using Varwin.Core.Behaviours.ConstructorLib;

namespace Varwin
{
public partial class LogicOfScene15 : SceneLogic
{
private System.Collections.IEnumerator OnPathTargetedMovementFinishedHandler1(int wayPointIndex, dynamic waypoint, Wrapper sender)
				{
					IBlocklyLogger logger = BlocklyLogger.EnterScope("w2E8PXB^L2Vv-Z[l,%HY");
					logger.Log("n~pzxWC$4kSnV!(L:sH8");
					// This move happens whatever the waypoint is.
					yield return StartCoroutine(Collection.Get(36).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(Tochka_1_neonovaya_4.Value, 5));
					logger.Log("yz*R%(K:gMKn_6SqfPyE");
					// Point 3 is tested twice, so a waypoint equal to it yields two moves: to
					// object 43, then to object 39.
					if(VCompare.NotEmpty(VCompare.Equals(waypoint, Tochka_1_neonovaya_3.Value)))
					{
					logger.Log("Rs24.-Mw/Se*M{w:r@V-");
					yield return StartCoroutine(Collection.Get(36).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(Collection.Get(43), 20));
					}
					logger.Log("C29P!st.Z#-QW*FLu`*U");
					// Only the waypoint value picks branches; wayPointIndex and sender are never
					// read.
					if(VCompare.NotEmpty(VCompare.Equals(waypoint, Tochka_1_neonovaya_4.Value)))
					{
					logger.Log("F]ZYs8:lL:H]#[*0kJUZ");
					yield return StartCoroutine(Collection.Get(36).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(Collection.Get(41), 20));
					}
					logger.Log("~ficb=@(.A,~tg`_Kot.");
					if(VCompare.NotEmpty(VCompare.Equals(waypoint, Tochka_1_neonovaya_3.Value)))
					{
					logger.Log("+Q0V.KUtWK}JTGH^*lGM");
					yield return StartCoroutine(Collection.Get(36).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(Collection.Get(39), 20));
					}
					logger.Log("QklvV`,xc!st$MH#qOj=");
					if(VCompare.NotEmpty(VCompare.Equals(waypoint, Tochka_1_neonovaya_2.Value)))
					{
					logger.Log("A*oFe~t^+WOU-nK`ggtw");
					yield return StartCoroutine(Collection.Get(36).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(Collection.Get(37), 20));
					}
					BlocklyLogger.ExitScope(logger);
				}
}
}
