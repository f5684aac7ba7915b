/*
 * Runs an endless coroutine that moves the object fetched from the scene collection under key 202
 * through ten other collection objects in a fixed order, then starts over. Each leg is started
 * with StartCoroutine and awaited, so a move finishes before the next begins. A log entry is
 * written through one logger scope before each leg.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Varwin;
using Varwin.Core.Behaviours.ConstructorLib;
using Varwin.Types;

namespace Varwin
{
    public partial class LogicOfScene15 : SceneLogic
    {
        IEnumerator PatrolRoute()
        {
            BlocklyLogger logger = BlocklyLogger.EnterScope("6QG|Fa~pbg-xiKrp=u+G");
            logger.Log("Dc4=4#FXUI76TBf.?*4i");
            // The loop has no exit condition, so the route repeats until the coroutine is stopped
            // from outside.
            while (true)
            {
                logger.Log("fmveb(1NZLcAHiJBXY(6");
                // The cast to dynamic resolves MoveToObjectAtSpeed at run time, so a missing or
                // mismatched method fails here while the scene runs, not at compile time. The legs
                // go to keys 203, 205, and so on up to 221, each at speed 1.
                yield return StartCoroutine(((dynamic)this.Collection.Get(202).GetBehaviour<MotionBehaviour>()).MoveToObjectAtSpeed(this.Collection.Get(203), 1));
                logger.Log(",]#Wk]FZpx~(83z+MLmJ");
                yield return StartCoroutine(((dynamic)this.Collection.Get(202).GetBehaviour<MotionBehaviour>()).MoveToObjectAtSpeed(this.Collection.Get(205), 1));
                logger.Log("0Pz^I_6|g|4{yWj.{$J*");
                yield return StartCoroutine(((dynamic)this.Collection.Get(202).GetBehaviour<MotionBehaviour>()).MoveToObjectAtSpeed(this.Collection.Get(207), 1));
                logger.Log("(09Gt9=eY?tz:qDsY%$_");
                yield return StartCoroutine(((dynamic)this.Collection.Get(202).GetBehaviour<MotionBehaviour>()).MoveToObjectAtSpeed(this.Collection.Get(209), 1));
                logger.Log("7lgA8UDSl+umVc.Hg=(4");
                yield return StartCoroutine(((dynamic)this.Collection.Get(202).GetBehaviour<MotionBehaviour>()).MoveToObjectAtSpeed(this.Collection.Get(211), 1));
                logger.Log("s,J*-M6Y5~$7sQI*W5DY");
                yield return StartCoroutine(((dynamic)this.Collection.Get(202).GetBehaviour<MotionBehaviour>()).MoveToObjectAtSpeed(this.Collection.Get(213), 1));
                logger.Log("WyiMBe`s4|6Zw^4;aXg%");
                yield return StartCoroutine(((dynamic)this.Collection.Get(202).GetBehaviour<MotionBehaviour>()).MoveToObjectAtSpeed(this.Collection.Get(215), 1));
                logger.Log("7F~Tzo(-}La$JV}?Z_:W");
                yield return StartCoroutine(((dynamic)this.Collection.Get(202).GetBehaviour<MotionBehaviour>()).MoveToObjectAtSpeed(this.Collection.Get(217), 1));
                logger.Log("-ua_9P8eO72t+@=tIqTy");
                yield return StartCoroutine(((dynamic)this.Collection.Get(202).GetBehaviour<MotionBehaviour>()).MoveToObjectAtSpeed(this.Collection.Get(219), 1));
                logger.Log("DcNV8$MYwlqDR0o#`Hef");
                yield return StartCoroutine(((dynamic)this.Collection.Get(202).GetBehaviour<MotionBehaviour>()).MoveToObjectAtSpeed(this.Collection.Get(221), 1));
                // Waits one frame at the end of each lap, after the leg to object 221, before the
                // route starts again from object 203.
                yield return null;
            }
        }
    }
}
