/*
 * Event coroutines for the scene logic: collision handlers and handlers for an object no longer
 * being used. Handlers 19, 20, 21 and 24 run one reset sequence. It sets XP back to 5, stops
 * movement on object 8, places object 45 at (36, 0.5, 3.5) and activates objects 217, 219 and 221.
 * Handlers 22 and 23 instead deactivate the first object in the collision and add 1 to XP, so they
 * share that value with the reset handlers. The three not-used handlers each seek one object to 0
 * and play it. Every handler opens a BlocklyLogger scope, logs before each step and exits the
 * scope before its first yield.
 */
using Varwin.Core.Behaviours;
using Varwin.Core.Behaviours.ConstructorLib;
using System.Collections;
using System.Dynamic;
using System.Runtime.CompilerServices;
using UnityEngine;
using Varwin.Core;
using Varwin;
using Varwin.Public;
using Varwin.Types;



namespace Varwin
{
    public partial class LogicOfScene12 : SceneLogic 
    {
        /// <summary>
        /// The whole body runs on the first MoveNext. Neither first nor second is read, so the
        /// reset happens whichever pair of objects collided.
        /// </summary>
        private IEnumerator CollisionHandler19(dynamic first, dynamic second)
        {
            // EnterScope returns the logger used by every Log call below. The same logger is
            // handed back to ExitScope at the end, so the two calls stay paired.
            var logService = BlocklyLogger.EnterScope("nJ9KO=Q8HD:M}It]Y#U7");
            
            logService.Log("X!zWm5g/3zG;UV?z5h(4");
            logService.Log("@2:ZV.6M75SPcPz|JPEw");
            // Assigning 5 overwrites any score raised by handlers 22 and 23, so a score of 7
            // becomes 5 here.
            XP.Value = 5;
            logService.Log("@{S=@,,%K0YePR]xKgK9");
            // Movement on object 8 is stopped first, then object 45 is moved with SetPosition;
            // both calls go through the object's MotionBehaviour.
            StopAnyMovement(Collection.Get(8).GetBehaviour<MotionBehaviour>());
            logService.Log("OyX=6fbyK|Z#LO-gMerm");
            SetPosition(Collection.Get(45).GetBehaviour<MotionBehaviour>(), DynamicCast.ConvertToVector3(36, 0.5, 3.5));
            logService.Log("H6E`ja:%rK2}9X;pE{6.");
            Collection.Get(217).Activate();
            logService.Log("Fdw]C6%P[:aF0vN#IZ_=");
            Collection.Get(219).Activate();
            logService.Log("KLf674w:wqXg?!/R%Rfp");
            Collection.Get(221).Activate();
            
            // ExitScope sits before the yield, so the scope closes in the same step that opened
            // it. After yield return true, the coroutine finishes on the next MoveNext.
            BlocklyLogger.ExitScope(logService);
            
            yield return true;
        }
        
        /// <summary>
        /// Same steps, in the same order, as CollisionHandler19.
        /// </summary>
        private IEnumerator CollisionHandler20(dynamic first, dynamic second)
        {
            var logService = BlocklyLogger.EnterScope("b.$j@^?||Tm6?!HG3^na");
            
            logService.Log("]eW?3wj:@LHNU=hPE+M6");
            logService.Log("TZKNM|F~iZmdnef}/2y#");
            XP.Value = 5;
            logService.Log("kia,nQZbgvf1vY$0X8^]");
            StopAnyMovement(Collection.Get(8).GetBehaviour<MotionBehaviour>());
            logService.Log("eN==Qx#Zi{|:Zy}^3PIn");
            SetPosition(Collection.Get(45).GetBehaviour<MotionBehaviour>(), DynamicCast.ConvertToVector3(36, 0.5, 3.5));
            logService.Log("weiwj^|QA7uM/@Vo$FdK");
            Collection.Get(217).Activate();
            logService.Log(":PsL/[HTs)Gu)`zPd.s%");
            Collection.Get(219).Activate();
            logService.Log("tX0Zg!O3gB]w=kjP%Nw+");
            Collection.Get(221).Activate();
            
            BlocklyLogger.ExitScope(logService);
            
            yield return true;
        }
        
        /// <summary>
        /// Same steps, in the same order, as CollisionHandler19.
        /// </summary>
        private IEnumerator CollisionHandler21(dynamic first, dynamic second)
        {
            var logService = BlocklyLogger.EnterScope("xq:/l?S`4pDP/ZgkwjKV");
            
            logService.Log("-(dIL).Rq_NSZ3{i(P+#");
            logService.Log("YzkPNp%PXY3C{oRAKv_;");
            XP.Value = 5;
            logService.Log("Nl*][tf)X!u]F!M)OXpB");
            StopAnyMovement(Collection.Get(8).GetBehaviour<MotionBehaviour>());
            logService.Log("5ac`Kz5@,kt+i+P;u:Hy");
            SetPosition(Collection.Get(45).GetBehaviour<MotionBehaviour>(), DynamicCast.ConvertToVector3(36, 0.5, 3.5));
            logService.Log("Gw46K6H$~$,NHXh};Tv,");
            Collection.Get(217).Activate();
            logService.Log("?x.M[C?`P:|c^}pxC7#D");
            Collection.Get(219).Activate();
            logService.Log("*QQdDym7Ap7b1Bq8/I}c");
            Collection.Get(221).Activate();
            
            BlocklyLogger.ExitScope(logService);
            
            yield return true;
        }
        
