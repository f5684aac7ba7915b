/*
 * Two coroutines on the scene logic poll the shared field tsel once per frame. AimPointerAtTarget
 * runs without end, turning object 58 toward one of four target objects chosen by tsel.Value (1 to
 * 4); other values leave it unchanged that frame. Validate waits until tsel.Value equals 1, then
 * activates object 58 and finishes. Both rely on being started as coroutines so each yield hands
 * control back until the next frame.
 */
using UnityEngine;
using Varwin;
using System;
using System.Collections;
using Varwin.Public;
using Varwin.Core.Behaviours.ConstructorLib;

namespace Varwin
{
    public partial class LogicOfScene12 : SceneLogic
    {
        /// <summary>
        /// The four checks are independent ifs, but since tsel.Value can equal only one number per
        /// frame, at most one rotation runs; for example a value of 3 rotates object 58 toward
        /// object 314.
        /// </summary>
        IEnumerator AimPointerAtTarget()
        {
            var __blocklyLog = BlocklyLogger.EnterScope("(^BiS_bgivxS.Et8*,u/");
            __blocklyLog.Log(".G*O%t$D8c]u+T09|hi3");
            while (true)
            {
                __blocklyLog.Log(",Q2rQO~+{xX@J3FB5E9{");
                if (VCompare.NotEmpty(VCompare.Equals(tsel.Value, 1)))
                {
                    __blocklyLog.Log("^vqT]giv|%hMFY[Fh{=V");
                    Collection.Get(58).GetBehaviour<RotateBehaviour>().RotateToObjectAtAxis(Collection.Get(259),0);
                }
                
                __blocklyLog.Log("1TVHpJcOY4SLR4gx-py=");
                if (VCompare.NotEmpty(VCompare.Equals(tsel.Value, 2)))
                {
                    __blocklyLog.Log("ZZu[P5D:;=zV{rqHI4C,");
                    Collection.Get(58).GetBehaviour<RotateBehaviour>().RotateToObjectAtAxis(Collection.Get(363),0);
                }
                
                __blocklyLog.Log("Z`%?1O?JY5:WloOGha@;");
                if (VCompare.NotEmpty(VCompare.Equals(tsel.Value, 3)))
                {
                    __blocklyLog.Log("IiR9)l#Kq~Whry,PUM00");
                    Collection.Get(58).GetBehaviour<RotateBehaviour>().RotateToObjectAtAxis(Collection.Get(314),0);
                }
                
                __blocklyLog.Log("Bm{:b@mMbdr{n:a48QGI");
                if (VCompare.NotEmpty(VCompare.Equals(tsel.Value, 4)))
                {
                    __blocklyLog.Log("F6u97B(p6W)kiI,aqu!b");
                    Collection.Get(58).GetBehaviour<RotateBehaviour>().RotateToObjectAtAxis(Collection.Get(370),0);
                }
                
                // Yielding null resumes on the next frame; without it the infinite loop would
                // never return control and would block the frame.
                yield return null;
            }
        }

        /// <summary>
        /// Polls every frame and stops after the first frame in which tsel.Value equals 1, so the
        /// activation happens once.
        /// </summary>
        IEnumerator Validate()
        {
            {
                var __blocklyLog = BlocklyLogger.EnterScope("7Q{d[}k(%*kh|`(NxIMO");
                __blocklyLog.Log(")I(p$J]libJ|#MuME)|J");
                while (true)
                {
                    __blocklyLog.Log("}Un+T17,A3(z|?iiIGjo");
                    if (VCompare.NotEmpty(VCompare.Equals(tsel.Value, 1)))
                    {
                        __blocklyLog.Log("gyaC_z=V4A}w0~mDvf@G");
                        Collection.Get(58).Activate();
                        __blocklyLog.Log("}Q_2DVq{TnASj%_oiZi(");
                        // The scope is closed here because yield break ends the coroutine and this
                        // is its only exit.
                        BlocklyLogger.ExitScope(__blocklyLog);
                        yield break;
                    }
                    
                    yield return null;
                }
            }
        }
    }
}
