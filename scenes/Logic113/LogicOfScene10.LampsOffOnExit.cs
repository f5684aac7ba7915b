/*
 * Nine coroutine handlers, each switching one light off by setting its intensity to zero. Each
 * handler fetches an object from Collection by a fixed integer id and calls ChangeIntensity(0) on
 * its LightBehaviour through a dynamic cast, so the method is resolved at run time. Around that
 * call it opens a logger scope, writes two entries and closes the scope again. Both arguments are
 * ignored, and the handlers share no state of their own.
 */
using System.Collections;
using System.Collections.Generic;
using Varwin;
using Varwin.Core.Behaviours.ConstructorLib;
using UnityEngine;
using Varwin.Core.Behaviours;

namespace Varwin
{
    public partial class LogicOfScene10 : SceneLogic
    {
        /// <summary>
        /// Targets id 181. All the work runs before the single yield, so the light is already at
        /// zero when the caller's first MoveNext returns.
        /// </summary>
        IEnumerator CollisionHandler10(object first, object second)
        {
            // The logger returned here is the one passed to ExitScope below, so every entry logged
            // in between belongs to this scope.
            IBlocklyLogger logger = BlocklyLogger.EnterScope("_BO;nZtgea);75WXOa(k");
            logger.Log("v)uXG?.6cIGF}0G_Mo!`");
            logger.Log("DpP(%o$vE5s$]hN-.$OZ");
            ((dynamic)Collection.Get(181).GetBehaviour<LightBehaviour>()).ChangeIntensity(0);
            // Closes the scope only after the intensity change, so any logging done inside that
            // call still lands in this handler's scope.
            BlocklyLogger.ExitScope(logger);
            // Yields exactly one value, true; the next MoveNext returns false and the coroutine
            // ends.
            yield return true;
        }
        /// <summary>
        /// Same sequence as the handler above, for id 191.
        /// </summary>
        IEnumerator CollisionHandler11(object first, object second)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope(";93Ur6QQ(6r=$GWS,.S9");
            logger.Log("axuXKLaO$%FxA]*L_fR_");
            logger.Log("Zyu=IMJc#W|E65%bf0Kr");
            ((dynamic)Collection.Get(191).GetBehaviour<LightBehaviour>()).ChangeIntensity(0);
            BlocklyLogger.ExitScope(logger);
            yield return true;
        }
        /// <summary>
        /// Same sequence, for id 177.
        /// </summary>
        IEnumerator CollisionHandler12(object first, object second)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("L.i72#YYjQJQJ(3HJzJl");
            logger.Log("uw5Ua:}j4Wl-qr~;xl)A");
            logger.Log("Y@x*P.)1`.*L[s}f+n]?");
            ((dynamic)Collection.Get(177).GetBehaviour<LightBehaviour>()).ChangeIntensity(0);
            BlocklyLogger.ExitScope(logger);
            yield return true;
        }
        /// <summary>
        /// Same sequence, for id 187.
        /// </summary>
        IEnumerator CollisionHandler13(object first, object second)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("]v8X?Z.Z^9j$+RFA4,~%");
            logger.Log("2y|skqL!r@9Mb%RE{5H[");
            logger.Log("GFwD-}fgwg$gojAOjjHK");
            ((dynamic)Collection.Get(187).GetBehaviour<LightBehaviour>()).ChangeIntensity(0);
            BlocklyLogger.ExitScope(logger);
            yield return true;
        }
        /// <summary>
        /// Same sequence, for id 179.
        /// </summary>
        IEnumerator CollisionHandler14(object first, object second)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("eT{nV)V%+7ssd[CaR[Ig");
            logger.Log("uQ@FII$g:n!}RL8Pe{H0");
            logger.Log("S^?=S^S}$=giUsbmFTzJ");
            ((dynamic)Collection.Get(179).GetBehaviour<LightBehaviour>()).ChangeIntensity(0);
            BlocklyLogger.ExitScope(logger);
            yield return true;
        }
        /// <summary>
        /// Same sequence, for id 189.
        /// </summary>
        IEnumerator CollisionHandler15(object first, object second)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("wRlu%7~{-c;3-^W0:7(M");
            logger.Log("E|P(Rsk]5dBrhGY@V(?]");
            logger.Log("I`[xO$WVcLI8|t26sNYM");
            ((dynamic)Collection.Get(189).GetBehaviour<LightBehaviour>()).ChangeIntensity(0);
            BlocklyLogger.ExitScope(logger);
            yield return true;
        }
        /// <summary>
        /// Same sequence, for id 185.
        /// </summary>
        IEnumerator CollisionHandler16(object first, object second)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("Rw-egO:P/jWr9z2!QMtL");
            logger.Log("e_XDZ!(kb935QEK=6|W2");
            logger.Log("`^iDL^rtrr!T#LRG|Hh#");
            ((dynamic)Collection.Get(185).GetBehaviour<LightBehaviour>()).ChangeIntensity(0);
            BlocklyLogger.ExitScope(logger);
            yield return true;
        }
        /// <summary>
        /// Same sequence, for id 183.
        /// </summary>
        IEnumerator CollisionHandler17(object first, object second)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("HA:ebEDJSIA[WYd1mqtc");
            logger.Log(";ggy!J-v|l3f_BNLPl#(");
            logger.Log("c%|37N?boV,J$lF[7XvX");
            ((dynamic)Collection.Get(183).GetBehaviour<LightBehaviour>()).ChangeIntensity(0);
            BlocklyLogger.ExitScope(logger);
            yield return true;
        }
        /// <summary>
        /// Same sequence, for id 178. Like the others, calling it again sets the intensity to zero
        /// again, which changes nothing if that light is already off.
        /// </summary>
        IEnumerator CollisionHandler18(object first, object second)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("Ad*Or|GPRVb7q_vJ+eJB");
            logger.Log("ycwt%V`hOQ~3x!;5-U(i");
            logger.Log("gNYXtf-BN`y!tW4|xsHQ");
            ((dynamic)Collection.Get(178).GetBehaviour<LightBehaviour>()).ChangeIntensity(0);
            BlocklyLogger.ExitScope(logger);
            yield return true;
        }
    }
}