        /// <summary>
        /// Unlike the reset handlers, this one reads its first argument: that object is
        /// deactivated, then XP is raised by one.
        /// </summary>
        private IEnumerator CollisionHandler22(dynamic first, dynamic second)
        {
            var logService = BlocklyLogger.EnterScope("Cl]gb/fl)_Y9ndUy}T{5");
            
            logService.Log("%68DMz2R89h7@;X8I/ol");
            logService.Log(";qA+@JJmBOe@}j)`V[h]");
            // Because first is dynamic, the call to Deactivate is bound at run time to whatever
            // type the collision supplies.
            Deactivate(first);
            logService.Log("{$4@jIEIwhly4]8mpvLc");
            // XP.Value is stored as object, so the sum goes through VMath.Sum.
            // For example, a score of 5 becomes 6 after one pickup.
            XP.Value = VMath.Sum(XP.Value, 1);
            
            BlocklyLogger.ExitScope(logService);
            
            yield return true;
        }
        
        /// <summary>
        /// Same as CollisionHandler22: it deactivates first, then adds 1 to XP.
        /// </summary>
        private IEnumerator CollisionHandler23(dynamic first, dynamic second)
        {
            var logService = BlocklyLogger.EnterScope("By}5pbx3fjsYMcdPla;~");
            
            logService.Log(".NN1sE6vvmnH~TzwP?L%");
            logService.Log("{uNbczMLuM?^uFg,|K!}");
            Deactivate(first);
            logService.Log("VRU8K[#FW_Sk{!KD;?ED");
            // Increments stack: starting at 5, two runs of handlers 22 or 23 give 7, until a reset
            // handler sets 5 again.
            XP.Value = VMath.Sum(XP.Value, 1);
            
            BlocklyLogger.ExitScope(logService);
            
            yield return true;
        }
        
        /// <summary>
        /// Same reset sequence as CollisionHandler19.
        /// </summary>
        private IEnumerator CollisionHandler24(dynamic first, dynamic second)
        {
            var logService = BlocklyLogger.EnterScope("a58Co#G=Ao|[AfMlzq+^");
            
            logService.Log("z$#xu#k./%w)MLD7},oU");
            logService.Log("-RpV/)?tznkLU_5,01wa");
            XP.Value = 5;
            logService.Log("Aa`(t,5o.MN1L,6;U!!g");
            StopAnyMovement(Collection.Get(8).GetBehaviour<MotionBehaviour>());
            logService.Log("hh~9T{(hi,#%D;8S:H)u");
            SetPosition(Collection.Get(45).GetBehaviour<MotionBehaviour>(), DynamicCast.ConvertToVector3(36, 0.5, 3.5));
            logService.Log("vnVtf*Yw]Y7sv;0L.Uy2");
            Collection.Get(217).Activate();
            logService.Log("Q%UgP.x568DqR5zx:kcL");
            Collection.Get(219).Activate();
            logService.Log(",zIu4=[Jt9U9hI4f~jUw");
            Collection.Get(221).Activate();
            
            BlocklyLogger.ExitScope(logService);
            
            yield return true;
        }
        
        /// <summary>
        /// Neither hand nor sender is read, so the handler acts on object 285 whatever raised the
        /// event.
        /// </summary>
        private IEnumerator OnObjectNotUsedHandler1(object hand, Wrapper sender)
        {
            var logService = BlocklyLogger.EnterScope("WvIAOmi^4}H_O~ntTY!;");
            
            logService.Log("0NoY@VQo@~cR6ixe;_iX");
            // Seek to 0 comes before Play, so playback is started from position 0.
            Seek(Collection.Get(285), 0);
            logService.Log("iBO8avw[e#SH3Hw^,Ojt");
            Play(Collection.Get(285));
            
            BlocklyLogger.ExitScope(logService);
            
            // yield break ends the coroutine on its first MoveNext, after the body has run; the
            // collision handlers instead yield true once.
            yield break;
        }
        
        /// <summary>
        /// Same as OnObjectNotUsedHandler1, applied to object 369.
        /// </summary>
        private IEnumerator OnObjectNotUsedHandler2(object hand, Wrapper sender)
        {
            var logService = BlocklyLogger.EnterScope("^Xc_9-sl5+oBSA:Myp1Q");
            
            logService.Log("^)9U*zeM~94KA2(YZ:8o");
            Seek(Collection.Get(369), 0);
            logService.Log("fBnrKY/guOf8UtD7rIUM");
            Play(Collection.Get(369));
            
            BlocklyLogger.ExitScope(logService);
            
            yield break;
        }
        
        /// <summary>
        /// Same as OnObjectNotUsedHandler1, applied to object 365.
        /// </summary>
        private IEnumerator OnObjectNotUsedHandler3(object hand, Wrapper sender)
        {
            var logService = BlocklyLogger.EnterScope("K~oQ!;x/_jM#M;j]st0L");
            
            logService.Log("]fmm_{}[,bk=5hH$/VCP");
            Seek(Collection.Get(365), 0);
            logService.Log("JYris$`nCC8SfO_N=W~G");
            Play(Collection.Get(365));
            
            BlocklyLogger.ExitScope(logService);
            
            yield break;
        }
    }
}
