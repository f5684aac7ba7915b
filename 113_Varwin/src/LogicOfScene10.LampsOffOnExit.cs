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
        /// Each handler takes the two colliding objects but never reads them, so the same light
        /// goes dark whichever pair touched. Only the Collection id differs between handlers.
        /// </summary>
        IEnumerator CollisionHandler10(object first, object second)
        {
            // Entering a logger scope has to happen before the logs, and ExitScope closes it
            // again. If ChangeIntensity throws, ExitScope is skipped and the scope is left open.
            IBlocklyLogger __bs = BlocklyLogger.EnterScope("_BO;nZtgea);75WXOa(k");
            __bs.Log("v)uXG?.6cIGF}0G_Mo!`");
            __bs.Log("DpP(%o$vE5s$]hN-.$OZ");
            ((dynamic)Collection.Get(181).GetBehaviour<LightBehaviour>()).ChangeIntensity(0);
            BlocklyLogger.ExitScope(__bs);
            // The one yield comes after all the work, so the light changes on the first MoveNext
            // and the enumerator then finishes after a single step.
            yield return true;
        }
        /// <summary>
        /// This is the same pattern as the handler above, but it acts on the object with id 191.
        /// </summary>
        IEnumerator CollisionHandler11(object first, object second)
        {
            IBlocklyLogger __bs = BlocklyLogger.EnterScope(";93Ur6QQ(6r=$GWS,.S9");
            __bs.Log("axuXKLaO$%FxA]*L_fR_");
            __bs.Log("Zyu=IMJc#W|E65%bf0Kr");
            ((dynamic)Collection.Get(191).GetBehaviour<LightBehaviour>()).ChangeIntensity(0);
            BlocklyLogger.ExitScope(__bs);
            yield return true;
        }
        IEnumerator CollisionHandler12(object first, object second)
        {
            IBlocklyLogger __bs = BlocklyLogger.EnterScope("L.i72#YYjQJQJ(3HJzJl");
            __bs.Log("uw5Ua:}j4Wl-qr~;xl)A");
            __bs.Log("Y@x*P.)1`.*L[s}f+n]?");
            ((dynamic)Collection.Get(177).GetBehaviour<LightBehaviour>()).ChangeIntensity(0);
            BlocklyLogger.ExitScope(__bs);
            yield return true;
        }
        IEnumerator CollisionHandler13(object first, object second)
        {
            IBlocklyLogger __bs = BlocklyLogger.EnterScope("]v8X?Z.Z^9j$+RFA4,~%");
            __bs.Log("2y|skqL!r@9Mb%RE{5H[");
            __bs.Log("GFwD-}fgwg$gojAOjjHK");
            ((dynamic)Collection.Get(187).GetBehaviour<LightBehaviour>()).ChangeIntensity(0);
            BlocklyLogger.ExitScope(__bs);
            yield return true;
        }
        IEnumerator CollisionHandler14(object first, object second)
        {
            IBlocklyLogger __bs = BlocklyLogger.EnterScope("eT{nV)V%+7ssd[CaR[Ig");
            __bs.Log("uQ@FII$g:n!}RL8Pe{H0");
            __bs.Log("S^?=S^S}$=giUsbmFTzJ");
            ((dynamic)Collection.Get(179).GetBehaviour<LightBehaviour>()).ChangeIntensity(0);
            BlocklyLogger.ExitScope(__bs);
            yield return true;
        }
        IEnumerator CollisionHandler15(object first, object second)
        {
            IBlocklyLogger __bs = BlocklyLogger.EnterScope("wRlu%7~{-c;3-^W0:7(M");
            __bs.Log("E|P(Rsk]5dBrhGY@V(?]");
            __bs.Log("I`[xO$WVcLI8|t26sNYM");
            ((dynamic)Collection.Get(189).GetBehaviour<LightBehaviour>()).ChangeIntensity(0);
            BlocklyLogger.ExitScope(__bs);
            yield return true;
        }
        IEnumerator CollisionHandler16(object first, object second)
        {
            IBlocklyLogger __bs = BlocklyLogger.EnterScope("Rw-egO:P/jWr9z2!QMtL");
            __bs.Log("e_XDZ!(kb935QEK=6|W2");
            __bs.Log("`^iDL^rtrr!T#LRG|Hh#");
            ((dynamic)Collection.Get(185).GetBehaviour<LightBehaviour>()).ChangeIntensity(0);
            BlocklyLogger.ExitScope(__bs);
            yield return true;
        }
        IEnumerator CollisionHandler17(object first, object second)
        {
            IBlocklyLogger __bs = BlocklyLogger.EnterScope("HA:ebEDJSIA[WYd1mqtc");
            __bs.Log(";ggy!J-v|l3f_BNLPl#(");
            __bs.Log("c%|37N?boV,J$lF[7XvX");
            ((dynamic)Collection.Get(183).GetBehaviour<LightBehaviour>()).ChangeIntensity(0);
            BlocklyLogger.ExitScope(__bs);
            yield return true;
        }
        /// <summary>
        /// The Collection ids used across these handlers are not in order: 181, 191, 177, 187, 179,
        /// 189, 185, 183, 178. Each handler is tied to its own id, so the numbering of a handler
        /// says nothing about which light it controls.
        /// </summary>
        IEnumerator CollisionHandler18(object first, object second)
        {
            IBlocklyLogger __bs = BlocklyLogger.EnterScope("Ad*Or|GPRVb7q_vJ+eJB");
            __bs.Log("ycwt%V`hOQ~3x!;5-U(i");
            __bs.Log("gNYXtf-BN`y!tW4|xsHQ");
            ((dynamic)Collection.Get(178).GetBehaviour<LightBehaviour>()).ChangeIntensity(0);
            BlocklyLogger.ExitScope(__bs);
            yield return true;
        }
    }
}
