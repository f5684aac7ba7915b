/*
 * Collision coroutines of the scene logic, each wrapping its actions in a logger scope that is
 * entered first, gets a fixed log line before each action, and is exited just before the single
 * yield. Handlers 10 to 16 deactivate the first colliding object, activate one object from
 * Collection and add 1 to a shared counter, either sborka_podlodki or sborka_drona. Handler 17
 * adds 1 to XP and deactivates the second object, and handler 18 resets XP and rearranges several
 * objects. The counters and XP are fields of the partial class, so every handler that touches one
 * changes the same value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Varwin
{
    public partial class LogicOfScene12 : SceneLogic
    {
        /// <summary>
        /// The whole body runs on the first MoveNext, up to yield return true, so all changes take
        /// effect in one step and the coroutine ends on the next step.
        /// </summary>
        private IEnumerator CollisionHandler10(object first, object second)
        {
            IBlocklyLogger scope = BlocklyLogger.EnterScope(@"Z!dhhEBw.GJbKq23y7*h");
            scope.Log(@"[;C-igK0N/^c9lVA}vP0");
            scope.Log(@"0zX8}x-)-am!,=/.$N-|");
            // The dynamic cast picks the Deactivate overload from the runtime type of first, and
            // an exception from that binding leaves the coroutine before ExitScope runs.
            Deactivate((dynamic)first);
            scope.Log(@"o9^U$t:Sw2BCwznbbh(B");
            Collection.Get(206).Activate();
            scope.Log(@"y2,5V_4wSrX%YcDRh`Ky");
            // Handlers 10, 13 and 14 each add 1 here, so a sborka_podlodki value of 0 reaches 3
            // once all three have run.
            sborka_podlodki.Value = VMath.Sum((dynamic)sborka_podlodki.Value, 1);
            BlocklyLogger.ExitScope(scope);
            yield return true;
        }

        /// <summary>
        /// Same pattern as handler 10, but it activates object 296 and counts into sborka_drona.
        /// </summary>
        private IEnumerator CollisionHandler11(object first, object second)
        {
            IBlocklyLogger scope = BlocklyLogger.EnterScope(@"t6{Z%o`J=QK$q}96uR,L");
            scope.Log(@"=btInmBv6[EQ~j*1o%~q");
            scope.Log(@"ROzML(X=]BZAv39J**Ds");
            Deactivate((dynamic)first);
            scope.Log(@"c@#Bu+;5x!f/!d6+J%Sb");
            Collection.Get(296).Activate();
            scope.Log(@"mbzKC/zo_-lj1amZ`S*4");
            // Handlers 11, 12, 15 and 16 share this counter, so a value of 0 reaches 4 once all
            // four have run.
            sborka_drona.Value = VMath.Sum((dynamic)sborka_drona.Value, 1);
            BlocklyLogger.ExitScope(scope);
            yield return true;
        }

        /// <summary>
        /// Same pattern, activating object 294 and adding to sborka_drona.
        /// </summary>
        private IEnumerator CollisionHandler12(object first, object second)
        {
            IBlocklyLogger scope = BlocklyLogger.EnterScope(@"@C!tf@MrfRs)VfOl-}DQ");
            scope.Log(@"!mi@~D1du=V8k,AA8/Sv");
            scope.Log(@"FfEi8eUZ?/3##ibS4#:C");
            Deactivate((dynamic)first);
            scope.Log(@"`w+.u^GJHUR]u6#)Gb$;");
            Collection.Get(294).Activate();
            scope.Log(@"1?HY9aDkDHB#[P0j_s.+");
            sborka_drona.Value = VMath.Sum((dynamic)sborka_drona.Value, 1);
            BlocklyLogger.ExitScope(scope);
            yield return true;
        }

        /// <summary>
        /// Same pattern, activating object 199 and adding to sborka_podlodki.
        /// </summary>
        private IEnumerator CollisionHandler13(object first, object second)
        {
            IBlocklyLogger scope = BlocklyLogger.EnterScope(@"n8=H`L]s~C}Ay=pHcW)T");
            scope.Log(@"Ad(1PtIA0foFQgtltE~u");
            scope.Log(@"Z/RLDMrF`iy9y$srL*:M");
            Deactivate((dynamic)first);
            scope.Log(@"o43(n-tZ^grWm2W|ZR@u");
            Collection.Get(199).Activate();
            scope.Log(@"3A!+rudL}wD)CD4sA$mO");
            sborka_podlodki.Value = VMath.Sum((dynamic)sborka_podlodki.Value, 1);
            BlocklyLogger.ExitScope(scope);
            yield return true;
        }

        /// <summary>
        /// Same pattern, activating object 200 and adding to sborka_podlodki.
        /// </summary>
        private IEnumerator CollisionHandler14(object first, object second)
        {
            IBlocklyLogger scope = BlocklyLogger.EnterScope(@"8Gfdn[L+8c8:+_=Qs/x6");
            scope.Log(@"Li!/P[2yVH@i[@zjAm#w");
            scope.Log(@"fx4x$0uJFzPq#a=9+S2x");
            Deactivate((dynamic)first);
            scope.Log(@"l$y+TSr?o?5!+9@6X2L0");
            Collection.Get(200).Activate();
            scope.Log(@"zi]pa{uoV~G90+SNfWuc");
            sborka_podlodki.Value = VMath.Sum((dynamic)sborka_podlodki.Value, 1);
            BlocklyLogger.ExitScope(scope);
            yield return true;
        }

        /// <summary>
        /// Same pattern, activating object 298 and adding to sborka_drona.
        /// </summary>
        private IEnumerator CollisionHandler15(object first, object second)
        {
            IBlocklyLogger scope = BlocklyLogger.EnterScope(@"e0qbx?DnazV}|C#u_zkw");
            scope.Log(@"I^kSQxsz}}FpovG*[8k8");
            scope.Log(@"eE[UbP27PvvCiExE0f8+");
            Deactivate((dynamic)first);
            scope.Log(@"D,WPm_L/ca;ShTY}1m?D");
            Collection.Get(298).Activate();
            scope.Log(@"CKXZ@OSSKsVs}O$sa|FZ");
            sborka_drona.Value = VMath.Sum((dynamic)sborka_drona.Value, 1);
            BlocklyLogger.ExitScope(scope);
            yield return true;
        }

        /// <summary>
        /// Same pattern, activating object 304 and adding to sborka_drona.
        /// </summary>
        private IEnumerator CollisionHandler16(object first, object second)
        {
            IBlocklyLogger scope = BlocklyLogger.EnterScope(@"vO#I3wjk9T{+gxSHnB5U");
            scope.Log(@"8.:ITR8b$z|](4*ajz*4");
            scope.Log(@"5ZD5MjuQ_aRGkE!iU/j6");
            Deactivate((dynamic)first);
            scope.Log(@"zlW(KE;i;}b[UL)ML6YG");
            Collection.Get(304).Activate();
            scope.Log(@"v1O/m9NwqWKUNUye}ebw");
            sborka_drona.Value = VMath.Sum((dynamic)sborka_drona.Value, 1);
            BlocklyLogger.ExitScope(scope);
            yield return true;
        }

        /// <summary>
        /// Unlike the handlers above, this one acts on the second object and counts XP, so the
        /// roles of the two arguments are reversed.
        /// </summary>
        private IEnumerator CollisionHandler17(object first, object second)
        {
            IBlocklyLogger scope = BlocklyLogger.EnterScope(@"IDg32HPHvuz?JT9OmTIf");
            scope.Log(@"gB{nNN5bpA1Y%?LG!5|O");
            scope.Log(@"`QSS|!`/}6xdOm[S6*mT");
            // XP goes up by 1, for example from 4 to 5, before the object is deactivated.
            XP.Value = VMath.Sum((dynamic)XP.Value, 1);
            scope.Log(@"M4J*@:Kz3Fn-)jdA=6e+");
            Deactivate((dynamic)second);
            BlocklyLogger.ExitScope(scope);
            yield return true;
        }

        /// <summary>
        /// Sets XP to 5 outright, so any earlier count from handler 17 is overwritten rather than
        /// added to.
        /// </summary>
        private IEnumerator CollisionHandler18(object first, object second)
        {
            IBlocklyLogger scope = BlocklyLogger.EnterScope(@".f~J`Q5WMNVVUO8zN4}2");
            scope.Log(@"#%?7Q0d%1u[11nz%Akyf");
            scope.Log(@"omSuPJgb!RdXAJs83B#-");
            XP.Value = 5;
            scope.Log(@"YQ^S2)i[OavBBM=ttz$t");
            // Stopping the motion of object 8 comes before object 45 is moved, and both go through
            // their MotionBehaviour.
            StopAnyMovement((dynamic)Collection.Get(8).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>());
            scope.Log(@"PxcGnhAJ=B=KG`9;R%;$");
            SetPosition((dynamic)Collection.Get(45).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>(), DynamicCast.ConvertToVector3(36, 0.5, 3.5));
            scope.Log(@"ZhUT7VpYq*:IyBimew0x");
            // The three activations run in order 217, 219, 221 within the same step.
            Collection.Get(217).Activate();
            scope.Log(@"L|I?0k6L2LX+g#$:rM`D");
            Collection.Get(219).Activate();
            scope.Log(@"=~Y)E]9LVhGvHl#X(ZZ@");
            Collection.Get(221).Activate();
            BlocklyLogger.ExitScope(scope);
            yield return true;
        }
    }
}
