/*
 * Once per frame, checks whether object 11 is inactive; if so, after one real-time second it
 * switches object 73 on, aims it at object 11, moves object 11 to a random point from
 * tochkiRaspolozheniyaMoneti and reactivates it.
 */
using System.Collections;
using System.Collections.Generic;
using Varwin;
using Varwin.Public;
using Varwin.Data.ServerData;
using Varwin.Data;
using UnityEngine;

namespace Varwin
{
    public partial class LogicOfScene6 : SceneLogic
    {
        private IEnumerator _VObjectFixedUpdateCoroutine(PropertyObject item)
        {
            var logger = BlocklyLogger.EnterScope("Ms.xQd:wKDS=r?n2(W2,");
            logger.Log("mZkhdIVO+#}S+k8VKIxu");
            while (true)
            {
                logger.Log("BPy37A9r]RW[WlBvua}*");
                if (VCompare.NotEmpty(Collection.Get(11).IsInactive()))
                {
                    logger.Log("+U]*|jvntj8blumXhK=v");
                    // Real-time wait ignores Time.timeScale, so the delay holds even when time is
                    // slowed or paused.
                    yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(1));
                    logger.Log(":SRU:]PPz}%GLyCQpG48");
                    ((dynamic) Collection.Get(73)).TurnOn();
                    logger.Log("8YO?9:W#Z;$B`w7_bq,G");
                    ((dynamic) Collection.Get(73)).SetTarget(Collection.Get(11));
                    logger.Log("W6e^8;iU*dSzN;Dutd7o");
                    // Subtracting 1 turns the random pick starting at 1 into a zero-based list
                    // index.
                    Collection.Get(11).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>().SetPosition(
                        VList.GetItem(tochkiRaspolozheniyaMoneti.Value, VMath.RandomInt(1, 10) - 1,
                        false).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>().Position);
                    logger.Log("1-$n-pu,|LYCd$0K1}%2");
                    // Activating last makes the inactive check fail next frame, so each
                    // deactivation respawns once.
                    Collection.Get(11).Activate();
                }

                // Yielding null resumes next frame, so the loop never blocks.
                yield return null;
            }
        }
    }
}
