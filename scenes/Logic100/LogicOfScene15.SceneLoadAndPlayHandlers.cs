/*
 * Coroutine handlers react to objects being used and to a button being released. Each one opens a
 * logger scope, logs a message before each step, acts on scene objects fetched from Collection by
 * integer id, and closes the scope. Steps that are yielded through StartCoroutine finish before
 * the next step starts, so the order of movements and playback is kept.
 */
using System.Collections;
using UnityEngine;
using Varwin.Core.Behaviours.ConstructorLib;

namespace Varwin
{
    public partial class LogicOfScene15 : SceneLogic
    {
        /// <summary>
        /// Activates object 227 and waits for its Press coroutine to finish. It then waits one more
        /// frame and loads another scene by its identifier.
        /// </summary>
        private IEnumerator OnObjectUsedHandler12(object hand, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("Aj/pV/549b!/h`/|andP");
            logger.Log("Jitns@urRl5z~8JYHd:{");
            Collection.Get(227).Activate();
            logger.Log("IQ-rR1U_mR^LYA$8e|Hn");
            // The dynamic cast lets Press be bound at runtime, so a member that does not resolve
            // fails only when this line runs.
            yield return StartCoroutine(((dynamic)Collection.Get(227)).Press());
            logger.Log("FKq!TcyJWmu`S!hk#w3D");
            yield return null;

            Scene.Load("eca4a04e-e0f8-4a00-89db-405250568b0f");
            BlocklyLogger.ExitScope(logger);
        }

        /// <summary>
        /// LoadVideo is called without waiting. LoadAndPlay is then awaited, so the scope closes
        /// only after that coroutine ends.
        /// </summary>
        private IEnumerator OnObjectUsedHandler13(object hand, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("x0(khKX-`8{%r7psHR:?");
            logger.Log("MRjrjpcu,4]h_Z1JOcYc");
            ((dynamic)Collection.Get(245)).LoadVideo();
            logger.Log("C/kqVOW#yawMU`v9$rk`");
            yield return StartCoroutine(((dynamic)Collection.Get(245)).LoadAndPlay());
            BlocklyLogger.ExitScope(logger);
        }

        /// <summary>
        /// Same load-then-play sequence as the previous handler, applied to object 248.
        /// </summary>
        private IEnumerator OnObjectUsedHandler14(object hand, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("~:v9kL|#G+lb{Y._5z?U");
            logger.Log("J4TKw8huTdERoFznNqSw");
            ((dynamic)Collection.Get(248)).LoadVideo();
            logger.Log("1($NITF5VG|DrG3Pc@UW");
            yield return StartCoroutine(((dynamic)Collection.Get(248)).LoadAndPlay());
            BlocklyLogger.ExitScope(logger);
        }

        /// <summary>
        /// Play is not awaited. The yield break keeps this method an iterator that ends on its
        /// first step. The next three handlers repeat this shape with other ids.
        /// </summary>
        private IEnumerator OnObjectUsedHandler15(object hand, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("[%kh.!(q!:_cfXv)I%).");
            logger.Log("c!t.#a6`(o,G$$)/[LY?");
            ((dynamic)Collection.Get(259)).Play();
            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        private IEnumerator OnObjectUsedHandler16(object hand, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("bGpOL`i-zVP|Tjr3eEj`");
            logger.Log(".R)Cpye!VWNezIa+td/P");
            ((dynamic)Collection.Get(265)).Play();
            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        private IEnumerator OnObjectUsedHandler17(object hand, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("7_nq3$I;yF-8%c33L8Bt");
            logger.Log("6atl+tLx!GZF[Y.3V]y`");
            ((dynamic)Collection.Get(262)).Play();
            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        private IEnumerator OnObjectUsedHandler18(object hand, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("]TS;xjV|9l~7l(0o]T`r");
            logger.Log("2m;Gj,D2aKFW5!Di#p-=");
            ((dynamic)Collection.Get(264)).Play();
            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        /// <summary>
        /// Moves object 108 to object 113 at speed 4 and pauses. It then moves 108 to object 109
        /// and finally teleports it back to 113.
        /// </summary>
        private IEnumerator ButtonReleasedHandler1(Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("dobmU[*5A{4aTZ![Kn0g");
            logger.Log("B0dQQh[r{zh8#vqg*h#I");
            yield return StartCoroutine(((dynamic)Collection.Get(108).GetBehaviour<MotionBehaviour>()).MoveToObjectAtSpeed(Collection.Get(113), 4));
            logger.Log("Gj9KI]ZOA#3HXt/4R4`-");
            // WaitForSecondsRealtime ignores Time.timeScale, so this three-second pause holds even
            // when game time is slowed or stopped.
            yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(3));
            logger.Log("n2vG^3pS,{g[o//[!V3g");
            yield return StartCoroutine(((dynamic)Collection.Get(108).GetBehaviour<MotionBehaviour>()).MoveToObjectAtSpeed(Collection.Get(109), 4));
            logger.Log("=G66ylJVf@x8OL``-mI}");
            ((dynamic)Collection.Get(108).GetBehaviour<MotionBehaviour>()).TeleportTo(Collection.Get(113));
            BlocklyLogger.ExitScope(logger);
        }
    }
}
