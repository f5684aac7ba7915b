/*
 * An endless coroutine checks every frame whether mozhno equals 1, collection object 68 contains
 * object 63 and punkt equals 5. When all three hold, it waits two real-time seconds and then
 * deactivates object 63.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Varwin;


namespace Varwin
{
    public partial class LogicOfScene12 : SceneLogic
    {
        public IEnumerator<object> HideWaypoint63()
        {
            IBlocklyLogger __logger;
            __logger = BlocklyLogger.EnterScope("8}9bXx8F6iqp/D^7M7oy");
            __logger.Log("NXp:Ik,RTHwddEh%?L7}");
            while (true)
            {
                __logger.Log("XQ{dT*ap2FU(GC]t96=E");
                if (VCompare.NotEmpty(VCompare.Equals(this.mozhno.Value, 1)))
                {
                    __logger.Log("9I$]tivr)/+6kMjg)uX!");
                    if (VCompare.NotEmpty(((dynamic)this.Collection.Get(68)).IsContainObject(this.Collection.Get(63))))
                    {
                        __logger.Log("TA0%E8@ov%DIwPpz-fKn");
                        if (VCompare.NotEmpty(VCompare.Equals(this.punkt.Value, 5)))
                        {
                            __logger.Log("^3}k/#ZSdCpx%Q52pvwp");
                            // WaitForSecondsRealtime ignores Time.timeScale, so the two-second
                            // delay also runs while the game is paused or slowed.
                            yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(2));
                            __logger.Log("=:`Qwk+-fXUUaBFHfz]p");
                            this.Collection.Get(63).Deactivate();
                        }
                    }
                }
                // Yielding null resumes the loop on the next frame, so the endless loop never
                // blocks the frame.
                yield return null;
            }
        }
    }}
