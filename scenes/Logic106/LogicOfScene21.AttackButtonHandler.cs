/*
 * Runs as a coroutine with no yield before its final yield break, so the whole body completes on
 * the first step. It branches on the shared choose field. When choose is 1 it loads the starting
 * stat lists; when choose is 2 it teleports object 2 to a random spawn point. Both of those
 * branches re-enable WASD movement for object 2 and reset choose to 0. Otherwise, while encol
 * holds a value, it subtracts pr from enhp, handles a defeat through points, a chance drop and
 * levelling, and plays object 13.
 */
using System;
using Varwin;
using Varwin.Core;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Varwin.Core.Behaviours;
namespace Varwin {
    public partial class LogicOfScene21 : SceneLogic {
        /// <summary>
        /// The hand and sender arguments are not read anywhere in the body.
        /// </summary>
        private IEnumerator OnObjectUsedHandler2(object hand, Wrapper sender) {
            IBlocklyLogger blocklyLogger = BlocklyLogger.EnterScope("{9l86!4kcJ%k56/3pJsG");
            blocklyLogger.Log("CirI{jnoe-J)%Z38-7Bh");
            // Resetting choose to 0 at the end of this branch means the next call falls through to
            // the damage branch unless choose is set again.
            if (VCompare.NotEmpty(VCompare.Equals(choose.Value,1))){
            blocklyLogger.Log("YA=Sb^ZiHRT{lJBv:r09");
            amout.Value = 3000;
            blocklyLogger.Log("mL+G/D9sWeX+IZ]{KWQ@");
            hpslst.Value = new List<object>() { 45,40,30,60,25 };
            blocklyLogger.Log(".`5F][nrqzkH:mK9fQVG");
            dmglst.Value = new List<object>() { 10,14,20,30,6 };
            blocklyLogger.Log("V`1;AHn%Dot$Rd-=R$fX");
            // Each arts entry is a three-item list holding a number from 0 to 2, a name and
            // another number; there are eight entries.
            arts.Value = new List<object>() { new List<object>() { 0,"Кольчуга",8 },new List<object>() { 1,"Экскалибур",8 },new List<object>() { 2,"Святая вода",5 },new List<object>() { 2,"Книга целителя",7 },new List<object>() { 1,"Паспорт",5 },new List<object>() { 0,"Железная",10 },new List<object>() { 0,"Кожанка",8 },new List<object>() { 1,"Железный меч",10 } };
            blocklyLogger.Log("As-vpBbt[fK#oUpUpI*m");
            ((dynamic)Collection.Get(22)).SetTextBlockly("Магия");
            blocklyLogger.Log("c-=40jH}L#BRe7DU}$D5");
            ((dynamic)Collection.Get(24)).SetTextBlockly("Атака");
            blocklyLogger.Log("rER(_n.3Ie2crQ`ebr0?");
            ((dynamic)Collection.Get(2)).IsWasdMovementAllowed = DynamicValueDictionary.Get("Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.AllowedStates.Allowed");
            blocklyLogger.Log("aWiOsvd$k[Kbc7@=SZm`");
            enemy.Value = true;
            blocklyLogger.Log("aHEEy[2D(m}8q1i8`nwN");
            choose.Value = 0;
            }
            else
            {
            if (VCompare.NotEmpty(VCompare.Equals(choose.Value,2))){
            blocklyLogger.Log("ULPmemNM4C0@Tg=k]u%a");
            ((dynamic)Collection.Get(2)).TeleportToObject(VList.GetItem(Collection.Get("Varwin.Types.SpawnPoint_dd9b0cd322794933837afb4fdf137771.SpawnPointWrapper"), (VMath.RandomInt(1, 4) - 1), false));
            blocklyLogger.Log("bshb432Q~p)R/_f5lf%d");
            ((dynamic)Collection.Get(22)).SetTextBlockly("Магия");
            blocklyLogger.Log("4Up.}ub:duxdjgCA^;R-");
            ((dynamic)Collection.Get(24)).SetTextBlockly("Атака");
            blocklyLogger.Log(":.E:Q`Omit)v4G4-7*Od");
            ((dynamic)Collection.Get(2)).IsWasdMovementAllowed = DynamicValueDictionary.Get("Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.AllowedStates.Allowed");
            blocklyLogger.Log(",D`5?Do+sP22K1d_f!Nu");
            enemy.Value = true;
            blocklyLogger.Log("f,n|%iOe{n:.%ZRrg%|.");
            choose.Value = 0;
            }
            else
            {
            // With encol empty, no field changes and object 13 does not play.
            if (VCompare.NotEmpty(encol.Value)){
            blocklyLogger.Log("grJZQ*:9D}N5-p)$Ywz!");
            // Adds the negation of pr, so enhp 30 with pr 12 becomes 18.
            enhp.Value = VMath.Sum(enhp.Value, VMath.Negative(pr.Value));
            blocklyLogger.Log("O6_=G5*s|62TUld0JVWZ");
            if (VCompare.NotEmpty(VCompare.LessOrEquals(enhp.Value, 0))){
            blocklyLogger.Log("pUKwtZaD,+z|FHFT]+a,");
            ((dynamic)Collection.Get(89)).Play();
            blocklyLogger.Log("dQhklC47KZ~.mZuBkVES");
            // enobj is 1-based, so enobj 2 picks the second entry of enobjs and moves it to the
            // fixed point (100, 1, -30).
            VList.GetItem(enobjs.Value, (enobj.Value - 1), false).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>().SetPosition(DynamicCast.ConvertToVector3(100, 1, -30));
            blocklyLogger.Log("Y0/$g~?cUIP[eZub6HmD");
            // This reward list is indexed the same way as enobjs: enobj 2 adds 20 points and enobj
            // 5 adds 10.
            points.Value = VMath.Sum(points.Value, VList.GetItem(new List<object>() { 15,20,30,25,10 }, (enobj.Value - 1), false));
            blocklyLogger.Log("L2EY}j:]SjIK8Co=m3qs");
            // The block runs only when RandomInt(1, 12) returns 1; it then places object 434 at
            // object 11's X and Z, at height 5.
            if (VCompare.NotEmpty(VCompare.Equals(VMath.RandomInt(1, 12), 1))){
            blocklyLogger.Log("62MOOlCiQ19^Y/O8!w4}");
            Collection.Get(434).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>().SetPosition(DynamicCast.ConvertToVector3((Collection.Get(11).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>()).PositionX, 5, (Collection.Get(11).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>()).PositionZ));
            }
            blocklyLogger.Log("hwK(VL}c44|PGw`~HS$7");
            // The threshold is 25 * lvl + 25, so at lvl 3 points must reach 100; any excess points
            // are dropped because points is set to 0.
            if (VCompare.NotEmpty(VCompare.GreaterOrEquals(points.Value, VMath.Sum(VMath.Multiply(25, lvl.Value), 25)))){
            blocklyLogger.Log("OoXbtk6_-}5rSv1(g0ih");
            points.Value = 0;
            blocklyLogger.Log("7Q`.tJ2KM#Olt8Nu9_7$");
            lvl.Value = VMath.Sum(lvl.Value, 1);
            blocklyLogger.Log("Syv)`#p[Z~q3gUU/hhN8");
            // IsWhole(lvl / 5) is true at levels 5, 10 and 15; at lvl 7 the division gives 1.4, so
            // this block is skipped.
            if (VCompare.NotEmpty(VMath.IsWhole(VMath.Division(lvl.Value, 5)))){
            blocklyLogger.Log("n$,1@JU`Q%|t):QyB;za");
            ((dynamic)Collection.Get(2)).IsWasdMovementAllowed = DynamicValueDictionary.Get("Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.AllowedStates.Prohibited");
            blocklyLogger.Log("(sfSutbidl*9Sw;nR2IO");
            choose.Value = 2;
            blocklyLogger.Log("1Z_TTR3#@:{;Gi[g1|d|");
            // Objects 22 and 24 are deactivated before their texts change and activated again
            // afterwards.
            Collection.Get(22).Deactivate();
            blocklyLogger.Log("q(58/9zP-wb?+E?52]ao");
            Collection.Get(24).Deactivate();
            blocklyLogger.Log("[b*Dfe99jgfcR?q{sB0=");
            ((dynamic)Collection.Get(22)).SetTextBlockly("Остаться");
            blocklyLogger.Log("D9{$WYMdUzYsbjy@*;ws");
            ((dynamic)Collection.Get(24)).SetTextBlockly("Перейти на другую улицу");
            blocklyLogger.Log("@BEQ,A=zdIi+jN@C2jCj");
            Collection.Get(22).Activate();
            blocklyLogger.Log("G0u*V]ei(VJ1wIP.nAYM");
            Collection.Get(24).Activate();
            blocklyLogger.Log("khJpJBvduWAQ%D3gNG)0");
            enemy.Value = false;
            }
            }
            else
            {
            // This branch runs only when the points threshold is not met; after a level-up to a
            // level that is not a multiple of 5, enemy keeps its previous value.
            blocklyLogger.Log("^iBy@8pP:(F;l=sHX=G3");
            enemy.Value = true;
            }
            }
            // This step runs whenever encol is non-empty, whether or not enhp dropped to zero.
            blocklyLogger.Log("h?[JemS7jpPchK})rG1{");
            ((dynamic)Collection.Get(13)).Play();
            }
            }
            }
            BlocklyLogger.ExitScope(blocklyLogger);
            yield break;
        }
    }
}
